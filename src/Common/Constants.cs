/*
 * Builds the app's API and web page URLs from the compile-time AppEndpoint choice, unless the
 * OBRAVAN_SERVER_URL environment variable redirects them to another server. ApiUrlSafe picks the
 * base address, API and SafeAPI append the versioned api path, and each URL property appends its
 * resource path. Every property is recomputed on each read, so a change to ApiVersion or to the
 * environment variable takes effect on the next access.
 */
using System;
namespace ObraVan.Common
{
	public static class Constants
	{
		/// <summary>
		/// Chooses among the DEV, STAGE and LIVE base addresses; NotificationHubPath and
		/// ConnectionString only test for DEV, so they treat STAGE like LIVE.
		/// </summary>
		public static readonly AppEndpoint AppEndpoint = AppEndpoint.LIVE;

		public static string NotificationHubPath
		{
			get
			{
				return (AppEndpoint == AppEndpoint.DEV) ? "your-notification-hub_dev" : "your-notification-hub_live";
			}
		}

		public static string ConnectionString
		{
			get
			{
				return (AppEndpoint == AppEndpoint.DEV) ? "Endpoint=sb://your-namespace.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<your-dev-shared-access-key>" : "Endpoint=sb://your-namespace.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<your-live-shared-access-key>";
			}
		}

		/// <summary>
		/// Becomes the version segment of the API and SafeAPI paths, so with 0 they end in api/v0/.
		/// </summary>
		public static int ApiVersion = 0;

		/// <summary>
		/// OBRAVAN_SERVER_URL with one trailing slash, or null when unset; read on every access. When
		/// set, the API and the privacy and imprint pages go to that server.
		/// </summary>
		private static string ServerUrl
		{
			get
			{
				string url = Environment.GetEnvironmentVariable("OBRAVAN_SERVER_URL");
				return string.IsNullOrEmpty(url) ? null : url.TrimEnd('/') + "/";
			}
		}

		/// <summary>
		/// A company page's URL, sent to ServerUrl with its path and query when that is set.
		/// </summary>
		private static string OnServer(string url)
		{
			return ServerUrl == null ? url : ServerUrl + new Uri(url).PathAndQuery.TrimStart('/');
		}

		public static string ApiUrlSafe
		{
			get
			{
				// An override replaces the whole base address, so the endpoint switch below,
				// including its exception, is skipped.
				if (ServerUrl != null)
					return ServerUrl;
				switch (AppEndpoint)
				{
					case AppEndpoint.DEV:
						return "https://spincontrol-api-dev.example/";
					case AppEndpoint.STAGE:
						return "https://spincontrol-api-staging.example/";
					case AppEndpoint.LIVE:
						return "https://spincontrol-api-live.example/";
					default:
						// Reached only by an AppEndpoint value outside the three named members,
						// such as an integer cast to the enum.
						throw new ArgumentException("Unknown AppEndpoint enum value");
				}
			}
		}

		public static string TokenUrl
		{
			get
			{
				return $"{ApiUrlSafe}token";
			}
		}

		private static string API
		{
			get
			{
				return $"{ApiUrlSafe}api/v{ApiVersion}/";
			}
		}

		private static string SafeAPI
		{
			get
			{
				// Yields the same string as API; LanguageUrl is the only property built on it.
				return $"{ApiUrlSafe}api/v{ApiVersion}/";
			}
		}

		public static string UserUrl
		{
			get
			{
				return $"{API}user";
			}
		}

		public static string UnitsUrl
		{
			get
			{
				return $"{API}unit";
			}
		}

		public static string SingleUnitUrl
		{
			get
			{
				// The doubled braces emit a literal {0}, so the returned string still carries a
				// placeholder for the unit; the URLs below leave {0} and {1} the same way.
				return $"{API}unit/{{0}}";
			}
		}

		public static string UnitsValueUrl
		{
			get
			{
				return $"{API}unit/values?timeIntervalId={{0}}";
			}
		}

		public static string SingleUnitValueUrl
		{
			get
			{
				return $"{API}unit/{{0}}/values?timeIntervalId={{1}}";
			}
		}

		public static string SectionUrl
		{
			get
			{
				return $"{API}unit/{{0}}/machinetype?timeIntervalId={{1}}";
			}
		}

		public static string MachineGroupDetailUrl
		{
			get
			{
				return $"{API}machinegroup/{{0}}/machines?timeIntervalId={{1}}";
			}
		}

		public static string AccountUrl
		{
			get
			{
				return $"{API}account/";
			}
		}

		public static string LogoutUrl
		{
			get
			{
				// AccountUrl already ends in a slash, so this yields a path ending in
				// account/logout.
				return $"{AccountUrl}logout";
			}
		}

		public static string RegisterUrl
		{
			get
			{
				return $"{AccountUrl}register";
			}
		}

		public static string LanguageUrl
		{
			get
			{
				return $"{SafeAPI}language";
			}
		}

		public static string PrivacyUrlDe
		{
			get
			{
				return OnServer("http://www.company.example/datenschutzerklaerung/?type=1984");
			}
		}

		public static string PrivacyUrlEn
		{
			get
			{
				return OnServer("http://www.company.example/en/privacy-statement/?type=1984");
			}
		}

		public static string AboutUrlDe
		{
			get
			{
				return OnServer("http://www.company.example/impressum/?type=1984");
			}
		}

		public static string AboutUrlEn
		{
			get
			{
				return OnServer("http://www.company.example/en/imprint/?type=1984");
			}
		}
	}

	public enum AppEndpoint
	{
		DEV = 0,
		STAGE = 1,
		LIVE = 2
	}
}
