// Stand-in for the app's REST backend: starts the server bound to whatever --urls says.
ObraVan.Backend.BackendApp.Build(args).Run();
