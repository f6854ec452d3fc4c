/*
 * Checks service rules away from the screen: the language chosen from a backend language id, the
 * English fallback when there is no server, status events raised only on a change, and the push
 * settings view model's preselection. The constructor creates a new App on the headless platform
 * for each test before any service is used.
 */
using System.Collections.Generic;
using ObraVan.Example;
using ObraVan.Services;
using ObraVan.ViewModels;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// The pure rules of the services and the push settings preselection.
    /// </summary>
    public class ServiceRuleTests : AppTest
    {
        public ServiceRuleTests()
        {
            HeadlessPlatform.Run(() => new App());
        }

        /// <summary>
        /// Wraps the task in an async lambda returning 0 so it can go through Await, which waits
        /// for a result.
        /// </summary>
        static void SetLanguageFromLanguageId(int id) =>
            Await(async () => { await LocalizationService.Instance.SetLanguageFromLanguageId(id); return 0; });

        [Fact]
        public void LanguageIdPicksTheBackendLanguageAndStoresIt()
        {
            // Id 2 is "de" in the backend's list.
            SetLanguageFromLanguageId(2);

            Assert.Equal("de", OnMain(a => LocalizationService.Instance.CurrentUICulture.Name));
            Assert.Equal("de", OnMain(a => SettingsService.Instance.LanguageIsoCode));
        }

        [Fact]
        public void NoLanguagesFromTheServerForcesEnglish()
        {
            // With the server stopped the language list is empty, so a stored de must give way to
            // English.
            StopServer();
            HeadlessPlatform.Run(() => SettingsService.Instance.LanguageIsoCode = "de");
            Assert.Equal("de", OnMain(a => LocalizationService.Instance.CurrentUICulture.Name));

            SetLanguageFromLanguageId(2);

            Assert.Equal("en", OnMain(a => LocalizationService.Instance.CurrentUICulture.Name));
        }

        [Fact]
        public void StatusEventsAreRaisedOnlyOnAChange()
        {
            var api = ApiService.Instance;
            var seen = new List<string>();
            api.OfflineStatusChanged += (offline, time) => seen.Add(offline ? "offline" : "online");
            api.BackendConnectionChanged += (disconnected, time) => seen.Add(disconnected ? "disconnected" : "connected");

            // The first two calls raise nothing, so the states they set were already current;
            // every repeated call below also raises nothing, which leaves one event per real
            // change.
            api.SetOffline();
            api.SetBackendDisconnected();
            api.SetOnline();
            api.SetOnline();
            api.SetBackendConnected();
            api.SetBackendConnected();
            api.SetOffline();
            api.SetOffline();
            api.SetBackendDisconnected();
            api.SetBackendDisconnected();

            Assert.Equal(new[] { "online", "connected", "offline", "disconnected" }, seen);
        }

        [Fact]
        public void PushPreselectionDefaultsToUnitAnd24HoursElseTheUsersValues()
        {
            // The login gives the view model a user whose push settings the backend holds.
            Await(() => AuthService.Instance.Login("demo", "demo123"));

            // With no push settings stored, the preselection is level 3 and period 24, and there
            // is no load error.
            var defaults = Load();
            Assert.Equal(3, defaults.SelectedNotificationLevel.Value);
            Assert.Equal(24, defaults.SelectedNotificationPeriod.Value);
            Assert.False(defaults.LoadError);

            Assert.Equal(200, Await(() => ApiService.Instance.PostUserPushSettings(1, 8)));
            var stored = Load();
            Assert.Equal(1, stored.SelectedNotificationLevel.Value);
            Assert.Equal(8, stored.SelectedNotificationPeriod.Value);
        }

        static PushSettingsViewModel Load()
        {
            // The view model is created and loaded on the platform thread, and its selections
            // arrive later, so both are awaited before it is returned.
            var vm = HeadlessPlatform.Run(() => new PushSettingsViewModel());
            HeadlessPlatform.Run(vm.Load);
            Until(() => vm.SelectedNotificationLevel != null && vm.SelectedNotificationPeriod != null, "the preselection");
            return vm;
        }
    }
}
