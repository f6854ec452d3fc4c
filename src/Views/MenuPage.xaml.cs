/*
 * Builds the side menu, which has a localized list of entries that open pages, a profile area
 * bound to a UserViewModel, a logout tap and a version label. Tapping the language entry shows a
 * language dialog. If the language changed, the entry reloads the main page and posts the new
 * language to the API. Every other entry pushes its page type. Tapping the profile image takes or
 * picks a photo, copies its bytes for display, rewinds the stream and then posts it. When the page
 * is restored, LoadState runs the same show-then-send steps for a photo still pending in the
 * picker.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;
using ObraVan.Services;
using ObraVan.Common;
using ObraVan.ViewModels;
using AFXControls.Controls;
using AFXControls.DependencyInterfaces;
using System.IO;

namespace ObraVan.Views
{
    public partial class MenuPage : ContentPage, IResumable
    {
        /// <summary>
        /// The menu entries in display order, each a localized title, an icon file and the page
        /// type that a tap opens.
        /// </summary>
        List<MenuItem> menuItems = new List<MenuItem>();
        UserViewModel userVM;

        public MenuPage()
        {
            InitializeComponent();

            menuItems.Add(new MenuItem(LocalizationService.Instance.GetLocalizedString("home_lang"), "sidebar_2_language.png", typeof(LanguagePage)));
            menuItems.Add(new MenuItem(LocalizationService.Instance.GetLocalizedString("home_statusKey"), "sidebar_3_explanation.png", typeof(LegendPage)));
            menuItems.Add(new MenuItem(LocalizationService.Instance.GetLocalizedString("home_about"), "sidebar_4_imprint.png", typeof(ImprintPage)));
            menuItems.Add(new MenuItem(LocalizationService.Instance.GetLocalizedString("home_privacy"), "sidebar_5_security.png", typeof(PrivacyPage)));
            menuItems.Add(new MenuItem(LocalizationService.Instance.GetLocalizedString("home_push"), "notification.png", typeof(PushSettingsPage)));

            menuList.OnItemTapped += MenuList_OnItemTapped;

            menuList.ItemsSource = menuItems;

            userVM = new UserViewModel();
            profileGrid.BindingContext = userVM;
            // Load runs after the binding context is set, so the profile grid is already bound
            // when the view model fills in.
            userVM.Load();

            TapGestureRecognizer logoutTapGR = new TapGestureRecognizer();
            logoutTapGR.Command = new Command(userVM.LogoutAction);
            logoutIcon.GestureRecognizers.Add(logoutTapGR);

            lblVersion.Text = DependencyService.Get<IApplicationService>().GetVersionAndBuild();
        }

        async void MenuList_OnItemTapped(View view, Object itemContext) {
            var tappedItem = itemContext as MenuItem;

            if(tappedItem != null) {
                // The menu is closed before either branch, so it is shut whether a page is pushed
                // or the language dialog opens.
                NavigationService.Instance.MenuOpen = false;

                if(tappedItem.PageType == typeof(LanguagePage)) {
                    // Change application language
                    bool changed = await LocalizationService.Instance.ShowSwitchLanguageDialog();
                    if (changed)
                    {
                        App.Current.ShowMainPage();

                        // The user's email is null when there is no user data. The language id is
                        // read after the switch, so it is the new one.
                        await ApiService.Instance.PostUserLanguage(await LocalizationService.Instance.GetCurrentLangId(), DataService.Instance.UserData?.Email);
                    }
                } else {
                    NavigationService.Instance.Push(tappedItem.PageType);
                }
            }
        }

        async void ProfileImage_Tapped(object sender, EventArgs e) {
           
            string takePhoto = LocalizationService.Instance.GetLocalizedString("signUp_takePhoto");
            string galleryPick = LocalizationService.Instance.GetLocalizedString("signUp_pickGallery");

            string action = await DisplayActionSheet(LocalizationService.Instance.GetLocalizedString("signUp_chooseAction"), LocalizationService.Instance.GetLocalizedString("signUp_cancel"), null, takePhoto, galleryPick);


            // The picker opens only 300 ms after the action sheet returns. Cancel, or any other
            // choice, leaves the stream null.
            await Task.Delay(300);
            Stream imageStream = null;

            try {
                if(action == takePhoto) {
                    imageStream = await DependencyService.Get<IPicturePicker>().TakeImageAsStreamAsync("MainPage");
                } else if (action == galleryPick) {
                    imageStream = await DependencyService.Get<IPicturePicker>().PickImageAsStreamAsync("MainPage");
                }

                await SetProfileImageFromStream(imageStream);
               
            } catch(Exception ex) {

                // The exception message is tried as a localization key. If the lookup returns null
                // or empty, the raw message is shown.
                string customMessage = LocalizationService.Instance.GetLocalizedString(ex.Message);
                if(string.IsNullOrEmpty(customMessage)) {
                    customMessage = ex.Message;
                }
                await App.Current.MainPage.DisplayAlert(LocalizationService.Instance.GetLocalizedString("alert_error"), customMessage,LocalizationService.Instance.GetLocalizedString("alert_okay"));
            }

            // The send runs outside the try, so a failure while posting is not caught by the alert
            // handler above.
            if(imageStream != null) {
                await SendNewProfileImage(imageStream);
            }
        }

        async Task SetProfileImageFromStream(Stream stream) {
            // Nothing is shown unless this page's parent is the app's current main page.
            if(stream != null && this.Parent == App.Current.MainPage) {
                // The image first falls back to the file at the view model's ImageUrl until the
                // new bytes are read.
                SetProfileImage(null);

                byte[] data = new byte[512];
                List<byte> img = new List<byte>();

                int read;
                // Copies the stream in chunks of up to 512 bytes. A 1300-byte image reads 512, 512
                // and 276, then 0 ends the loop with 1300 bytes collected.
                while((read = await stream.ReadAsync(data, 0, 512)) != 0) {
                    for(int i = 0; i < read; i++) {
                        img.Add(data[i]);
                    }
                }

                byte[] imgArray = img.ToArray();
                SetProfileImage(imgArray);
                // Rewinds the stream so that SendNewProfileImage posts the image from its first
                // byte.
                stream.Position = 0;
            }
        }

        async Task SendNewProfileImage(Stream stream) {
            if(stream != null && this.Parent == App.Current.MainPage) {
                // Disposes the stream when this block ends, also when the post throws. A stream
                // that is not sent is left open, as the restored menu sends the same one.
                using var picked = stream;
                await ApiService.Instance.PostUserProfileImage(await LocalizationService.Instance.GetCurrentLangId(),DataService.Instance.UserData?.Email, stream);
                stream.Dispose();
            }  
        }

        public void SetProfileImage(byte[] image) {
            if(image != null) {
                // Every read of the source gets a new stream over the same bytes.
                profileImage.Source = ImageSource.FromStream(() => { return new MemoryStream(image); });
            }else {
                // A null image shows the view model's ImageUrl as a file source.
                profileImage.Source = ImageSource.FromFile(userVM.ImageUrl);
            }
        }

        public string SaveState() {
            // The returned state is a fixed string. LoadState does not read its argument.
            return "Nothing";
        }

        public async void LoadState(string state) {
            var picturePicker = DependencyService.Get<IPicturePicker>();
            // A completion source is present only while the picker has a result that has not been
            // handled. The restored page waits for that result, displays it and sends it.
            if(picturePicker.ImageTaskCompletionSource != null) {
                var stream = await picturePicker.ImageTaskCompletionSource.Task;
                await SetProfileImageFromStream(stream);
                await SendNewProfileImage(stream);
            }
        }
    }
}
