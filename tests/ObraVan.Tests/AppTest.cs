using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using ObraVan.Backend;
using ObraVan.Example;
using Xamarin.Forms;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// Base of the tests that run the app as the example joins it: the headless phone, a fresh
    /// backend replacement on a free loopback port, fresh app properties and fresh singletons.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected WebApplication Server { get; private set; }
        protected string ServerUrl { get; private set; }

        /// <summary>
        /// Every question the app asked (alert title and message, action sheet title, picture path).
        /// </summary>
        protected List<string> Questions { get; } = new List<string>();

        /// <summary>
        /// Picks the answer to a question; null falls back to the first choice (or no answer).
        /// </summary>
        protected Func<string, string[], string> Answer { get; set; }

        protected AppTest()
        {
            HeadlessPlatform.Init();
            HeadlessPlatform.PropertiesFile = Path.Combine(Path.GetTempPath(), $"obravan-test-{Guid.NewGuid():N}.json");
            HeadlessPlatform.Events.Clear();
            HeadlessPlatform.Ask = (prompt, choices) =>
            {
                lock (Questions) Questions.Add(prompt);
                return Answer?.Invoke(prompt, choices) ?? choices.FirstOrDefault() ?? "";
            };
            StartServer();
            HeadlessPlatform.Run(ResetServices);
        }

        protected void StartServer()
        {
            Server = BackendApp.Build(new[] { "--urls", ServerUrl ?? "http://127.0.0.1:0" });
            Server.StartAsync().Wait();
            ServerUrl = Server.Urls.First();
            Environment.SetEnvironmentVariable("OBRAVAN_SERVER_URL", ServerUrl + "/");
        }

        protected void StopServer()
        {
            Server.StopAsync().Wait();
            Server = null;
        }

        /// <summary>
        /// The app's services are process-wide singletons; each test starts with none of them.
        /// </summary>
        static void ResetServices()
        {
            foreach (var type in typeof(App).Assembly.GetTypes().Where(t => t.Namespace == "ObraVan.Services"))
            {
                var field = type.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic);
                if (field != null && type.Name != "NavigationService")
                    field.SetValue(null, null);
            }
        }

        protected App StartApp() => HeadlessPlatform.StartApp();

        protected static T Main<T>(Func<App, T> read) => HeadlessPlatform.Run(() => read(App.Current));

        /// <summary>
        /// Starts the call on the main thread, as the app's pages do, and waits for its result.
        /// </summary>
        protected static T Await<T>(Func<Task<T>> call)
        {
            var task = HeadlessPlatform.Run(call);
            Assert.True(task.Wait(15000), "timed out waiting for the call");
            return task.Result;
        }

        /// <summary>
        /// Waits until the condition holds on the main thread, failing the test after the timeout.
        /// </summary>
        protected static void Until(Func<bool> condition, string what, int timeoutMs = 15000)
        {
            Assert.True(HeadlessPlatform.WaitUntil(condition, timeoutMs), "timed out waiting for " + what + "\n" + Screen.Render());
        }

        protected static void UntilPage<T>() where T : Page
        {
            Until(() => App.Current.MainPage is T, typeof(T).Name);
        }

        protected static string Render() => Screen.Render();

        /// <summary>
        /// Acts on the numbered thing of the screen line holding the text, or of the nearest
        /// numbered line above it ("[5] (tap)" above a card's title).
        /// </summary>
        protected static void Tap(string text, string argument = null)
        {
            var lines = Render().Split('\n');
            int at = Array.FindIndex(lines, l => l.Contains(text));
            Assert.True(at >= 0, $"'{text}' is not on the screen:\n" + string.Join("\n", lines));
            for (int i = at; i >= 0; i--)
            {
                var m = Regex.Match(lines[i], @"^\s*\[(\d+)\]");
                if (m.Success)
                {
                    Assert.Null(Screen.Act(argument == null ? m.Groups[1].Value : m.Groups[1].Value + " " + argument));
                    return;
                }
            }
            Assert.Fail($"nothing to use at or above '{text}'");
        }

        protected static void Act(string input) => Assert.Null(Screen.Act(input));

        protected static bool Shows(string text) => Render().Contains(text);

        /// <summary>
        /// Starts the app and logs in as the backend's seeded account, through the login page.
        /// </summary>
        protected void LoginAsDemo()
        {
            StartApp();
            UntilPage<Views.LoginPage>();
            Until(() => Shows("entry:"), "the login form");
            var entries = Regex.Matches(Render(), @"\[(\d+)\] entry").Select(m => m.Groups[1].Value).ToList();
            Act(entries[0] + " demo");
            Act(entries[1] + " demo123");
            Tap("button: " + HeadlessPlatform.Run(() => Services.LocalizationService.Instance.GetLocalizedString("login_login")));
            UntilPage<Views.RootPage>();
        }

        public virtual void Dispose()
        {
            HeadlessPlatform.Ask = (prompt, choices) => choices.FirstOrDefault() ?? "";
            Server?.StopAsync().Wait();
            File.Delete(HeadlessPlatform.PropertiesFile);
        }
    }
}
