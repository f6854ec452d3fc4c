/*
 * Holds the sign-up form and drives its page. Picking or taking a photo reads the image stream
 * into bytes for the page. Units are kept in an observable list. SignUp validates every field
 * before sending the request through ApiService and maps the status code to a message. Validation
 * returns a result and also sets the page's error markers and shared error text, so the order of
 * the checks decides which message stays. All feedback goes to the page passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Newtonsoft.Json;
using ObraVan.Services;
using AFXControls.DependencyInterfaces;
using System.IO;
using ObraVan.Common;
using ObraVan.Model;
using System.Linq;
using ObraVan.Views;

namespace ObraVan.ViewModels
{
    public class SignUpViewModel : ViewModelBase
    {
        #region Init
        /// <summary>
        /// Keeps the page out of any JSON serialization of this view model.
        /// </summary>
        [JsonIgnore]
        public SignUpPage Page { get; set; }

        public SignUpViewModel(SignUpPage page)
        {
            Page = page;
        }
        #endregion


        /// <summary>
        /// Local part of word and listed special characters, dot-separated; domain is either labels
        /// ending in a TLD of two or more letters or a dotted four-part number.
        /// </summary>
        Regex mailRegex = new Regex(@"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$");

        #region commands
        /// <summary>
        /// Any error in picking or reading is shown as an alert. The exception message is tried
        /// first as a localization key and used as raw text when that lookup gives null or empty.
        /// </summary>
        public async void OpenGalleryPicker()
        {
            try
            {
                var imgStream = await DependencyService.Get<IPicturePicker>().PickImageAsStreamAsync(typeof(SignUpPage).Name);
                await SetProfileImageFromStream(imgStream);
            }
            catch (Exception e)
            {
                string msg = LocalizationService.Instance.GetLocalizedString(e.Message);
                if (string.IsNullOrEmpty(msg))
                {
                    msg = e.Message;
                }
                await App.Current.MainPage.DisplayAlert(LocalizationService.Instance.GetLocalizedString("alert_error"), msg, LocalizationService.Instance.GetLocalizedString("alert_okay"));
            }
        }

        /// <summary>
        /// Same flow as OpenGalleryPicker, with the camera as the source.
        /// </summary>
        public async void OpenCameraPicker()
        {
            try
            {
                var imgStream = await DependencyService.Get<IPicturePicker>().TakeImageAsStreamAsync(typeof(SignUpPage).Name);
                await SetProfileImageFromStream(imgStream);
            }
            catch (Exception e)
            {
                string msg = LocalizationService.Instance.GetLocalizedString(e.Message);
                if (string.IsNullOrEmpty(msg))
                {
                    msg = e.Message;
                }
                await App.Current.MainPage.DisplayAlert(LocalizationService.Instance.GetLocalizedString("alert_error"), msg, LocalizationService.Instance.GetLocalizedString("alert_okay"));
            }
        }

        public async Task SetProfileImageFromStream(Stream stream)
        {
            // Acts only when a stream arrived and the sign-up page is still the main page.
            if (stream != null && App.Current.MainPage == Page)
            {
                // Disposes the stream when this block ends, also when a read throws. An ignored
                // stream is left open, as the restored sign-up page reads the same one.
                using var picked = stream;
                // Clears the shown image before reading, so a read that throws leaves no image on
                // the page and ImageData unchanged.
                Page.SetProfileImage(null);
                // Reads in 512-byte chunks, taking only the bytes each read returned; a 1300-byte
                // image might come as 512, 512 and 276, then a 0 that ends the loop.
                byte[] readingArray = new byte[512];
                List<byte> img = new List<byte>();

                int bytesRead;
                while ((bytesRead = await stream.ReadAsync(readingArray, 0, 512)) != 0) // Returns 0 on eof
                {
                    img.AddRange(readingArray.Take(bytesRead));
                }

                // The stream is disposed here after a full read, and by the using above in the
                // other cases.
                stream.Dispose();

                // The only place ImageData is set. Its setter raises no notification, so the page
                // is handed the bytes directly.
                ImageData = img.ToArray();
                Page.SetProfileImage(ImageData);
            }
        }

        /// <summary>
        /// Units is observable, so the bound list follows each change; Add accepts duplicates, and
        /// Remove drops only the first equal string and does nothing if there is none.
        /// </summary>
        public void AddUnit(string unit)
        {
            Units.Add(unit);
        }
        public void RemoveUnit(string unit)
        {
            Units.Remove(unit);
        }

        /// <summary>
        /// SignUpPending stays true through validation, the request and any success alert, and is
        /// reset at the end whether validation failed or some status came back.
        /// </summary>
        public async void SignUp()
        {
            SignUpPending = true;
            if (ValidateFields())
            {

                // ApiService receives this view model itself, and the returned status code picks
                // the outcome below.
                int statusCode = await ApiService.Instance.SignUp(this);

                switch (statusCode)
                {
                    case 200:
                        var title = LocalizationService.Instance.GetLocalizedString("alert_signUp_success_title");
                        var message = LocalizationService.Instance.GetLocalizedString("alert_signUp_success_text");
                        var okayButton = LocalizationService.Instance.GetLocalizedString("alert_signUp_success_ok");

                        await App.Current.MainPage.DisplayAlert(title, message, okayButton);
                        // The main page is replaced by a new login page only after the success
                        // alert is dismissed.
                        App.Current.MainPage = new LoginPage();
                        break;
                    case 400:
                        Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_formInvalid"));
                        break;
                    case 406:
                        Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_emailUnavailable"));
                        break;
                    case 409:
                        Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_usernameUnavailable"));
                        break;
                    case 417:
                        Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_invalidUnitCodes"));
                        break;
                    // Any other code, such as 500, shows the generic request failure text.
                    default:
                        Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_request_fail"));
                        break;
                }
            }

            SignUpPending = false;
        }


        /// <summary>
        /// Runs every check without stopping at the first failure, so all field markers are
        /// refreshed. Units, username and passwords all write the shared error text in that order,
        /// so a later failure overwrites an earlier one. Only the unit check clears it: with units
        /// present and a 4-character password, the text ends as the password-invalid message.
        /// </summary>
        bool ValidateFields()
        {
            bool checkFail = false;

            if (!IsEmailValid())
            {
                checkFail = true;
                Page.SetEmailError(true);
            }
            else
            {
                Page.SetEmailError(false);
            }

            if (!IsPhoneNumberValid())
            {
                checkFail = true;
                Page.SetPhoneError(true);
            }
            else
            {
                Page.SetPhoneError(false);
            }

            if (!IsUnitCollectionValid())
            {
                checkFail = true;
                Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_addUnit"));
            }
            else
            {
                Page.SetErrorText(false, string.Empty);
            }

            // ValidateUsername sets its own marker, unlike the other checks here.
            if (!ValidateUsername())
            {
                checkFail = true;
            }

            if (!ValidatePasswords())
            {
                checkFail = true;
                Page.SetPasswordError(true);
            }
            else
            {
                Page.SetPasswordError(false);
            }

            return !checkFail;
        }

        /// <summary>
        /// Serializes a separate SignUpRequest, not this object, so Page and ImageData are not part
        /// of the body. A language id of -1 is sent as 1.
        /// </summary>
        public async Task<string> GetSignUpJson()
        {
            var langId = await LocalizationService.Instance.GetCurrentLangId();
            if (langId == -1) langId = 1;
            return JsonConvert.SerializeObject(new SignUpRequest()
            {
                Username = Username,
                Password = Password,
                ConfirmPassword = PasswordConfirm,
                Email = Email,
                PhoneNumber = Phone,
                UnitCodes = Units.ToArray(),
                LanguageId = langId,
            });
        }
        #endregion

        #region validierungsFunktionen

        public bool IsEmailValid()
        {
            // Email starts as an empty string, which the pattern rejects.
            return mailRegex.Match(Email).Success;
        }

        public bool IsPhoneNumberValid()
        {
            // Accepts any value, so ValidateFields always clears the phone marker.
            return true;
        }

        public bool ValidatePasswords()
        {
            // An empty password fails without setting any text, so the marker alone signals it.
            if (string.IsNullOrEmpty(Password)) return false;
            // Length must be 6 to 100 inclusive: 5 characters fail, 6 pass. The confirmation is
            // compared only after the length passes.
            if (Password.Length < 6 || Password.Length > 100)
            {
                Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_passwordInvalid"));
                return false;
            }


            // String inequality is ordinal and case-sensitive, so "Secret1" and "secret1" do not
            // match.
            if (Password != PasswordConfirm)
            {
                Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_passwordNotMatching"));
                return false;
            }
            return true;
        }

        public bool ValidateUsername()
        {
            bool result = true;

            // Emptiness fails on its own, because the pattern below uses * and so accepts an empty
            // string.
            if (string.IsNullOrEmpty(Username))
            {
                result = false;
            }
            // Only ASCII letters and digits pass; "user_1" fails and sets the invalid-username
            // text.
            if (!Regex.IsMatch(Username, "^[a-zA-Z0-9]*$"))
            {
                Page.SetErrorText(true, LocalizationService.Instance.GetLocalizedString("error_signUp_usernameInvalid"));
                result = false;
            }

            if (!result)
            {
                Page.SetUsernameError(true);
            }
            else
            {
                Page.SetUsernameError(false);
            }

            return result;

        }

        public bool IsUnitCollectionValid()
        {
            // Only the count is checked, not the unit strings themselves.
            return Units != null && Units.Count > 0;
        }
        #endregion

        #region properties


        /// <summary>
        /// The form fields start as empty strings, so validation and serialization see no nulls
        /// unless a binding sets one.
        /// </summary>
        string username = "";
        public string Username
        {
            get { return username; }
            set
            {
                username = value;
                RaisePropertyChanged(nameof(Username));
            }
        }

        string password = "";
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                RaisePropertyChanged(nameof(Password));
            }
        }

        string passwordConfirm = "";
        public string PasswordConfirm
        {
            get { return passwordConfirm; }
            set
            {
                passwordConfirm = value;
                RaisePropertyChanged(nameof(PasswordConfirm));
            }
        }

        string email = "";
        public string Email
        {
            get { return email; }
            set
            {
                email = value;
                RaisePropertyChanged(nameof(Email));
            }
        }

        string phone = "";
        public string Phone
        {
            get { return phone; }
            set
            {
                phone = value;
                RaisePropertyChanged(nameof(Phone));
            }
        }


        /// <summary>
        /// Starts empty; replacing the whole collection raises a change notification for Units.
        /// </summary>
        ObservableCollection<string> units = new ObservableCollection<string>();
        public ObservableCollection<string> Units
        {
            get { return units; }
            set
            {
                units = value;
                RaisePropertyChanged(nameof(Units));
            }
        }


        byte[] imageData;
        public byte[] ImageData
        {
            get
            {
                return imageData;
            }

            set
            {
                imageData = value;
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification of its own; SignUp sets it around the
        /// request.
        /// </summary>
        public bool SignUpPending { get; set; }
        #endregion
    }
}
