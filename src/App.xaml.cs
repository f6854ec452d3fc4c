/*
 * Picks the app's first page and saves or restores page state across sleep and start. OnSleep
 * writes the "LastPage" and "LastState" properties, and OnStart calls Resume when a page name is
 * stored, otherwise showing a SplashScreen. ShowMainPage builds the menu-and-detail shell and
 * registers it with NavigationService.
 */
using System;
using Xamarin.Forms;
using AFXControls.DependencyInterfaces;
using ObraVan.Common;
using ObraVan.Services;
using ObraVan.Views;

namespace ObraVan
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

        public void ShowMainPage()
        {
            var detailPage = new NavigationPage(new DataPage());
            var rootPage = new RootPage();
            rootPage.Master = new MenuPage();
            rootPage.Detail = detailPage;

            NavigationService nav = NavigationService.Instance;
            // The navigation service gets the root and detail pages before the shell becomes
            // MainPage.
            nav.Initialize(rootPage, detailPage);

            MainPage = rootPage;
        }

        protected override void OnStart()
        {
            // Handle when your app starts
            if (Properties.ContainsKey("LastPage") && Properties["LastPage"] != null)
                Resume();
            else
                MainPage = new SplashScreen();
        }

        protected override async void OnSleep()
        {
            // Handle when your app sleeps
            IPicturePicker picturePicker = DependencyService.Get<IPicturePicker>(DependencyFetchTarget.GlobalInstance);
            IResumable resumable = MainPage as IResumable;
            // State is kept only when the current page is resumable and the picture picker has an
            // image task pending. Otherwise both keys are cleared, so the next start shows the
            // splash screen.
            if (resumable != null && picturePicker.ImageTaskPending)
            {
                Properties["LastState"] = resumable.SaveState();
                Properties["LastPage"] = MainPage.GetType().Name;
            }
            else
            {
                Properties["LastState"] = null;
                Properties["LastPage"] = null;
            }
            await SavePropertiesAsync();
        }

        protected async void Resume()
        {
            if (Properties.ContainsKey("LastState") && Properties.ContainsKey("LastPage"))
            {
                // This is set before any page is built below, so those pages can already read it
                // through App.Current.
                IsResumed = true;
                string state = Properties["LastState"] as string;
                string page = Properties["LastPage"] as string;
                if (!string.IsNullOrEmpty(state) && !string.IsNullOrEmpty(page))
                {
                    // The name comes from GetType().Name in OnSleep. For "RootPage" the state
                    // string goes to SplashScreen, "SignUpPage" is rebuilt and loads the state,
                    // and any other name starts fresh.
                    switch (page)
                    {
                        case "RootPage":
                            MainPage = new SplashScreen(state);
                            break;
                        case "SignUpPage":
                            MainPage = new SignUpPage();
                            IResumable resumable = MainPage as IResumable;
                            if (resumable != null)
                            {
                                resumable.LoadState(state);
                            }
                            break;
                        default:
                            MainPage = new SplashScreen();
                            break;
                    }
                }                
            }
            else
                MainPage = new SplashScreen();

            // The keys are cleared after use, so a later start without a new sleep does not resume
            // again.
            Properties["LastState"] = null;
            Properties["LastPage"] = null;
            await SavePropertiesAsync();
        }

        public static new App Current
        {
            // Returns null if the running application is not an App.
            get { return Application.Current as App; }
        }

        public bool IsResumed { get; set; }
    }
}
