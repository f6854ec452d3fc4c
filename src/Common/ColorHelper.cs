/*
 * Maps a one-letter status code to a color, mostly by key from the application's resource
 * dictionary; the two methods differ only in what they return for code "D".
 */
using Xamarin.Forms;

namespace ObraVan.Common
{
	public static class ColorHelper
	{
		public static Color GetBarColorFromStatusCode(string code)
		{
			switch (code)
			{
				case "A":
					return (Color)Application.Current.Resources["Green"];
				case "E":
					return (Color)Application.Current.Resources["Red"];
				case "O":
				case "U":
					return (Color)Application.Current.Resources["StopGray"];
				case "S":
					return (Color)Application.Current.Resources["DarkBlue"];
				case "D":
					// "D" is the only case that differs between the two methods: here it is white,
					// while GetColorFromStatusCode returns black.
					return Color.White;
				default:
					// Any unmatched code, null included, falls back to the same DarkBlue resource
					// as "S".
					return (Color)Application.Current.Resources["DarkBlue"];
			}

		}

		public static Color GetColorFromStatusCode(string code)
		{
			switch (code)
			{
				case "A":
					return (Color)Application.Current.Resources["Green"];
				case "E":
					return (Color)Application.Current.Resources["Red"];
				case "O":
				case "U":
					return (Color)Application.Current.Resources["StopGray"];
				case "S":
					return (Color)Application.Current.Resources["DarkBlue"];
				case "D":
					return Color.Black;
				default:
					return (Color)Application.Current.Resources["DarkBlue"];
			}
		}
	}
}
