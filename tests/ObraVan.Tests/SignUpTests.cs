using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using ObraVan.Example;
using ObraVan.Services;
using ObraVan.ViewModels;
using ObraVan.Views;
using Xamarin.Forms;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// Sign-up with its validation and answer rules, and resume after sleep on the sign-up page.
    /// </summary>
    public class SignUpTests : AppTest
    {
        /// <summary>
        /// Entry names in the order the validation test joins the red ones, so each expected
        /// "marked" string must list fields in this order.
        /// </summary>
        static readonly string[] Fields = { "usernameEntry", "passwordEntry", "passwordConfirmEntry", "emailEntry", "phoneEntry" };

        /// <summary>
        /// Starts set, so the picture answer returns without waiting unless a test calls Reset.
        /// </summary>
        readonly ManualResetEventSlim pictureGate = new ManualResetEventSlim(true);
        /// <summary>
        /// Written once per test instance, since xUnit builds a new instance for each test, and
        /// deleted in Dispose.
        /// </summary>
        readonly string picture = WritePicture();
        /// <summary>
        /// Assigned only when a test needs a server that answers with a fixed status; otherwise it
        /// stays null, hence the null check in Dispose.
        /// </summary>
        WebApplication fake;

        public SignUpTests()
        {
            // The camera/gallery sheet takes its first choice (take photo); the picture question
            // waits for pictureGate.
            Answer = (prompt, choices) =>
            {
                // Every other prompt gets null.
                if (!prompt.StartsWith(PicturePrompt))
                    return null;
                // The 15 s timeout is a bound and its result is ignored, so a gate that is never
                // set still ends with the picture after 15 s.
                pictureGate.Wait(15000);
                return picture;
            };
        }

        /// <summary>
        /// Reads the binding context on the main thread; the cast throws if the main page is not
        /// the sign-up page.
        /// </summary>
        static SignUpViewModel Vm => OnMain(a => (SignUpViewModel)a.MainPage.BindingContext);

        void OpenSignUp()
        {
            StartApp();
            UntilPage<LoginPage>();
            Tap(Text("login_signUp"));
            UntilPage<SignUpPage>();
        }

        /// <summary>
        /// Types the non-empty values into username, password, confirmation and email.
        /// </summary>
        static void Fill(string username, string password, string confirm, string email)
        {
            // Collects the bracketed indexes of rendered entries in screen order and takes the
            // first four as username, password, confirmation and email; an empty value leaves that
            // entry untouched, as the empty-username row needs.
            var entries = Regex.Matches(Render(), @"\[(\d+)\] entry").Select(m => m.Groups[1].Value).ToList();
            var values = new[] { username, password, confirm, email };
            for (int i = 0; i < values.Length; i++)
                if (values[i] != "")
                    Act(entries[i] + " " + values[i]);
        }

        static void AddUnit(string code)
        {
            // The second argument is the text typed into the entry labelled with the unit-code
            // text; the add button then moves it into the list.
            Tap("entry: (" + Text("signUp_unitCode") + ")", code);
            Tap("button: " + Text("signUp_addUnit"));
        }

        static void RemoveUnit(string code)
        {
            // Finds the rendered line that is exactly the code, then the first "✕" line at or
            // below it, and acts on that line's bracketed index, so it relies on each unit's
            // remove button rendering after its text.
            var lines = Render().Split('\n');
            int at = Array.FindIndex(lines, l => l.Trim() == code);
            Act(Regex.Match(lines.Skip(at).First(l => l.Contains("✕")), @"\[(\d+)\]").Groups[1].Value);
        }

        /// <summary>
        /// Copies Questions with ToList before searching it.
        /// </summary>
        bool Asked(string text) => Questions.ToList().Any(q => q.Contains(text));

        [Fact]
        public void SignUpWithPhotoCreatesAccountThatLogsIn()
        {
            OpenSignUp();
            // The sign-up sends the language shown here, so the test waits until it is rendered.
            Until(() => Shows("English"), "the language the sign-up sends");
            // pictureGate is set, so the picture question returns the temporary file at once.
            Tap("image: user_default.png");
            Until(() => Shows("image: [image]"), "the photo");
            Fill("newuser", "secret1", "secret1", "new@spinning.textiles");
            AddUnit("IZM-4460");
            // Adding a second code and removing it checks that removal leaves only the first in
            // Vm.Units.
            AddUnit("XYZ-0000");
            RemoveUnit("XYZ-0000");
            Assert.Equal(new[] { "IZM-4460" }, Vm.Units);
            Assert.Equal("new@spinning.textiles", Vm.Email);

            Tap("button: " + Text("signUp_signUp"));
            UntilPage<LoginPage>();
            Assert.True(Asked(Text("alert_signUp_success_title")), string.Join("\n", Questions));

            // On the login page the first two rendered entries are username and password.
            var entries = Regex.Matches(Render(), @"\[(\d+)\] entry").Select(m => m.Groups[1].Value).ToList();
            Act(entries[0] + " newuser");
            Act(entries[1] + " secret1");
            Tap("button: " + Text("login_login"));
            UntilPage<RootPage>();
            Until(() => Shows("Unit Izmir"), "the new account's unit");
            // A non-empty Image on the backend proves the photo was uploaded with the sign-up.
            Assert.NotEqual("", BackendUser.Get(ServerUrl, "newuser", "secret1").GetProperty("Image").GetString());
        }

        /// <summary>
        /// Columns: field values, unit code ("" adds none), expected error key (null means the
        /// error label stays hidden) and red entries; for example "12345" twice gives
        /// passwordInvalid with both password entries red.
        /// </summary>
        [Theory]
        [InlineData("newuser", "secret1", "secret1", "no-mail@", "IZM-4460", null, "emailEntry")]
        [InlineData("new user", "secret1", "secret1", "new@example.com", "IZM-4460", "error_signUp_usernameInvalid", "usernameEntry")]
        [InlineData("", "secret1", "secret1", "new@example.com", "IZM-4460", null, "usernameEntry")]
        [InlineData("newuser", "12345", "12345", "new@example.com", "IZM-4460", "error_signUp_passwordInvalid", "passwordEntry,passwordConfirmEntry")]
        [InlineData("newuser", "secret1", "secret2", "new@example.com", "IZM-4460", "error_signUp_passwordNotMatching", "passwordEntry,passwordConfirmEntry")]
        [InlineData("newuser", "", "", "new@example.com", "IZM-4460", null, "passwordEntry,passwordConfirmEntry")]
        [InlineData("newuser", "secret1", "secret1", "new@example.com", "", "error_signUp_addUnit", "")]
        public void InvalidFieldIsMarkedAndNothingIsSent(string username, string password, string confirm, string email, string unit, string errorKey, string marked)
        {
            OpenSignUp();
            Fill(username, password, confirm, email);
            if (unit != "")
                AddUnit(unit);
            Tap("button: " + Text("signUp_signUp"));

            // OnMain needs a result, hence the dummy 0.
            OnMain(a =>
            {
                var page = (SignUpPage)a.MainPage;
                Assert.False(((SignUpViewModel)page.BindingContext).SignUpPending);
                Assert.Equal(marked, string.Join(",", Fields.Where(f => page.FindByName<Entry>(f).TextColor == Color.Red)));
                var error = page.FindByName<Label>("errorLabel");
                // A hidden label counts as null, so rows with a null key pass only if the label is
                // not visible.
                Assert.Equal(errorKey == null ? null : LocalizationService.Instance.GetLocalizedString(errorKey), error.IsVisible ? error.Text : null);
                return 0;
            });
        }

        /// <summary>
        /// server: 0 the backend replacement, -1 none (down), else a server answering that status.
        /// </summary>
        [Theory]
        [InlineData("newuser", "demo@example.com", "IZM-4460", 0, "error_signUp_emailUnavailable")]
        [InlineData("demo", "new@example.com", "IZM-4460", 0, "error_signUp_usernameUnavailable")]
        [InlineData("newuser", "new@example.com", "XYZ-0000", 0, "error_signUp_invalidUnitCodes")]
        [InlineData("newuser", "new@example.com", "IZM-4460", 400, "error_signUp_formInvalid")]
        [InlineData("newuser", "new@example.com", "IZM-4460", -1, "error_request_fail")]
        public void RefusedSignUpShowsItsText(string username, string email, string unit, int server, string errorKey)
        {
            OpenSignUp();
            // Any non-zero value stops the real backend.
            if (server != 0)
                StopServer();
            if (server > 0)
            {
                // A minimal ASP.NET Core app on the same URL whose terminal delegate answers every
                // request with the row's status, e.g. 400, which the app reports as formInvalid.
                fake = WebApplication.Create(new[] { "--urls", ServerUrl });
                fake.Run(context => { context.Response.StatusCode = server; return Task.CompletedTask; });
                fake.StartAsync().Wait();
            }
            Fill(username, "secret1", "secret1", email);
            AddUnit(unit);
            Tap("button: " + Text("signUp_signUp"));

            string text = Text(errorKey);
            Until(() => Shows(text), errorKey);
            // A refusal must leave the user on the sign-up page.
            Assert.IsType<SignUpPage>(OnMain(a => a.MainPage));
        }

        [Fact]
        public void SleepWithPicturePendingRestoresTheForm()
        {
            OpenSignUp();
            Fill("newuser", "secret1", "secret1", "new@example.com");
            AddUnit("IZM-4460");
            // From here the picture answer blocks until Set, so the question is still open when
            // the app sleeps.
            pictureGate.Reset();
            Tap("image: user_default.png");
            Until(() => Asked(PicturePrompt), "the picture question");
            Act("sleep");

            // The restart must bring back the sign-up page with the entered values and unit.
            StartApp();
            UntilPage<SignUpPage>();
            Until(() => Shows("entry: newuser") && Shows("entry: new@example.com") && Shows("IZM-4460"), "the restored form");
            // Releasing the gate lets the held answer return, and its photo must land on the
            // restored page.
            pictureGate.Set();
            Until(() => Shows("image: [image]"), "the pending photo");

            Tap("button: " + Text("signUp_signUp"));
            UntilPage<LoginPage>();
            Assert.NotEqual("", BackendUser.Get(ServerUrl, "newuser", "secret1").GetProperty("Image").GetString());
        }

        public override void Dispose()
        {
            pictureGate.Set();
            fake?.StopAsync().Wait();
            base.Dispose();
            File.Delete(picture);
        }
    }
}
