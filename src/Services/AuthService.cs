/*
 * Keeps one shared login state and talks to the token endpoint, with each request sending a
 * form-encoded body to Constants.TokenUrl. Login sends a password grant, stores the returned Login
 * in LoginData and saves its refresh token in SettingsService. RefreshLogin later trades that
 * stored token for a new Login and token. Logout clears both, empties the DataService cache and
 * unregisters push messages.
 */
using System;
using System.Threading.Tasks;
using ObraVan.Common;
using ObraVan.Model;
using System.Net.Http;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace ObraVan.Services
{
    /// <summary>
    /// Handles authentification
    /// </summary>
    public class AuthService
    {
        private static AuthService instance;
        public static AuthService Instance
        {
            get
            {
                // The instance is created on first access and then reused, so every caller shares
                // the same LoginData.
                return instance ?? (instance = new AuthService());
            }
        }
        /// <summary>
        /// Private, so Instance is the only way to obtain the service.
        /// </summary>
        AuthService()
        { }

        /// <summary>
        /// Set by a successful Login or RefreshLogin and set to null by Logout.
        /// </summary>
        public Login LoginData { get; set; }

        /// <summary>
        /// Performs login for <paramref name="username"/> and <paramref name="password"/>.
        /// </summary>
        /// <returns>The login.</returns>
        /// <param name="username">Username.</param>
        /// <param name="password">Password.</param>
        public async Task<Tuple<Login, string>> Login(string username, string password){

            using HttpClient hc = new HttpClient();
            var url = Constants.TokenUrl;

            // Sends the two-letter code of the current UI culture, for example "de", so the server
            // can localize its response.
            hc.DefaultRequestHeaders.Add("Accept-Language", LocalizationService.Instance.CurrentUICulture.TwoLetterISOLanguageName);

            // Produces a body such as grant_type=password&username=...&password=..., with values
            // escaped by FormUrlEncodedContent.
            FormUrlEncodedContent form = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>("username", username),
                new KeyValuePair<string, string>("password", password)
            });

            try{

                using HttpResponseMessage hrm = await hc.PostAsync(url, form);
                if(hrm.IsSuccessStatusCode){

                    // If the body deserializes to null, no token is stored and the method falls
                    // through to the general request error.
                    LoginData = JsonConvert.DeserializeObject<Login>(await hrm.Content.ReadAsStringAsync());
                    if(LoginData != null){

                        // Save refresh token, so it can be reused for all further requests during this session.
                        SettingsService.Instance.LoginRefreshToken = LoginData.RefreshToken;
                        // Awaited so the saved properties are written before success is reported.
                        await App.Current.SavePropertiesAsync();

                        // An empty error string marks success.
                        return new Tuple<Login, string>(LoginData, "");
                    }

                }else{
                    // Only 400 is treated as wrong credentials; any other failing status, for
                    // example 500, gets the general error below.
                    if(hrm.StatusCode == System.Net.HttpStatusCode.BadRequest){
                        // Bad Request is invalid credentials
                        return new Tuple<Login, string>(null, LocalizationService.Instance.GetLocalizedString("error_login_invalidCredentials"));
                    }
                }
            }catch(Exception){
                // Just a general request error, 
            }

            // Reached after an exception, a non-400 failure status or a null deserialized body;
            // the Login part is always null here.
            return new Tuple<Login, string>(null, LocalizationService.Instance.GetLocalizedString("error_request_fail"));
        }

        /// <summary>
        /// Refreshes the login.
        /// </summary>
        /// <returns>The login.</returns>
        public async Task<Login> RefreshLogin(){

            // Only refresh login if we still have a refresh token at hand
            if (SettingsService.Instance.LoginRefreshToken != null) {

                using HttpClient hc = new HttpClient();
                var url = Constants.TokenUrl;

                // Sends the stored refresh token with grant_type=refresh_token instead of user
                // credentials.
                FormUrlEncodedContent form = new FormUrlEncodedContent(new []
                {
                    new KeyValuePair<string, string>("grant_type", "refresh_token"),
                    new KeyValuePair<string, string>("refresh_token", SettingsService.Instance.LoginRefreshToken)
                });

                try{

                    using HttpResponseMessage hrm = await hc.PostAsync(url, form);

                    if(hrm.IsSuccessStatusCode){
                        // If this deserializes to null, the next line throws and the empty catch
                        // turns that into a null return.
                        LoginData = JsonConvert.DeserializeObject<Login>(await hrm.Content.ReadAsStringAsync());

                        SettingsService.Instance.LoginRefreshToken = LoginData.RefreshToken;
                        return LoginData;
                    }

                }catch{}
            }

            // Returned when no token is stored, the status is not successful or any exception
            // occurs; LoginData then keeps its previous value.
            return null;
        }

        /// <summary>
        /// Performs logout
        /// </summary>
        public void Logout(){

            // Remove login data & settings
            LoginData = null;
            SettingsService.Instance.LoginRefreshToken = null;
            SettingsService.Instance.Username = null;
            // Not awaited, so Logout returns before the properties are written.
            App.Current.SavePropertiesAsync();

            // Reset cached data
            DataService.Instance.ClearCache();

            // Unregister push messages
            DependencyService.Get<IPushService>().UnregisterPush();
        }
    }
}
