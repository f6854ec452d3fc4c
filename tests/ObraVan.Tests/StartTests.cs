/*
 * Tests for the app's start and session handling: password login, start from a stored token,
 * logout, token rejection and resume after sleep. They drive the app through the shared test base,
 * watch its pages, alerts and push events, and use BackendUser to read or change the account on
 * the backend over its own HTTP API. Only the sleep test calls HoldPicture, which writes the
 * picture file and installs the answer that waits on pictureGate. Dispose releases that gate and
 * deletes the file when one was written.
 */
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
    /// App start, login, logout, session expiry and resume after sleep.
    /// </summary>
    public class StartTests : AppTest
    {
        /// <summary>
        /// Starts unset, so once HoldPicture has run the picture answer blocks until Set or 15 s
        /// pass.
        /// </summary>
        readonly ManualResetEventSlim pictureGate = new ManualResetEventSlim();
        /// <summary>
        /// Stays null unless HoldPicture ran, hence the null check in Dispose.
        /// </summary>
        string picture;

        bool Asked(string text) => Questions.ToList().Any(q => q.Contains(text));

        /// <summary>
        /// Answers the camera/gallery sheet with its first choice and holds the picture question
        /// until pictureGate is set.
        /// </summary>
        void HoldPicture()
        {
            picture = WritePicture();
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
            Assert.Equal("demo", OnMain(a => SettingsService.Instance.Username));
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
            Assert.IsType<LoginPage>(OnMain(a => a.MainPage));
            // A failed login must leave no refresh token stored.
            Assert.Null(OnMain(a => SettingsService.Instance.LoginRefreshToken));
        }

        [Fact]
        public void LoginWithServerDownShowsRequestFailAndStays()
        {
            StartApp();
            UntilPage<LoginPage>();
            // The backend is stopped only after the login page is up, so only the login request
            // fails.
            StopServer();
            TypeLogin("demo", "demo123");
            string text = Text("error_request_fail");
            Until(() => Asked(text), "the request-failed alert");
            Assert.IsType<LoginPage>(OnMain(a => a.MainPage));
        }

        [Fact]
        public void StoredTokenStartsIntoMainPageInServerLanguage()
        {
            LoginAsDemo();
            // Sets LanguageId 2 on the backend directly; after a restart the app must switch to
            // German, "de", with German texts such as "Ansprechpartner". Clearing Events limits
            // the push check to this start.
            BackendUser.Post(ServerUrl, "demo", "demo123", "{\"LanguageId\":2}");
            HeadlessPlatform.Events.Clear();

            // Right after StartApp the main page is the splash screen, before the stored token has
            // been checked.
            Assert.IsType<SplashScreen>(HeadlessPlatform.Run(() => StartApp().MainPage));
            UntilPage<RootPage>();
            Until(() => Shows("Ansprechpartner"), "the units in German");
            Assert.Equal("de", OnMain(a => LocalizationService.Instance.CurrentUICulture.TwoLetterISOLanguageName));
            Assert.Contains("push: register", HeadlessPlatform.Events);
            var root = OnMain(a => (RootPage)a.MainPage);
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
            // The restart happens between the login and the next start; the stored token must then
            // be rejected rather than the server being unreachable, so no offline alert may
            // appear.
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
            OnMain(a =>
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
            StopServer();
            StartServer();

            // The tap sends a request with the rejected token; exactly one unauthorized alert may
            // result, followed by logout.
            Tap("Day");
            UntilPage<LoginPage>();
            Assert.Single(Questions, q => q.Contains(Text("alert_unauthorized_title")));
            Assert.Null(OnMain(a => SettingsService.Instance.LoginRefreshToken));
            Assert.Contains("push: unregister", HeadlessPlatform.Events);
        }

        [Fact]
        public void SleepWithMenuPictureResumesAndUploadsIt()
        {
            LoginAsDemo();
            // The answer is installed before the menu opens, so the picture question stays held
            // while the app sleeps.
            HoldPicture();
            OpenMenu();
            Tap("user_default.png");
            Until(() => Asked(PicturePrompt), "the picture question");
            Act("sleep");

            Assert.IsType<SplashScreen>(HeadlessPlatform.Run(() => StartApp().MainPage));
            UntilPage<RootPage>();
            pictureGate.Set();
            // Polls the backend until its Image is non-empty, since the upload runs only after the
            // gate is released.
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
        /// <summary>
        /// Logs in with the password grant at "token" and sets the returned access token as the
        /// bearer header; the trailing slash on BaseAddress keeps the relative "token" and
        /// "api/v0/user" paths under the server URL. A refused login throws from
        /// EnsureSuccessStatusCode.
        /// </summary>
        static HttpClient Client(string serverUrl, string username, string password)
        {
            var http = new HttpClient { BaseAddress = new Uri(serverUrl + "/") };
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "password", ["username"] = username, ["password"] = password });
            var token = JsonDocument.Parse(http.PostAsync("token", form).Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result);
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", token.RootElement.GetProperty("access_token").GetString());
            return http;
        }

        /// <summary>
        /// Blocks on the request and returns the root of the parsed user JSON.
        /// </summary>
        public static JsonElement Get(string serverUrl, string username, string password)
        {
            using (var http = Client(serverUrl, username, password))
                return JsonDocument.Parse(http.GetStringAsync("api/v0/user").Result).RootElement;
        }

        /// <summary>
        /// Sends the JSON text as the single multipart part named "model", e.g. {"LanguageId":2},
        /// and throws on a non-success status.
        /// </summary>
        public static void Post(string serverUrl, string username, string password, string model)
        {
            using (var http = Client(serverUrl, username, password))
            using (var content = new MultipartFormDataContent { { new StringContent(model), "model" } })
                http.PostAsync("api/v0/user", content).Result.EnsureSuccessStatusCode();
        }
    }
}
