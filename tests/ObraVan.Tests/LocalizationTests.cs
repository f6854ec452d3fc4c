/*
 * Checks how the localization service chooses its string class: from the stored language code,
 * from an explicitly set culture, and from the current culture, with English for a language that
 * has no class of its own. Each test runs on the headless platform thread after creating a new
 * App, and the last test walks every AppLanguage value and compares each key its class declares
 * with what the service returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ObraVan.Example;
using ObraVan.Services;
using ObraVan.Strings;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// The string class is picked by the culture's two-letter name, English for any other.
    /// </summary>
    public class LocalizationTests : AppTest
    {
        [Fact]
        public void StoredCodeAndSetCulturePickTheirLanguage()
        {
            HeadlessPlatform.Run(() =>
            {
                new App();
                // Setting the stored code to de is enough for the singleton's culture and strings
                // to follow.
                SettingsService.Instance.LanguageIsoCode = "de";
                var loc = LocalizationService.Instance;
                Assert.Equal("de", loc.CurrentUICulture.TwoLetterISOLanguageName);
                Assert.Equal(Lang_de.login_login, loc.GetLocalizedString("login_login"));

                loc.SetCurrentCulture(AppLanguage.tr);
                Assert.Equal(Lang_tr.login_login, loc.GetLocalizedString("login_login"));
                // Guards the two checks above, which could not tell the languages apart if both
                // texts were equal.
                Assert.NotEqual(Lang_de.login_login, Lang_tr.login_login);
            });
        }

        [Fact]
        public void LanguageWithoutStringsFallsBackToEnglish()
        {
            HeadlessPlatform.Run(() =>
            {
                new App();
                var culture = CultureInfo.CurrentCulture;
                // French has no string class, so lookups must fall back to English; the finally
                // block restores the old culture for the tests that follow.
                CultureInfo.CurrentCulture = new CultureInfo("fr");
                try
                {
                    var loc = LocalizationService.Instance;
                    Assert.Equal("fr", loc.CurrentUICulture.TwoLetterISOLanguageName);
                    Assert.Equal(Lang_en.login_login, loc.GetLocalizedString("login_login"));
                }
                finally
                {
                    CultureInfo.CurrentCulture = culture;
                }
            });
        }

        [Fact]
        public void EveryDeclaredKeyHasTextInEachLanguage()
        {
            // Gaps are gathered on the platform thread and asserted afterwards, so one failure
            // lists every missing key at once.
            var missing = HeadlessPlatform.Run(() =>
            {
                new App();
                var loc = LocalizationService.Instance;
                var gaps = new List<string>();
                foreach (AppLanguage lang in Enum.GetValues(typeof(AppLanguage)))
                {
                    loc.SetCurrentCulture(lang);
                    // The class is found by name, so each enum value needs a Lang_ class with the
                    // same suffix, and the count check below catches a class that has lost most of
                    // its keys.
                    var strings = typeof(App).Assembly.GetType("ObraVan.Strings.Lang_" + lang);
                    Assert.NotNull(strings);
                    var keys = strings.GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                        .Where(p => p.PropertyType == typeof(string)).ToList();
                    Assert.True(keys.Count > 100, $"Lang_{lang} declares {keys.Count} keys");
                    // A key counts as a gap when the service's text differs from the class's own
                    // value or is the not-found text.
                    foreach (var key in keys)
                        if (loc.GetLocalizedString(key.Name) != (string)key.GetValue(null) || loc.GetLocalizedString(key.Name) == "string not found")
                            gaps.Add($"{lang}: {key.Name}");
                    // alert_signUp_success_text is checked on its own, even when its class does
                    // not declare it as a property.
                    if (loc.GetLocalizedString("alert_signUp_success_text") == "string not found")
                        gaps.Add($"{lang}: alert_signUp_success_text");
                }
                return gaps;
            });
            Assert.Empty(missing);
        }
    }
}
