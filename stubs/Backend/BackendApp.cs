// Stand-in for the app's REST backend and the company's privacy and imprint pages: the server,
// its tokens and its endpoints, answering from the plant in plant.json.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Microsoft.AspNetCore.Http.Json;
using ObraVan.Model;

namespace ObraVan.Backend
{
    public static class BackendApp
    {
        /// <summary>
        /// Builds the server from command-line args such as --urls http://127.0.0.1:5080 (port 0
        /// binds a free port; app.Urls holds it after StartAsync). The plant is read from
        /// dataFile, by default plant.json beside this assembly, and kept by this app alone.
        /// </summary>
        public static WebApplication Build(string[] args, string dataFile = null)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.Configure<JsonOptions>(o =>
            {
                o.SerializerOptions.PropertyNamingPolicy = null;
                // A notification's formatted times are computed by the app, not sent.
                o.SerializerOptions.TypeInfoResolver = new DefaultJsonTypeInfoResolver
                {
                    Modifiers = { info => { if (info.Type == typeof(Notification)) info.Properties.Remove(info.Properties.First(p => p.Name == nameof(Notification.GetFormattedBeginToEndDateTime))); } }
                };
            });
            var app = builder.Build();
            new PlantServer(Plant.Load(dataFile ?? Path.Combine(AppContext.BaseDirectory, "plant.json"))).Map(app);
            return app;
        }
    }

    class PlantServer
    {
        static readonly JsonSerializerOptions ReadOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        readonly Plant plant;
        readonly object gate = new object();
        readonly Dictionary<string, Account> accessTokens = new Dictionary<string, Account>();
        readonly Dictionary<string, Account> refreshTokens = new Dictionary<string, Account>();
        readonly ConcurrentDictionary<string, (byte[] Bytes, string Type)> images = new ConcurrentDictionary<string, (byte[] Bytes, string Type)>();

        public PlantServer(Plant plant)
        {
            this.plant = plant;
        }

        public void Map(WebApplication app)
        {
            app.MapPost("/token", Token);
            app.MapGet("/api/v0/user", GetUser);
            app.MapPost("/api/v0/user", PostUser);
            app.MapGet("/api/v0/unit", GetUnits);
            app.MapGet("/api/v0/unit/{id:int}/values", (HttpRequest req, int id, string timeIntervalId) =>
                Answer(req, timeIntervalId, (account, interval) =>
                {
                    var unit = UnitsOf(account).FirstOrDefault(u => u.ID == id);
                    return unit == null ? null : Answers.Sum<UnitValues>(unit.Sections.SelectMany(s => s.MachineGroups).SelectMany(g => g.Machines), Answers.Hours(interval));
                }));
            app.MapGet("/api/v0/unit/{id:int}/machinetype", (HttpRequest req, int id, string timeIntervalId) =>
                Answer(req, timeIntervalId, (account, interval) =>
                    UnitsOf(account).FirstOrDefault(u => u.ID == id)?.Sections.Select(s => Answers.Section(s, Answers.Hours(interval))).ToList()));
            app.MapGet("/api/v0/machinegroup/{id:int}/machines", (HttpRequest req, int id, string timeIntervalId) =>
                Answer(req, timeIntervalId, (account, interval) =>
                    UnitsOf(account).SelectMany(u => u.Sections).SelectMany(s => s.MachineGroups).FirstOrDefault(g => g.ID == id)?.Machines.Select(m => Answers.Machine(m, interval)).ToList()));
            app.MapGet("/api/v0/language", () => Results.Ok(plant.Languages));
            app.MapPost("/api/v0/account/register", Register);
            app.MapGet("/images/{name}", (string name) => images.TryGetValue(name, out var image) ? Results.File(image.Bytes, image.Type) : Results.NotFound());
            Page(app, "/datenschutzerklaerung/", "privacy-de.html");
            Page(app, "/en/privacy-statement/", "privacy-en.html");
            Page(app, "/impressum/", "imprint-de.html");
            Page(app, "/en/imprint/", "imprint-en.html");
        }

        static void Page(WebApplication app, string path, string file)
        {
            app.MapGet(path, () => Results.Content(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "pages", file)), "text/html; charset=utf-8"));
        }

        static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
        }

        /// <summary>
        /// Password grant: username (any case) and password must match an account. Refresh grant:
        /// the refresh token is used up and a new one given. Else 400.
        /// </summary>
        async Task<IResult> Token(HttpRequest req)
        {
            if (!req.HasFormContentType)
                return Results.BadRequest();
            var form = await req.ReadFormAsync();
            string grant = form["grant_type"], username = form["username"], password = form["password"], refresh = form["refresh_token"];
            lock (gate)
            {
                Account account = null;
                if (grant == "password")
                    account = plant.Accounts.FirstOrDefault(a => string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase) && a.Password == password);
                else if (grant == "refresh_token" && refresh != null)
                    refreshTokens.Remove(refresh, out account);
                if (account == null)
                    return Results.BadRequest();
                string newAccess = NewToken(), newRefresh = NewToken();
                accessTokens[newAccess] = account;
                refreshTokens[newRefresh] = account;
                return Results.Ok(new { access_token = newAccess, token_type = "bearer", expires_in = 1209599, refresh_token = newRefresh, userName = account.Username });
            }
        }

        /// <summary>
        /// The account of the request's "bearer &lt;token&gt;" header (scheme in any case), or null.
        /// </summary>
        Account Caller(HttpRequest req)
        {
            string[] parts = ((string)req.Headers.Authorization ?? "").Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2 || !parts[0].Equals("bearer", StringComparison.OrdinalIgnoreCase))
                return null;
            lock (gate)
                return accessTokens.GetValueOrDefault(parts[1].Trim());
        }

        IEnumerable<PlantUnit> UnitsOf(Account account)
        {
            return plant.Units.Where(u => account.UnitCodes != null && account.UnitCodes.Contains(u.RegistrationCode, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 401 without a known token, 400 for a timeIntervalId other than 1-4, 404 when compute
        /// finds nothing, else 200 with its answer.
        /// </summary>
        IResult Answer(HttpRequest req, string timeIntervalId, Func<Account, int, object> compute)
        {
            var account = Caller(req);
            if (account == null)
                return Results.Unauthorized();
            if (!int.TryParse(timeIntervalId, out int interval) || Answers.Hours(interval) == 0)
                return Results.BadRequest();
            var answer = compute(account, interval);
            return answer == null ? Results.NotFound() : Results.Ok(answer);
        }

        IResult GetUser(HttpRequest req)
        {
            var account = Caller(req);
            if (account == null)
                return Results.Unauthorized();
            lock (gate)
                return Results.Ok(new { account.Email, account.Image, account.LanguageId, account.PushLevel, account.PushPeriod });
        }

        IResult GetUnits(HttpRequest req)
        {
            var account = Caller(req);
            if (account == null)
                return Results.Unauthorized();
            return Results.Ok(UnitsOf(account).Select(u => new { u.ID, u.Name, u.PersonInChargeName, u.PersonInChargeEmail, u.PersonInChargePhone, u.PersonInChargeImage }).ToList());
        }

        /// <summary>
        /// Partial update: null fields (and LanguageId 0) are left as they are; a file part becomes
        /// the user's Image.
        /// </summary>
        async Task<IResult> PostUser(HttpRequest req)
        {
            var account = Caller(req);
            if (account == null)
                return Results.Unauthorized();
            var (model, file) = await ReadModel<Account>(req);
            if (model == null)
                return Results.BadRequest();
            string image = file == null ? model.Image : Keep(req, file);
            lock (gate)
            {
                account.Email = model.Email ?? account.Email;
                account.Image = image ?? account.Image;
                if (model.LanguageId != null && model.LanguageId != 0)
                    account.LanguageId = model.LanguageId;
                account.PushLevel = model.PushLevel ?? account.PushLevel;
                account.PushPeriod = model.PushPeriod ?? account.PushPeriod;
            }
            return Results.Ok();
        }

        /// <summary>
        /// 400 for a form without username, password, email or unit codes or with an unconfirmed
        /// password, 406 for a taken email, 409 for a taken username, 417 for an unknown unit code.
        /// </summary>
        async Task<IResult> Register(HttpRequest req)
        {
            var (form, file) = await ReadModel<SignUpForm>(req);
            if (form == null || string.IsNullOrWhiteSpace(form.Username) || string.IsNullOrEmpty(form.Password) || string.IsNullOrWhiteSpace(form.Email)
                || form.Password != form.ConfirmPassword || form.UnitCodes == null || form.UnitCodes.Length == 0)
                return Results.BadRequest();
            lock (gate)
            {
                if (plant.Accounts.Any(a => string.Equals(a.Email, form.Email, StringComparison.OrdinalIgnoreCase)))
                    return Results.StatusCode(406);
                if (plant.Accounts.Any(a => string.Equals(a.Username, form.Username, StringComparison.OrdinalIgnoreCase)))
                    return Results.StatusCode(409);
                if (form.UnitCodes.Any(c => !plant.Units.Any(u => string.Equals(u.RegistrationCode, c, StringComparison.OrdinalIgnoreCase))))
                    return Results.StatusCode(417);
                plant.Accounts.Add(new Account { Username = form.Username, Password = form.Password, Email = form.Email, PhoneNumber = form.PhoneNumber, Image = file == null ? "" : Keep(req, file), LanguageId = form.LanguageId, UnitCodes = form.UnitCodes });
            }
            return Results.Ok();
        }

        /// <summary>
        /// The multipart form's JSON part "model" and optional part "file"; a null model when the
        /// request is no form or the model is missing or no JSON object.
        /// </summary>
        static async Task<(T Model, IFormFile File)> ReadModel<T>(HttpRequest req) where T : class
        {
            if (!req.HasFormContentType)
                return (null, null);
            var form = await req.ReadFormAsync();
            try
            {
                return (JsonSerializer.Deserialize<T>(form["model"].ToString(), ReadOptions), form.Files["file"]);
            }
            catch (JsonException)
            {
                return (null, null);
            }
        }

        /// <summary>
        /// Keeps an uploaded image in memory and returns the absolute URL it is served at.
        /// </summary>
        string Keep(HttpRequest req, IFormFile file)
        {
            var stream = new MemoryStream();
            file.CopyTo(stream);
            string name = NewToken() + Path.GetExtension(file.FileName);
            images[name] = (stream.ToArray(), string.IsNullOrEmpty(file.ContentType) ? "application/octet-stream" : file.ContentType);
            return $"{req.Scheme}://{req.Host}/images/{name}";
        }
    }
}
