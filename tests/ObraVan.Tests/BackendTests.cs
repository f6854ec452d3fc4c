/*
 * Drives the app's AuthService and ApiService directly against the in-memory backend that the
 * AppTest base starts, mostly without going through pages. Each test logs in as the seeded demo
 * account and then checks what the services return and what they keep: the Login object, the
 * refresh token saved in settings, units, day values, sections and machines, and how the app
 * reacts to a rejected access token. Service calls go through Await, so they start on the main
 * thread and fail the test after 15 seconds.
 */
using System.Linq;
using ObraVan.Controls;
using ObraVan.Example;
using ObraVan.Model;
using ObraVan.Services;
using ObraVan.Views;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// The app's ApiService and AuthService against the backend replacement.
    /// </summary>
    public class BackendTests : AppTest
    {
        /// <summary>
        /// Only constructs the App, without StartApp and without showing a login page, so the
        /// services have an application to work in while the tests call them directly.
        /// </summary>
        public BackendTests()
        {
            // AuthService saves the app's properties after a login.
            HeadlessPlatform.Run(() => new App());
        }

        /// <summary>
        /// Item1 of the login result is the Login; Item2 carries the error text, which the first
        /// test checks for a wrong password.
        /// </summary>
        static Login LoginAsDemoUser() => Await(() => AuthService.Instance.Login("demo", "demo123")).Item1;

        [Fact]
        public void LoginKeepsTokensAndWrongPasswordGivesInvalidCredentials()
        {
            // A wrong password gives no Login; the message is compared with the localized text,
            // which is read on the main thread through OnMain.
            var wrong = Await(() => AuthService.Instance.Login("demo", "wrong"));
            Assert.Null(wrong.Item1);
            Assert.Equal(OnMain(a => LocalizationService.Instance.GetLocalizedString("error_login_invalidCredentials")), wrong.Item2);

            var login = LoginAsDemoUser();
            Assert.NotNull(login);
            // AuthService keeps the very object it returned, and the refresh token is saved in the
            // settings.
            Assert.Same(login, AuthService.Instance.LoginData);
            Assert.Equal(login.RefreshToken, OnMain(a => SettingsService.Instance.LoginRefreshToken));
        }

        [Fact]
        public void RefreshLoginRotatesTheRefreshToken()
        {
            string first = LoginAsDemoUser().RefreshToken;

            // A refresh gives a new Login whose refresh token differs from the first one.
            var refreshed = Await(() => AuthService.Instance.RefreshLogin());

            Assert.NotEqual(first, refreshed.RefreshToken);
            Assert.Same(refreshed, AuthService.Instance.LoginData);
            Assert.Equal(refreshed.RefreshToken, OnMain(a => SettingsService.Instance.LoginRefreshToken));
            // Putting the first token back in the settings and refreshing again gives null, so the
            // backend no longer accepts a refresh token once it has been rotated.
            HeadlessPlatform.Run(() => SettingsService.Instance.LoginRefreshToken = first);
            Assert.Null(Await(() => AuthService.Instance.RefreshLogin()));
        }

        [Fact]
        public void UnitsAreTheUsersAndDayValuesAre24Hours()
        {
            LoginAsDemoUser();
            var api = ApiService.Instance;

            // The demo account sees units 1 and 2, in that order.
            Assert.Equal(new[] { 1, 2 }, Await(() => api.GetUnits()).Select(u => u.ID));
            var hour = Await(() => api.GetUnitValue(1, TimeInterval.HOUR));
            var day = Await(() => api.GetUnitValue(1, TimeInterval.DAY));
            Assert.True(hour.Actual > 0);
            // Day values are 24 times the hour values to six decimal places, for example an hourly
            // actual of 287 gives 6888; efficiency is the same for both intervals.
            Assert.Equal(24 * hour.Actual, day.Actual, 6);
            Assert.Equal(24 * hour.Target, day.Target, 6);
            Assert.Equal(24 * hour.Set, day.Set, 6);
            Assert.Equal(hour.Efficiency, day.Efficiency);
        }

        [Fact]
        public void SectionsHaveGroupsAndMachinesHaveStatisticsAndNotifications()
        {
            LoginAsDemoUser();
            var api = ApiService.Instance;

            var sections = Await(() => api.GetSections(1, TimeInterval.DAY));
            Assert.Equal(new[] { "Carding", "Drawing" }, sections.Select(s => s.Name));
            Assert.Equal(new[] { 111, 112 }, sections[0].MachineGroups.Select(g => g.ID));

            var machines = Await(() => api.GetMachineGroupDetails(111, TimeInterval.DAY));
            Assert.Equal(new[] { 1111, 1112 }, machines.Select(m => m.ID));
            // The statistics come in the order A, E, O, S, D, and 68 is machine 1111's seeded A
            // share.
            Assert.Equal(new[] { "A", "E", "O", "S", "D" }, machines[0].Statistics.Select(s => s.StatusCode));
            Assert.Equal(68, machines[0].Statistics[0].Percentage);
            Assert.Equal(new[] { "Coiler jammed", "Sliver break" }, machines[0].Notifications.Select(n => n.Message));
            // The first notification comes back with no Duration.
            Assert.Null(machines[0].Notifications[0].Duration);
        }

        [Fact]
        public void UnknownTokenIsAnswered401WithAlertLogoutAndLoginPage()
        {
            // The full login through the pages is needed here, so that the app has pages to leave
            // when it returns to the login page.
            LoginAsDemo();
            // With a made-up access token the backend answers 401. GetUnits then gives null, and
            // the app shows the unauthorized alert, which is recorded in Questions. It also clears
            // LoginData and the saved refresh token and records the push unregister event.
            HeadlessPlatform.Run(() => AuthService.Instance.LoginData.AccessToken = "garbage");

            Assert.Null(Await(() => ApiService.Instance.GetUnits()));

            UntilPage<LoginPage>();
            string title = OnMain(a => LocalizationService.Instance.GetLocalizedString("alert_unauthorized_title"));
            Assert.Contains(Questions, q => q.StartsWith(title));
            Assert.Null(AuthService.Instance.LoginData);
            Assert.Null(OnMain(a => SettingsService.Instance.LoginRefreshToken));
            Assert.Contains("push: unregister", HeadlessPlatform.Events);
        }
    }
}
