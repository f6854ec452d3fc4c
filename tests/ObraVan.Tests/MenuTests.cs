/*
 * Exercises the side menu of the logged-in app: user details and version, profile picture upload,
 * the language switch, status key, imprint, the privacy switch for tracking and push settings,
 * plus the offline and disconnected notices. The screen is driven through OpenMenu, Tap and Until,
 * while BackendUser and Eventually look at the backend's side by polling from the test thread.
 * Answer decides what each dialog or sheet returns, Questions records the prompts, and
 * HeadlessPlatform.Events records calls to the dialer, picture picker, system settings and
 * tracking.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using AFXControls.Controls;
using AFXControls.DependencyInterfaces;
using ObraVan.Controls;
using ObraVan.Example;
using ObraVan.Model;
using ObraVan.Services;
using ObraVan.Views;
using Xamarin.Forms;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// The side menu and what it opens; tracking and the offline notice.
    /// </summary>
    public class MenuTests : AppTest
    {
        /// <summary>
        /// The user as the backend keeps it, asked with the app's token.
        /// </summary>
        static User BackendUser() => ApiService.Instance.GetUserData().Result;

        /// <summary>
        /// Polls the condition from the test thread for up to ten seconds, for state outside the
        /// screen such as the backend's copy of the user.
        /// </summary>
        static void Eventually(Func<bool> condition, string what)
        {
            Assert.True(SpinWait.SpinUntil(condition, 10000), "timed out waiting for " + what);
        }

        /// <summary>
        /// A page's title appears on screen as a line starting with '== '.
        /// </summary>
        static void OpenMenuEntry(string key, string page)
        {
            OpenMenu();
            Tap(Text(key));
            Until(() => Shows("== " + page), page);
        }

        [Fact]
        public void MenuShowsUserVersionAndFiveEntries()
        {
            LoginAsDemo();
            OpenMenu();
            Until(() => Shows("demo@example.com"), "the user's email");
            string screen = Render();
            Assert.Contains("image: user_default.png", screen);
            Assert.Contains(HeadlessPlatform.Run(() => DependencyService.Get<IApplicationService>().GetVersionAndBuild()), screen);
            foreach (var key in new[] { "home_lang", "home_statusKey", "home_about", "home_privacy", "home_push" })
                Assert.Contains(Text(key), screen);
        }

        [Fact]
        public void ProfilePictureFromGalleryIsShownUploadedAndShownAfterANewStart()
        {
            string file = WritePicture();
            LoginAsDemo();
            OpenMenu();
            Until(() => Shows("image: user_default.png"), "the default picture");
            string gallery = Text("signUp_pickGallery");
            // The action sheet is answered with the gallery and the picture prompt with the
            // written file's path; every other question gets null.
            Answer = (prompt, choices) => choices.Contains(gallery) ? gallery : prompt.StartsWith(PicturePrompt) ? file : null;
            Tap("image: user_default.png");
            Until(() => Shows("image: [image]"), "the new picture");
            Assert.Contains(Text("signUp_chooseAction"), Questions);
            Assert.Contains("picture: pick MainPage", HeadlessPlatform.Events);
            // The backend's Image becomes non-empty once the upload has arrived.
            Eventually(() => !string.IsNullOrEmpty(BackendUser().Image), "the uploaded picture");
            File.Delete(file);
            // A new start shows the picture from the user's image URL.
            StartApp();
            // The new start shows the root page straight away, as the stored login carries over.
            UntilPage<RootPage>();
            Until(() => Shows("Unit Frankfurt"), "the units");
            OpenMenu();
            Until(() => Shows("image: [image]"), "the picture from its URL");
        }

        [Fact]
        public void LanguageSwitchRebuildsMainPageAndPostsLanguage()
        {
            LoginAsDemo();
            var before = OnMain(a => a.MainPage);
            string title = Text("langDialog_title");
            // Picking Deutsch rebuilds the main page, which is why a new RootPage instance is
            // awaited.
            Answer = (prompt, choices) => choices.Contains("Deutsch") ? "Deutsch" : null;
            OpenMenu();
            Tap(Text("home_lang"));
            Until(() => App.Current.MainPage is RootPage && App.Current.MainPage != before, "a new main page");
            Assert.Contains(title, Questions);
            Until(() => Shows("Stunde"), "German texts");
            OpenMenu();
            Assert.Contains("Statuslegende", Render());
            // Language id 2 is the one the backend lists as German.
            Eventually(() => BackendUser().LanguageId == 2, "the language posted");
        }

        [Fact]
        public void CancelledGalleryKeepsPictureAndSendsNothing()
        {
            LoginAsDemo();
            OpenMenu();
            Until(() => Shows("image: user_default.png"), "the default picture");
            string gallery = Text("signUp_pickGallery");
            // An empty answer to the picture prompt counts as a cancel.
            Answer = (prompt, choices) => choices.Contains(gallery) ? gallery : "";
            Tap("image: user_default.png");
            Until(() => Questions.Any(q => q.StartsWith(PicturePrompt)), "the gallery");
            // Leaves time for any update that should not have started to reach the screen or the
            // backend before the checks.
            Thread.Sleep(500);
            Assert.Contains("image: user_default.png", Render());
            Assert.Equal("", BackendUser().Image);
        }

        [Fact]
        public void CancelledLanguageSheetKeepsPageAndLanguage()
        {
            LoginAsDemo();
            var before = OnMain(a => a.MainPage);
            string cancel = Text("langDialog_cancel");
            Answer = (prompt, choices) => cancel;
            OpenMenu();
            Tap(Text("home_lang"));
            Until(() => Questions.Contains(Text("langDialog_title")), "the language sheet");
            Thread.Sleep(500);
            Assert.Same(before, OnMain(a => a.MainPage));
            Assert.Equal("en", OnMain(a => LocalizationService.Instance.CurrentUICulture.TwoLetterISOLanguageName));
            // Id 1 stays the stored language because nothing was picked.
            Assert.Equal(1, BackendUser().LanguageId);
        }

        [Fact]
        public void StatusKeyShowsFiveStatusesAndBarChart()
        {
            LoginAsDemo();
            OpenMenuEntry("home_statusKey", "LegendPage");
            foreach (var key in new[] { "statusKey_automatic", "statusKey_service", "statusKey_manualStop", "statusKey_disruption", "statusKey_shutdown" })
                Assert.Contains(Text(key), Render());
            var legend = OnMain(a => ((NavigationPage)((RootPage)a.MainPage).Detail).CurrentPage as LegendPage);
            // The legend's bar chart has one part per status.
            Assert.Equal(5, OnMain(a => legend.FindByName<BarChartControl>("barChart").Parts.Count));
        }

        [Fact]
        public void ImprintIsFetchedForTheCurrentLanguage()
        {
            LoginAsDemo();
            OpenMenuEntry("home_about", "ImprintPage");
            Until(() => Shows("web: Imprint"), "the English imprint");
            // The arrow image leads back from the page.
            Tap("image: arrow.png");
            Answer = (prompt, choices) => choices.Contains("Deutsch") ? "Deutsch" : null;
            OpenMenu();
            Tap(Text("home_lang"));
            Until(() => Shows("Stunde"), "German texts");
            OpenMenuEntry("home_about", "ImprintPage");
            Until(() => Shows("web: Impressum"), "the German imprint");
        }

        [Fact]
        public void PrivacySwitchStopsTrackingAcrossANewStart()
        {
            LoginAsDemo();
            OpenMenuEntry("home_privacy", "PrivacyPage");
            Until(() => Shows("web: Privacy statement"), "the policy");
            // Switching privacy on stops tracking, and clearing the events first means any
            // tracking event after the new start counts against it.
            Tap("switch: on");
            HeadlessPlatform.Events.Clear();
            StartApp();
            UntilPage<RootPage>();
            Until(() => Shows("Unit Frankfurt"), "the units");
            Assert.DoesNotContain(HeadlessPlatform.Events, e => e.StartsWith("firebase:"));
            OpenMenuEntry("home_privacy", "PrivacyPage");
            // Switching it off turns tracking on again, as the next shown view proves.
            Tap("switch: off");
            Tap("image: arrow.png");
            Until(() => Shows("Unit Frankfurt"), "the units");
            Tap("Unit Frankfurt");
            Until(() => HeadlessPlatform.Events.Contains("firebase: Process_Groups_Overview interval=hour"), "tracking again");
        }

        [Fact]
        public void PushSettingsShowUserValuesPostChangesAndOpenSystemSettings()
        {
            LoginAsDemo();
            // Posting level 1 and period 8 first makes the page preselect these values instead of
            // its defaults.
            Assert.Equal(200, ApiService.Instance.PostUserPushSettings(1, 8).Result);
            OpenMenuEntry("home_push", "PushSettingsPage");
            Until(() => Shows(": " + Text("push_level_machine")) && Shows(": " + Text("push_period_H8")), "the user's settings");
            // The preselection posts the same values; they land before the change below is posted.
            Thread.Sleep(1000);
            // Picks 2 on the level picker, after which the backend must hold PushLevel 2.
            Tap("picker " + Text("push_level"), "2");
            Eventually(() => BackendUser().PushLevel == 2, "the level posted");
            Tap(Text("push_goto_settings"));
            Until(() => HeadlessPlatform.Events.Contains("settings: push"), "the system settings");
            // With the server stopped, the next change cannot be posted and must raise the failure
            // alert.
            StopServer();
            Tap("picker " + Text("push_period"), "1");
            Until(() => Questions.Any(q => q.Contains(Text("alert_push_setting_change_failed"))), "the failure alert");
        }

        [Fact]
        public void ShownViewsAreTrackedWithTheInterval()
        {
            LoginAsDemo();
            Until(() => HeadlessPlatform.Events.Contains("firebase: Unit_Overview interval=hour"), "the home view tracked");
            Tap(Text("timebar_day"));
            Until(() => Shows("Unit Frankfurt"), "the units for the day");
            Tap("Unit Frankfurt");
            Until(() => HeadlessPlatform.Events.Contains("firebase: Process_Groups_Overview interval=day"), "the unit view tracked");
        }

        [Fact]
        public void OfflineNoticeShowsAndHidesWhenServerAnswersAgain()
        {
            LoginAsDemo();
            StopServer();
            Tap(Text("timebar_day"));
            Until(() => Shows(Text("nav_offline")), "the offline notice");
            // The notice carries the last update's date, which is today.
            Assert.Contains($"{Text("nav_lastUpdate")} {DateTime.Now:yyyy-MM-dd}", Render());
            StartServer();
            Tap(Text("timebar_hour"));
            Until(() => !Shows(Text("nav_offline")), "the notice hidden");
        }

        [Fact]
        public void ErrorAnswerShowsDisconnectedUntilServerAnswers()
        {
            LoginAsDemo();
            // Unit 99 gets an error answer, so the call returns null and should raise the
            // disconnected notice; the loop below asks again up to three times, waiting two
            // seconds each, until the notice stands.
            Assert.Null(ApiService.Instance.GetUnitValue(99, TimeInterval.HOUR).Result);
            // The home view's own requests may still answer after the error and hide the notice,
            // so the error answer is asked for again while the notice does not stand.
            for (int tries = 0; tries < 3 && !HeadlessPlatform.WaitUntil(() => Shows(Text("nav_disconnected")), 2000); tries++)
                Assert.Null(ApiService.Instance.GetUnitValue(99, TimeInterval.HOUR).Result);
            Until(() => Shows(Text("nav_disconnected")), "the disconnected notice");
            // A successful request for another interval hides the notice again.
            Tap(Text("timebar_day"));
            Until(() => !Shows(Text("nav_disconnected")), "the notice hidden");
        }
    }
}
