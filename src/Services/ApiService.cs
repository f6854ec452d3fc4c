/*
 * Wraps the app's HTTP traffic to the backend behind one lazily created instance. The typed read
 * helpers build URLs from `Constants` and pass them to a single generic `Get`, which attaches the
 * stored login token, turns the JSON reply into objects and, on a 401, logs the user out and shows
 * the login page. Each GET that reaches the network also updates two pairs of flags and
 * timestamps, one for network reachability and one for backend success, and raises an event only
 * when a flag flips. The POST methods send multipart forms with a JSON "model" part and, where
 * given, a JPEG "file" part, and return the HTTP status code or -1 when the request throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ObraVan.Common;
using ObraVan.Controls;
using ObraVan.Model;
using ObraVan.ViewModels;
using ObraVan.Views;
using Xamarin.Forms;

namespace ObraVan.Services
{
	public class ApiService
	{

		/// <summary>
		/// Sends every destination through the one proxy URI given to the constructor; `IsBypassed`
		/// returns false, so no host skips it.
		/// </summary>
		public class WebProxy : IWebProxy
		{
			public ICredentials Credentials { get; set; }

			private readonly Uri _proxyUri;

			public WebProxy (Uri proxyUri)
			{
				_proxyUri = proxyUri;
			}

			public Uri GetProxy (Uri destination)
			{
				return _proxyUri;
			}

			public bool IsBypassed (Uri host)
			{
				return false;
			}
		}

		private static ApiService instance;

		/// <summary>
		/// The instance is created on first access, and the private constructor makes this property
		/// the only way to get one.
		/// </summary>
		public static ApiService Instance {
			get { return instance ?? (instance = new ApiService ()); }
		}

		private ApiService ()
		{
		}

		#region HTTP GET

		/// <summary>
		/// Returns default(T), which is null for the list and object types requested here, in every
		/// failure case: no login data when auth is required, no response, status code 0, a
		/// non-success status, or any exception. With noAuth true, both the login check and the
		/// Authorization header are skipped.
		/// </summary>
		public async Task<T> Get<T> (string url, bool noAuth = false)
		{
			return await Task<T>.Run (async () => {
				using var httpClient = new HttpClient ();

				// Checked before the header is built, because `LoginData` is dereferenced there.
				if (AuthService.Instance.LoginData == null && noAuth == false)
					return default (T);

				try {
					if (noAuth == false) {
						httpClient.DefaultRequestHeaders.Add ("Authorization", string.Format ("{0} {1}", AuthService.Instance.LoginData.TokenType, AuthService.Instance.LoginData.AccessToken));
					}
				
					httpClient.Timeout = TimeSpan.FromSeconds (60);
					using var response = await httpClient.GetAsync (url);
					// A null response and a status code of 0 are both treated as the network being
					// unreachable.
					if (response == null || response.StatusCode == 0) {
						SetOffline ();
						return default (T);
					} else
						SetOnline ();
					// Only reaching here with a success status marks the backend as connected, so
					// the network flag and the backend flag can differ.
					if (response.IsSuccessStatusCode) {
						SetBackendConnected ();
						var content = await response.Content.ReadAsStringAsync ();
						return JsonConvert.DeserializeObject<T> (content);
					} else if (response.StatusCode == HttpStatusCode.Unauthorized) {
						TimerUpdateService.Instance.SetUpdateFunction ((i) => { });
						// prevent values update in background
						AuthService.Instance.Logout ();
						// The alert and the page swap run on the main thread because this code
						// runs inside `Task.Run` on a pool thread. The alert text removes the
						// unit-name placeholder in both its literal and escaped forms and then
						// collapses the double space left behind. The method returns without
						// waiting for the alert.
						Device.BeginInvokeOnMainThread (async () => {
							await App.Current.MainPage.DisplayAlert (LocalizationService.Instance.GetLocalizedString ("alert_unauthorized_title"), LocalizationService.Instance.GetLocalizedString ("alert_unauthorized_text").Replace ("%unit_name%", "").Replace ("\\u0025unit_name\\u0025", "").Replace ("  ", " "), LocalizationService.Instance.GetLocalizedString ("alert_okay"));
                    
							App.Current.MainPage = new LoginPage ();
						});
						return default (T);
					}
					// Any other non-success status, for example a 500, counts as a backend failure
					// while the network stays online.
					SetBackendDisconnected ();
				} catch (Exception) {
					// Exceptions, including an HttpClient timeout after the 60 seconds set above,
					// mark the app offline.
					SetOffline ();
				}

				return default(T);
			});
		}

		#endregion

		#region OFFLINE STATUS

		/// <summary>
		/// The bool is true when the app has gone offline (the negation of `LastRequestConnected`),
		/// and the DateTime is the moment of the change.
		/// </summary>
		public event Action<bool, DateTime> OfflineStatusChanged;

		public DateTime LastConnectedWebRequestTime { get; set; }

		public bool LastRequestConnected { get; set; }

		/// <summary>
		/// Acts only on a change from connected to offline, so repeated calls raise the event once.
		/// Because `LastRequestConnected` starts false, calling this before any successful
		/// connection raises nothing.
		/// </summary>
		public void SetOffline ()
		{
			if (LastRequestConnected) {
				LastRequestConnected = false;
				LastConnectedWebRequestTime = DateTime.Now;
				if (OfflineStatusChanged != null)
					OfflineStatusChanged (!LastRequestConnected, LastConnectedWebRequestTime);
			}
		}

		/// <summary>
		/// The first call after startup always flips the flag and raises the event with false
		/// (online).
		/// </summary>
		public void SetOnline ()
		{
			if (!LastRequestConnected)
			{
				LastRequestConnected = true;
				LastConnectedWebRequestTime = DateTime.Now;
				if (OfflineStatusChanged != null)
					OfflineStatusChanged(!LastRequestConnected, LastConnectedWebRequestTime);
			}
		}
        
		#endregion

		#region BACKEND CONNECTION STATUS

		/// <summary>
		/// The bool is true when the backend is disconnected, and the DateTime is the moment of the
		/// change.
		/// </summary>
		public event Action<bool, DateTime> BackendConnectionChanged;

		public DateTime LastSuccessfulRequestTime { get; set; }

		public bool LastRequestSuccessful { get; set; }

		/// <summary>
		/// Acts only on a change from successful to failed, just as `SetOffline` does for the
		/// network flag.
		/// </summary>
		public void SetBackendDisconnected ()
		{
			if (LastRequestSuccessful)
			{
				LastRequestSuccessful = false;
				LastSuccessfulRequestTime = DateTime.Now;
				if (BackendConnectionChanged != null)
					BackendConnectionChanged(!LastRequestSuccessful, LastSuccessfulRequestTime);
			}
		}

		public void SetBackendConnected ()
		{
			if (!LastRequestSuccessful)
			{
				LastRequestSuccessful = true;
				LastSuccessfulRequestTime = DateTime.Now;
				if (BackendConnectionChanged != null)
					BackendConnectionChanged(!LastRequestSuccessful, LastSuccessfulRequestTime);
			}
		}
        
		#endregion

		/// <summary>
		/// The URL format takes the group id as its first argument and the interval's integer value
		/// as its second.
		/// </summary>
		public async Task<List<MachineGroupDetails>> GetMachineGroupDetails (int groupId, TimeInterval timeIntervalId)
		{
			string url = string.Format (Constants.MachineGroupDetailUrl, groupId, (int)timeIntervalId);
			return await this.Get<List<MachineGroupDetails>> (url);
		}

		public async Task<List<Unit>> GetUnits ()
		{
			return await this.Get<List<Unit>> (Constants.UnitsUrl);
		}

		public async Task<UnitValues> GetUnitValue (int unitId, TimeInterval timeIntervalId)
		{
			string url = string.Format (Constants.SingleUnitValueUrl, unitId, (int)timeIntervalId);
			return await this.Get<UnitValues> (url);
		}

		public async Task<List<Section>> GetSections (int unitId, TimeInterval timeIntervalId)
		{
			string url = string.Format (Constants.SectionUrl, unitId, (int)timeIntervalId);
			return await this.Get<List<Section>> (url);
		}

		/// <summary>
		/// Fetched with noAuth, so it works before anyone has logged in.
		/// </summary>
		public async Task<List<Language>> GetLanguages ()
		{
			return await this.Get<List<Language>> (Constants.LanguageUrl, noAuth: true);
		}

		public async Task<User> GetUserData ()
		{
			return await this.Get<User> (Constants.UserUrl);
		}

		#region profile

		/// <summary>
		/// Posts the email and language as the JSON "model" part and the image stream as the "file"
		/// part, named profile.jpg and typed image/jpeg. Any HTTP status, including an error
		/// status, is returned as is; -1 means the request threw.
		/// </summary>
		public async Task<int> PostUserProfileImage (int langid, string email, Stream image)
		{
			string modelJson = JsonConvert.SerializeObject (new User { Email = email, LanguageId = langid });

			using (var fileContent = new StreamContent(image))
			{
					fileContent.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
					
					using (StringContent modelContent = new StringContent(modelJson, Encoding.UTF8, "application/json"))
					{
						using (MultipartFormDataContent content = new MultipartFormDataContent())
						{
							content.Add(modelContent, "model");
							content.Add(fileContent, "file","profile.jpg");

							using (var httpClient = new HttpClient())
							{
								try
								{
									// Runs inside the try, so missing login data ends in the catch
									// and the method returns -1.
									httpClient.DefaultRequestHeaders.Add("Authorization", string.Format("{0} {1}", AuthService.Instance.LoginData.TokenType, AuthService.Instance.LoginData.AccessToken));
									var httpResponse = await httpClient.PostAsync(Constants.UserUrl, content);
									return (int)httpResponse.StatusCode;
								}
								catch
								{
									Debugger.Break();
								}
							}
						}
					}
            }

			return -1;
		}

		/// <summary>
		/// Sends the same form as the profile-image upload, without a file part.
		/// </summary>
		public async Task<int> PostUserLanguage (int langid, string email)
		{
			string modelJson = JsonConvert.SerializeObject (new User { Email = email, LanguageId = langid });

			using (StringContent modelContent = new StringContent(modelJson, Encoding.UTF8, "application/json"))
			{
				using (MultipartFormDataContent content = new MultipartFormDataContent())
				{
					content.Add(modelContent, "model");

					using (var httpClient = new HttpClient())
					{
						try
						{
							httpClient.DefaultRequestHeaders.Add("Authorization", string.Format("{0} {1}", AuthService.Instance.LoginData.TokenType, AuthService.Instance.LoginData.AccessToken));
					        var httpResponse = await httpClient.PostAsync(Constants.UserUrl, content);
					        return (int)httpResponse.StatusCode;
				        }
				        catch
				        {
					        Debugger.Break();
				        }
			        }
		        }
			}

			return -1;
		}

		public async Task<int> PostUserPushSettings (int? level, int? period)
		{
			// Only the two push fields are set, so the other `User` fields are serialized with
			// whatever defaults `User` gives them.
			string modelJson = JsonConvert.SerializeObject (new User { PushLevel = level, PushPeriod = period });

			using (StringContent modelContent = new StringContent(modelJson, Encoding.UTF8, "application/json"))
			{
				using (MultipartFormDataContent content = new MultipartFormDataContent())
				{
					content.Add(modelContent, "model");

					using (var httpClient = new HttpClient())
					{
						try
						{
							httpClient.DefaultRequestHeaders.Add("Authorization", string.Format("{0} {1}", AuthService.Instance.LoginData.TokenType, AuthService.Instance.LoginData.AccessToken));
					        var httpResponse = await httpClient.PostAsync(Constants.UserUrl, content);
					        return (int)httpResponse.StatusCode;
				        }
				        catch
				        {
					        Debugger.Break();
				        }
			        }
		        }
			}

			return -1;
		}

		#endregion

		/// <summary>
		/// Posts to the registration URL with no Authorization header. The image part is optional,
		/// and the method returns the status code, or -1 on an exception.
		/// </summary>
		public async Task<int> SignUp (SignUpViewModel vm)
		{
			StreamContent filecontent = null;
			if (vm.ImageData != null)
			{
				filecontent = new StreamContent(new MemoryStream (vm.ImageData));
			}

			string modelJson = await vm.GetSignUpJson();
			StringContent modelContent = new StringContent (modelJson, Encoding.UTF8, "application/json");

			using (MultipartFormDataContent content = new MultipartFormDataContent ()) {
				
				// The file part is added only when the view model holds image bytes.
				if (filecontent != null)
				{
					filecontent.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
					// profile.jpg os og it needs to be .jpg format, because we hardcode that, 
					// format doesn't depend on the filename
					content.Add(filecontent, "file", "profile.jpg");
				}

				content.Add(modelContent, "model");

				using (var httpClient = new HttpClient())
				{
					try
					{
						var httpResponse = await httpClient.PostAsync(Constants.RegisterUrl, content);
						var httpResponsecontent = await httpResponse.Content.ReadAsStringAsync();
						filecontent?.Dispose();
						modelContent?.Dispose();
						return (int)httpResponse.StatusCode;
					}
					catch
					{
						Debugger.Break();
					}
				}
			}

			filecontent?.Dispose();
			return -1;
		}
	}
}
