using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ObraVan.Common;
using ObraVan.Services;

namespace ObraVan.Views
{
    /// <summary>
    /// First page of a start: logs in silently with the stored refresh token and shows either the
    /// main page or the login page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashScreen : ContentPage
    {
        string state;
        bool started;

        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The state saved by RootPage is handed to the side menu once the main page is shown.
        /// </summary>
        public SplashScreen(string state) : this()
        {
            this.state = state;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The start runs once, even if the page appears again behind an alert.
            if (started) return;
            started = true;

            bool hadToken = SettingsService.Instance.LoginRefreshToken != null;
            var login = await AuthService.Instance.RefreshLogin();
            if (login == null)
            {
                // A stored token that could not be refreshed because the backend is unreachable;
                // asked afresh, as the singletons may outlive an earlier start.
                if (hadToken && await ApiService.Instance.GetLanguages() == null)
                {
                    await DisplayAlert(LocalizationService.Instance.GetLocalizedString("error_appstart_offline_title"), LocalizationService.Instance.GetLocalizedString("error_appstart_offline_text"), LocalizationService.Instance.GetLocalizedString("error_appstart_offline_ok"));
                }
                App.Current.MainPage = new LoginPage();
                return;
            }

            await ShowMainPageAfterLogin();

            if (state != null)
            {
                ((App.Current.MainPage as RootPage)?.Master as IResumable)?.LoadState(state);
            }
        }

        /// <summary>
        /// Post-login sequence shared with LoginPage: saves the properties, loads the user, applies
        /// the user's language, registers push and shows the main page.
        /// </summary>
        public static async Task ShowMainPageAfterLogin()
        {
            // RefreshLogin rotates the refresh token in memory only.
            await App.Current.SavePropertiesAsync();
            var user = await DataService.Instance.UpdateUserData();
            // The language must be final before ShowMainPage builds the menu.
            await LocalizationService.Instance.SetLanguageFromLanguageId(user?.LanguageId);
            DependencyService.Get<IPushService>()?.RegisterPush();
            App.Current.ShowMainPage();
        }
    }
}
