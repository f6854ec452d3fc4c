/*
 * Wraps the app's persistent Properties dictionary in typed settings, each under a fixed key,
 * reached through one shared instance. String settings read back as null when their key is absent,
 * while the boolean settings read back as true until a value is stored. Only the four first-visit
 * setters start a save to storage at once; the other setters change just the in-memory dictionary.
 */
using Xamarin.Forms;

namespace ObraVan.Services
{
    public class SettingsService
    {
        /// <summary>
        /// Created on the first read of Instance; the private constructor leaves Instance as the
        /// only way to get one.
        /// </summary>
        private static SettingsService instance;
        public static SettingsService Instance => instance ?? (instance = new SettingsService());

        private SettingsService()
        { }

        public string LoginRefreshToken
        {
            get
            {
                // An absent key and a stored null both give null; any other stored object comes
                // back through ToString.
                return App.Current.Properties.ContainsKey("LoginRefreshToken") ? App.Current.Properties["LoginRefreshToken"]?.ToString() : null;
            }
            set { App.Current.Properties["LoginRefreshToken"] = value; }
        }

        public string LanguageIsoCode
        {
            get
            {
                return App.Current.Properties.ContainsKey("LanguageIsoCode") ? App.Current.Properties["LanguageIsoCode"]?.ToString() : null;
            }
            set { App.Current.Properties["LanguageIsoCode"] = value; }
        }

        public string PrivacyPolicy
        {
            get { return App.Current.Properties.ContainsKey("PrivacyPolicy") ? App.Current.Properties["PrivacyPolicy"]?.ToString() : null; }
            set { App.Current.Properties["PrivacyPolicy"] = value; }
        }

        public string About
        {
            get { return App.Current.Properties.ContainsKey("About") ? App.Current.Properties["About"]?.ToString() : null; }
            set { App.Current.Properties["About"] = value; }
        }

        public bool TrackingEnabled
        {
            // Defaults to enabled: an absent key short-circuits to true before the cast, so
            // tracking stays on until false has been stored.
            get { return !App.Current.Properties.ContainsKey("TrackingEnabled") || (bool)App.Current.Properties["TrackingEnabled"]; }
            set { App.Current.Properties["TrackingEnabled"] = value; }
        }

        public bool MachineDetailFirstVisit
        {
            // The cast expects a bool under this key; a value of any other type would throw
            // InvalidCastException here.
            get { return !App.Current.Properties.ContainsKey("MachineDetailFirstVisit") || (bool)App.Current.Properties["MachineDetailFirstVisit"]; }
            set
            {
                App.Current.Properties["MachineDetailFirstVisit"] = value;
                // The save is started but not awaited, so the setter returns before the write to
                // storage finishes.
                App.Current.SavePropertiesAsync();
            }
        }

        public bool UnitFirstVisit
        {
            get { return !App.Current.Properties.ContainsKey("UnitFirstVisit") || (bool)App.Current.Properties["UnitFirstVisit"]; }
            set
            {
                App.Current.Properties["UnitFirstVisit"] = value;
                // Each first-visit flag is read as true until a page sets it false, and this call
                // writes that change out without waiting for sleep or shutdown.
                App.Current.SavePropertiesAsync();
            }
        }

        public bool UnitOverviewFirstVisit
        {
            get { return !App.Current.Properties.ContainsKey("UnitOverviewFirstVisit") || (bool)App.Current.Properties["UnitOverviewFirstVisit"]; }
            set
            {
                App.Current.Properties["UnitOverviewFirstVisit"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        public bool MachineGroupFirstVisit
        {
            get { return !App.Current.Properties.ContainsKey("MachineGroupFirstVisit") || (bool)App.Current.Properties["MachineGroupFirstVisit"]; }
            set
            {
                App.Current.Properties["MachineGroupFirstVisit"] = value;
                App.Current.SavePropertiesAsync();
            }
        }

        public string DeviceTokenSettings
		{
			// Read back the same way as the other string settings: null when the key is missing or
			// holds null.
			get { return App.Current.Properties.ContainsKey("DeviceTokenSettings") ? App.Current.Properties["DeviceTokenSettings"]?.ToString() : null; }
			set { App.Current.Properties["DeviceTokenSettings"] = value; }
		}

        public string Username
        {
            get { return App.Current.Properties.ContainsKey("Username") ? App.Current.Properties["Username"]?.ToString() : null; }
            set { App.Current.Properties["Username"] = value; }
        }
    }
}
