using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ObraVan.Example;
using ObraVan.Services;
using ObraVan.Views;
using Xamarin.Forms;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// The app started on the example's headless phone, seen and used through its screen.
    /// </summary>
    public class ExampleTests : AppTest
    {
        [Fact]
        public void StartShowsSplashThenLoginPageWhoseEntryTakesTyping()
        {
            var pages = new List<Type>();
            // StartApp's own steps, with a watch on MainPage first: without a stored token the
            // splash screen gives way to the login page within the same start.
            HeadlessPlatform.Run(() =>
            {
                var app = new App();
                app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) pages.Add(app.MainPage.GetType()); };
                app.SendStart();
            });

            UntilPage<LoginPage>();
            Assert.Equal(new[] { typeof(SplashScreen), typeof(LoginPage) }, pages);
            string login = OnMain(a => LocalizationService.Instance.GetLocalizedString("login_login"));
            Until(() => Shows("button: " + login), "the login button");
            var entries = Regex.Matches(Render(), @"\[(\d+)\] entry").Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(2, entries.Count);

            Act(entries[0] + " demo");

            Assert.Equal("demo", OnMain(a => a.MainPage.FindByName<Entry>("usernameEntry").Text));
            Assert.Contains("entry: demo", Render());
        }
    }
}
