using Xunit;

// The app's services are process-wide singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
