using System;
using System.Globalization;
using System.Resources;
using System.Linq;
using ObraVan.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace ObraVan.Services
{
    /// <summary>
    /// This class provides function to localize the app. Intially, all languages that are supported from the app and the backend
    /// will be loaded from the backend. The function GetLocalizedString(key) returns the localized string - 
    /// Respecting the current selected in language.
    /// </summary>
    public class LocalizationService
    {

        static LocalizationService instance;
        public static LocalizationService Instance
        {
            get
            {
                return instance ?? (instance = new LocalizationService());
            }
        }

        /// <summary>
        /// Gets the supported backend languages.
        /// </summary>
        /// <value>The supported backend languages.</value>
        public List<Language> Languages { get; private set; }

        /// <summary>
        /// Gets the current user interface culture.
        /// </summary>
        /// <value>The current user interface culture.</value>
        public CultureInfo CurrentUICulture { get; private set; }

        ResourceManager resm;

        Task<List<Language>> langUpdateTask;

        /// <summary>
        /// Runs on the first access of Instance. It reads the stored language and takes the
        /// languages task, which the methods needing Languages await later.
        /// </summary>
        LocalizationService()
        {
            // Select language depending on the system language at first
            if (SettingsService.Instance.LanguageIsoCode == null)
            {
                CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;
                LoadResources();
            }
            else
            {
                // Otherwise use language, which is chosen in language dialog
                SetLanguageFromIsoCode(SettingsService.Instance.LanguageIsoCode);
            }

            // Udpates languages in background task
            this.langUpdateTask = ApiService.Instance.GetLanguages();
        }

        /// <summary>
        /// Loads the appropriate language resource for the next function call of GetString()
        /// </summary>
        void LoadResources()
        {
            // The class is found by name, e.g. "fr" looks for ObraVan.Strings.Lang_fr. Any
            // language without such a class uses Lang_en.
            Type t = Type.GetType(string.Format("ObraVan.Strings.Lang_{0}", CurrentUICulture.TwoLetterISOLanguageName));
            if (t == null)
                t = Type.GetType("ObraVan.Strings.Lang_en");
            resm = new ResourceManager(t);
        }

        /// <summary>
        /// Sets the new culture via AppLanguage enum.
        /// </summary>
        /// <param name="lang">Lang.</param>
        public void SetCurrentCulture(AppLanguage lang)
        {
            // The enum member name is the culture name, e.g. AppLanguage.en gives the culture
            // "en".
            CurrentUICulture = new CultureInfo(lang.ToString());
            LoadResources();
        }

        /// <summary>
        /// Gets the localized string of the given key
        /// </summary>
        /// <returns>The localized string for <paramref name="key"/>.</returns>
        /// <param name="key">Key.</param>
        public string GetLocalizedString(string key)
        {
            string result = null;
            try
            {
                // An exception and a missing or empty entry both lead to the fixed placeholder
                // below.
                result = resm.GetString(key, CurrentUICulture);
            }
            catch{}

            if (string.IsNullOrEmpty(result))
            {
                // Never returns null or empty, so callers can show the result directly.
                return "string not found";
            }
            else
                return result;
        }


        /// <summary>
        /// Sets the language from iso code. This iso code is given from the backend language dictionary.
        /// </summary>
        /// <param name="isocode">The isocode.</param>
        void SetLanguageFromIsoCode(String isocode)
        {
            // On a failed parse, TryParse sets l to default(AppLanguage), the member with value 0,
            // not to this initializer. A null isocode also fails the parse.
            AppLanguage l = AppLanguage.en;
            // Lowercasing lets "DE" match a lower-case enum member name.
            Enum.TryParse(isocode?.ToLower(), out l);
            SetCurrentCulture(l);
		}

        /// <summary>
        /// Sets the language from <paramref name="languageId"/> object. 
        /// The languages of the backend are cached. <paramref name="languageId"/> is an option to use an already used id.
        /// </summary>
        /// <returns>The language from language identifier.</returns>
        /// <param name="languageId">Language identifier.</param>
        public async Task SetLanguageFromLanguageId(int? languageId)
        {

            // Languages is loaded once and then reused. Awaiting a finished task again yields the
            // same result.
            if (Languages == null)
            {
                // Prepared task may be empty, if SetLanguageFromLanguageId has been called the first time
                Languages = await langUpdateTask;
            }

			if(Languages == null) {
				// If the background task did not delivered any result, directly request the languages
				Languages = await ApiService.Instance.GetLanguages();
			}


            if (Languages != null)
            {
                
                // A null or unknown id matches nothing, so the language stays unchanged and
                // nothing is stored.
                Language l = Languages.FirstOrDefault(w => w.Id == languageId);
                if(l != null)
                {
                    // Get language from selected language object
                    SetLanguageFromIsoCode(l.TwoLetterISOName);
                    SettingsService.Instance.LanguageIsoCode = l.TwoLetterISOName;
                }


            }
            else
            {
                // If no data is delivered from backend, set language to english
                SetLanguageFromIsoCode("en");
            }
        }

        /// <summary>
        /// Gets the current lang identifier.
        /// </summary>
        /// <returns>The current lang identifier.</returns>
        public async Task<int> GetCurrentLangId()
		{
            
            if (Languages == null)
            {
                Languages = await langUpdateTask;
            }

			if(Languages == null){
				Languages = await ApiService.Instance.GetLanguages();
			}

            if (Languages != null)
            {
                // Search for the cached language isocode in the supported languages delivered from backend
                int? id = Languages.Where(w => w.TwoLetterISOName == SettingsService.Instance.LanguageIsoCode).FirstOrDefault()?.Id;
                if (id != null)
                {
                    return id.Value;
                }
                else
                {
                    // Otherwise return english language id
                    return Languages.Where(w => w.TwoLetterISOName == AppLanguage.en.ToString()).First().Id;
                }
            }
            else
                return -1;
        }

        /// <summary>
        /// Shows the switch language dialog. The options that are given are the supported backend languages.
        /// If the new language is selected, the cached data is updated using the new language header in server queries.
        /// The cached user data is also refreshed in the background.
        /// </summary>
        /// <returns><c>true</c>, if language is changed. <c>false</c>, if language is unchanged.</returns>
		public async Task<bool> ShowSwitchLanguageDialog()
		{

            // Read before the switch, so the dialog texts are in the current language.
            string title = GetLocalizedString("langDialog_title");
            string cancel = GetLocalizedString("langDialog_cancel");

            if (Languages == null)
            {
                Languages = await langUpdateTask;
            }

			if(Languages == null){
				Languages = await ApiService.Instance.GetLanguages();
			}

            if (Languages == null)
                return false;

            // Entries are shown by Name and mapped back by Name, so two languages with the same
            // Name resolve to the first.
            string[] languages = Languages.Select(s => s.Name).ToArray();


            var action = await App.Current.MainPage.DisplayActionSheet(title, cancel, null, languages);

            // DisplayActionSheet returns the cancel text when cancel is tapped, and null when the
            // sheet is dismissed.
            if (action != null && action != cancel)
            {
                // Get selected language object
                Language lang = Languages.Where(w => w.Name == action).FirstOrDefault();

                if (lang != null)
                {
                    SettingsService.Instance.LanguageIsoCode = lang.TwoLetterISOName;
                    await App.Current.SavePropertiesAsync();
                    SetLanguageFromIsoCode(lang.TwoLetterISOName);

                    // The cached entries were loaded under the previous language. Clearing them
                    // makes the next Update calls fetch again.
                    DataService.Instance.ClearCache();

                    // The result is not checked, so true is returned even if the refresh fails.
                    await AuthService.Instance.RefreshLogin();

                    return true;
                }
    
            }

            return false;
		}
    }
}
