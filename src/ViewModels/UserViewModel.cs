/*
 * Shows the signed-in user's email and picture and handles logout. Load asks DataService for fresh
 * user data and copies the email and image, using a default image file name when the image is
 * empty. LogoutAction signs out, puts a new login page in place and closes the menu.
 */
using System;
using System.Threading.Tasks;
using ObraVan.Model;
using ObraVan.Services;
using ObraVan.Views;
using Xamarin.Forms;

namespace ObraVan.ViewModels
{
    public class UserViewModel : ViewModelBase
    {
        string email;
        public string Email
        {
            get { return email; }
            set
            {
                SetProperty(ref email, value);
            }
        }

        string imageUrl;
        public string ImageUrl
        {
            get { return imageUrl; }
            set
            {
                SetProperty(ref imageUrl, value);
            }
        }


        /// <summary>
        /// Keeps the last Load result. A null result overwrites it but leaves Email and ImageUrl as
        /// they were.
        /// </summary>
        User currentUser;
        public async Task Load()
        {
            currentUser = await DataService.Instance.UpdateUserData();
            if (currentUser != null)
            {
                Email = currentUser.Email;
                ImageUrl = string.IsNullOrEmpty(currentUser.Image) ? "user_default.png" : currentUser.Image;
            }
        }

        /// <summary>
        /// Signs out first, then replaces the main page, then sets MenuOpen to false.
        /// </summary>
        public void LogoutAction()
        {
            AuthService.Instance.Logout();
            App.Current.MainPage = new LoginPage();
            NavigationService.Instance.MenuOpen = false;
        }


    }

}
