using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using ObraVan.Example;
using ObraVan.Services;
using ObraVan.Views;
using Xamarin.Forms;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// Jobs 1, 2, 15, 23 and 24: app start, login, logout, session expiry and resume after sleep.
    /// </summary>
    public class StartTests : AppTest
    {
        const string PicturePrompt = "Image file path";

        readonly ManualResetEventSlim pictureGate = new ManualResetEventSlim();
        string picture;

        static string Text(string key) => HeadlessPlatform.Run(() => LocalizationService.Instance.GetLocalizedString(key));

        bool Asked(string text) => Questions.ToList().Any(q => q.Contains(text));

        /// <summary>
        /// Types into the login page's two entries and taps login.
        /// </summary>
        static void TypeLogin(string username, string password)
        {
            Until(() => Shows("entry:"), "the login form");
            var entries = Regex.Matches(Render(), @"\[(\d+)\] entry").Select(m => m.Groups[1].Value).ToList();
            Act(entries[0] + " " + username);
            Act(entries[1] + " " + password);
            Tap("button: " + Text("login_login"));
        }

        /// <summary>
        /// The burger icon's tap area is the numbered line right below its image.
        /// </summary>
        static void OpenMenu()
        {
            Until(() => Shows("Unit Frankfurt"), "the units");
            var lines = Render().Split('\n');
            int at = Array.FindIndex(lines, l => l.Contains("burger_icon.png"));
            Act(Regex.Match(lines[at + 1], @"\[(\d+)\]").Groups[1].Value);
            Until(() => Shows("== MenuPage"), "the side menu");
        }

        /// <summary>
        /// Answers the camera/gallery sheet with its first choice and holds the picture question
        /// until pictureGate is set.
        /// </summary>
        void HoldPicture()
        {
            picture = Path.Combine(Path.GetTempPath(), $"obravan-pic-{Guid.NewGuid():N}.jpg");
            File.WriteAllBytes(picture, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 4, 0xFF, 0xD9 });
            Answer = (prompt, choices) =>
            {
                if (!prompt.StartsWith(PicturePrompt))
                    return null;
                pictureGate.Wait(15000);
                return picture;
            };
        }

        [Fact]
        public void LoginShowsMainPageAndStoresUsername()
        {
            LoginAsDemo();
            Until(() => Shows("Unit Frankfurt"), "the units");
            Assert.Equal("demo", Main(a => SettingsService.Instance.Username));
            Assert.Contains("push: register", HeadlessPlatform.Events);
        }

        [Fact]
        public void WrongPasswordShowsInvalidCredentialsAndStays()
        {
            StartApp();
            UntilPage<LoginPage>();
            TypeLogin("demo", "wrong");
            string text = Text("error_login_invalidCredentials");
            Until(() => Asked(text), "the invalid-credentials alert");
            Assert.IsType<LoginPage>(Main(a => a.MainPage));
            Assert.Null(Main(a => SettingsService.Instance.LoginRefreshToken));
        }

        [Fact]
        public void LoginWithServerDownShowsRequestFailAndStays()
        {
            StartApp();
            UntilPage<LoginPage>();
            StopServer();
            TypeLogin("demo", "demo123");
            string text = Text("error_request_fail");
            Until(() => Asked(text), "the request-failed alert");
            Assert.IsType<LoginPage>(Main(a => a.MainPage));
        }

        [Fact]
        public void StoredTokenStartsIntoMainPageInServerLanguage()
        {
            LoginAsDemo();
            BackendUser.Post(ServerUrl, "demo", "demo123", "{\"LanguageId\":2}");
            HeadlessPlatform.Events.Clear();

            StartApp();
            Assert.IsType<SplashScreen>(Main(a => a.MainPage));
            UntilPage<RootPage>();
            Until(() => Shows("Ansprechpartner"), "the units in German");
            Assert.Equal("de", Main(a => LocalizationService.Instance.CurrentUICulture.TwoLetterISOLanguageName));
            Assert.Contains("push: register", HeadlessPlatform.Events);
            var root = Main(a => (RootPage)a.MainPage);
            Assert.IsType<MenuPage>(root.Master);
            Assert.IsType<DataPage>(((NavigationPage)root.Detail).RootPage);
        }

        [Fact]
        public void StoredTokenWithServerDownShowsOfflineAlertThenLogin()
        {
            LoginAsDemo();
            StopServer();

            StartApp();
            UntilPage<LoginPage>();
            Assert.True(Asked(Text("error_appstart_offline_title")), string.Join("\n", Questions));
        }

        [Fact]
        public void RejectedTokenShowsLoginWithoutOfflineAlert()
        {
            LoginAsDemo();
            StopServer();
            StartServer();

            StartApp();
            UntilPage<LoginPage>();
            Until(() => Shows("entry: demo"), "the stored username");
            Assert.False(Asked(Text("error_appstart_offline_title")), string.Join("\n", Questions));
        }

        [Fact]
        public void LogoutClearsSessionAndShowsLogin()
        {
            LoginAsDemo();
            OpenMenu();
            Tap("sidebar_6_logout.png");

            UntilPage<LoginPage>();
            Assert.Contains("push: unregister", HeadlessPlatform.Events);
            Main(a =>
            {
                Assert.Null(AuthService.Instance.LoginData);
                Assert.Null(SettingsService.Instance.LoginRefreshToken);
                Assert.Empty(DataService.Instance.Units);
                return 0;
            });
            // The cleared token is stored: a new start asks for the login again.
            StartApp();
            UntilPage<LoginPage>();
        }

        [Fact]
        public void ForgottenTokenShowsUnauthorizedAndLogsOut()
        {
            LoginAsDemo();
            Until(() => Shows("Unit Frankfurt"), "the units");
            StopServer();
            StartServer();

            Tap("Day");
            UntilPage<LoginPage>();
            Assert.Single(Questions, q => q.Contains(Text("alert_unauthorized_title")));
            Assert.Null(Main(a => SettingsService.Instance.LoginRefreshToken));
            Assert.Contains("push: unregister", HeadlessPlatform.Events);
        }

        [Fact]
        public void SleepWithMenuPictureResumesAndUploadsIt()
        {
            LoginAsDemo();
            HoldPicture();
            OpenMenu();
            Tap("user_default.png");
            Until(() => Asked(PicturePrompt), "the picture question");
            Act("sleep");

            StartApp();
            Assert.IsType<SplashScreen>(Main(a => a.MainPage));
            UntilPage<RootPage>();
            pictureGate.Set();
            Until(() => BackendUser.Get(ServerUrl, "demo", "demo123").GetProperty("Image").GetString() != "", "the uploaded picture");
        }

        public override void Dispose()
        {
            pictureGate.Set();
            base.Dispose();
            if (picture != null)
                File.Delete(picture);
        }
    }

    /// <summary>
    /// The backend's view of an account, through its own API with a fresh password login.
    /// </summary>
    static class BackendUser
    {
        static HttpClient Client(string serverUrl, string username, string password)
        {
            var http = new HttpClient { BaseAddress = new Uri(serverUrl + "/") };
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = username, ["password"] = password });
            var token = JsonDocument.Parse(http.PostAsync("token", form).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result);
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token.RootElement.GetProperty("access_token").GetString());
            return http;
        }

        public static JsonElement Get(string serverUrl, string username, string password)
        {
            using (var http = Client(serverUrl, username, password))
                return JsonDocument.Parse(http.GetStringAsync("api/v0/user").Result).RootElement;
        }

        public static void Post(string serverUrl, string username, string password, string model)
        {
            using (var http = Client(serverUrl, username, password))
            using (var content = new MultipartFormDataContent { { new StringContent(model), "model" } })
                http.PostAsync("api/v0/user", content).Result.EnsureSuccessStatusCode();
        }
    }
}
