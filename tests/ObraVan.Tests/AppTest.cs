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

        protected static T OnMain<T>(Func<App, T> read) => HeadlessPlatform.Run(() => read(App.Current));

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
        /// Acts on the first numbered line below the line holding the text (the burger icon's tap
        /// area below its image).
        /// </summary>
        protected static void TapBelow(string text)
        {
            var lines = Render().Split('\n');
            int at = Array.FindIndex(lines, l => l.Contains(text));
            Act(lines.Skip(at + 1).Select(l => Regex.Match(l, @"^\s*\[(\d+)\]")).First(m => m.Success).Groups[1].Value);
        }

        protected static string Text(string key) => HeadlessPlatform.Run(() => Services.LocalizationService.Instance.GetLocalizedString(key));

        protected static void OpenMenu()
        {
            TapBelow("burger_icon.png");
            Until(() => Shows("== MenuPage"), "the side menu");
        }

        /// <summary>
        /// Types into the login page's two entries and taps login.
        /// </summary>
        protected static void TypeLogin(string username, string password)
        {
            Until(() => Shows("entry:"), "the login form");
            var entries = Regex.Matches(Render(), @"\[(\d+)\] entry").Select(m => m.Groups[1].Value).ToList();
            Act(entries[0] + " " + username);
            Act(entries[1] + " " + password);
            Tap("button: " + Text("login_login"));
        }

        /// <summary>
        /// Starts the app and logs in as the backend's seeded account, through the login page.
        /// </summary>
        protected void LoginAsDemo()
        {
            StartApp();
            UntilPage<Views.LoginPage>();
            TypeLogin("demo", "demo123");
            UntilPage<Views.RootPage>();
            Until(() => Shows("Unit Frankfurt") && Shows("Unit Porto")
                && ((ViewModels.UserViewModel)((Views.RootPage)App.Current.MainPage).Master.FindByName<Grid>("profileGrid").BindingContext).Email != null,
                "the unit cards and the menu's user");
        }

        /// <summary>
        /// The picture picker's question, and a small image file to answer it with.
        /// </summary>
        protected const string PicturePrompt = "Image file path";

        protected static string WritePicture()
        {
            var file = Path.Combine(Path.GetTempPath(), $"obravan-pic-{Guid.NewGuid():N}.png");
            File.WriteAllBytes(file, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            return file;
        }

        /// <summary>
        /// Leaves the app quiet for the next test: its minute timers stopped and no fetch running.
        /// </summary>
        public virtual void Dispose()
        {
            HeadlessPlatform.Run(() => Services.TimerUpdateService.Instance.SetUpdateFunction(i => { }));
            HeadlessPlatform.WaitUntil(() =>
            {
                var data = Services.DataService.Instance;
                return new[] { data.UnitsUpdateTask }.Concat(data.UnitValuesUpdateTasks.Values).Concat(data.SectionsUpdateTasks.Values)
                    .Concat(data.MachineGroupDetailsUpdateTasks.Values).All(t => t == null || t.IsCompleted);
            }, 5000);
            HeadlessPlatform.Ask = (prompt, choices) => choices.FirstOrDefault() ?? "";
            Server?.StopAsync().Wait();
            File.Delete(HeadlessPlatform.PropertiesFile);
        }
    }
}
