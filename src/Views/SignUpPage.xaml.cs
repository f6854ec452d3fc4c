using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AFXControls.DependencyInterfaces;
using ObraVan.Common;
using ObraVan.Services;
using ObraVan.ViewModels;

namespace ObraVan.Views
{
    /// <summary>
    /// Sign-up form; the view model validates and posts it and reports errors through the public
    /// Set methods.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPage : ContentPage, IResumable, ITrackedScreen
    {
        SignUpViewModel vm;

        public SignUpPage()
        {
            InitializeComponent();
            BindingContext = vm = new SignUpViewModel(this);
            ShowLanguage();
        }

        /// <summary>
        /// Shows the language the sign-up sends (GetSignUpJson), once the languages are loaded.
        /// </summary>
        async void ShowLanguage()
        {
            int langId = await LocalizationService.Instance.GetCurrentLangId();
            languageLabel.Text = LocalizationService.Instance.Languages?.FirstOrDefault(l => l.Id == langId)?.Name ?? LocalizationService.Instance.CurrentUICulture.NativeName;
        }

        public string ScreenName => TrackingService.ScreenRegister;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            TrackingService.Instance.LogScreen(this);
        }

        async void ProfileImage_Tapped(object sender, EventArgs e)
        {
            string takePhoto = LocalizationService.Instance.GetLocalizedString("signUp_takePhoto");
            string galleryPick = LocalizationService.Instance.GetLocalizedString("signUp_pickGallery");

            string action = await DisplayActionSheet(LocalizationService.Instance.GetLocalizedString("signUp_chooseAction"), LocalizationService.Instance.GetLocalizedString("signUp_cancel"), null, takePhoto, galleryPick);

            // Same pause as MenuPage before the camera or gallery is opened.
            await Task.Delay(300);

            if (action == takePhoto)
            {
                vm.OpenCameraPicker();
            }
            else if (action == galleryPick)
            {
                vm.OpenGalleryPicker();
            }
        }

        void AddUnit_Clicked(object sender, EventArgs e)
        {
            // Blank codes are not added.
            if (string.IsNullOrWhiteSpace(unitCodeEntry.Text)) return;
            vm.AddUnit(unitCodeEntry.Text.Trim());
            unitCodeEntry.Text = string.Empty;
        }

        void RemoveUnit_Tapped(object sender, EventArgs e)
        {
            vm.RemoveUnit((sender as BindableObject)?.BindingContext as string);
        }

        void SignUp_Clicked(object sender, EventArgs e)
        {
            // SignUpPending has no change notification, so it is checked here on every tap.
            if (!vm.SignUpPending)
            {
                vm.SignUp();
            }
        }

        /// <summary>
        /// After a language switch a new page replaces this one, so all texts are read again; the
        /// form is carried over.
        /// </summary>
        async void ChangeLanguage_Tapped(object sender, EventArgs e)
        {
            if (await LocalizationService.Instance.ShowSwitchLanguageDialog())
            {
                var page = new SignUpPage();
                page.LoadState(SaveState());
                App.Current.MainPage = page;
            }
        }

        void Cancel_Tapped(object sender, EventArgs e)
        {
            App.Current.MainPage = new LoginPage();
        }

        public void SetProfileImage(byte[] image)
        {
            if (image != null)
            {
                profileImage.Source = ImageSource.FromStream(() => new MemoryStream(image));
            }
            else
            {
                profileImage.Source = ImageSource.FromFile("user_default.png");
            }
        }

        public void SetErrorText(bool visible, string text)
        {
            errorLabel.Text = text;
            errorLabel.IsVisible = visible;
        }

        public void SetEmailError(bool hasError)
        {
            MarkError(emailEntry, hasError);
        }

        public void SetPhoneError(bool hasError)
        {
            MarkError(phoneEntry, hasError);
        }

        public void SetUsernameError(bool hasError)
        {
            MarkError(usernameEntry, hasError);
        }

        public void SetPasswordError(bool hasError)
        {
            MarkError(passwordEntry, hasError);
            MarkError(passwordConfirmEntry, hasError);
        }

        static void MarkError(Entry entry, bool hasError)
        {
            entry.TextColor = hasError ? Color.Red : Color.Default;
            entry.PlaceholderColor = hasError ? Color.Red : Color.Default;
        }

        public string SaveState()
        {
            return JsonConvert.SerializeObject(vm);
        }

        /// <summary>
        /// Populates the existing view model, which keeps its page; a picture still pending from
        /// before the app slept is shown once it arrives.
        /// </summary>
        public async void LoadState(string state)
        {
            JsonConvert.PopulateObject(state, vm);
            SetProfileImage(vm.ImageData);

            var picturePicker = DependencyService.Get<IPicturePicker>();
            if (picturePicker?.ImageTaskCompletionSource != null)
            {
                var stream = await picturePicker.ImageTaskCompletionSource.Task;
                await vm.SetProfileImageFromStream(stream);
            }
        }
    }
}
