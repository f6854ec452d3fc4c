/*
 * Prefills the last saved username, runs the AuthService login on tap, shows a localized error
 * alert on failure, and on success stores the username and hands over to the main page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ObraVan.Services;

namespace ObraVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// Guards both the login and sign-up taps while a login runs.
        /// </summary>
        bool busy;

        public LoginPage()
        {
            InitializeComponent();

            usernameEntry.Text = SettingsService.Instance.Username;
        }

        /// <summary>
        /// Taps while a login runs are ignored; after a success the page stays busy until the
        /// main page replaces it.
        /// </summary>
        async void Login_Clicked(object sender, EventArgs e)
        {
            if (busy) return;
            SetBusy(true);

            string username = usernameEntry.Text;
            var result = await AuthService.Instance.Login(username, passwordEntry.Text);
            // A null Item1 marks a failed login.
            if (result.Item1 == null)
            {
                // Cleared before the alert so the form can be used again once it closes.
                SetBusy(false);
                // Item2 is already localized.
                await DisplayAlert(LocalizationService.Instance.GetLocalizedString("alert_error"), result.Item2, LocalizationService.Instance.GetLocalizedString("alert_okay"));
                return;
            }

            // Saved only after a success, so the next LoginPage prefills a working name.
            SettingsService.Instance.Username = username;
            await SplashScreen.ShowMainPageAfterLogin();
        }

        void SignUp_Tapped(object sender, EventArgs e)
        {
            if (busy) return;
            App.Current.MainPage = new SignUpPage();
        }

        void SetBusy(bool value)
        {
            busy = value;
            busyIndicator.IsVisible = value;
            busyIndicator.IsRunning = value;
        }
    }
}
