/*
 * Modal page that, on appearing, refreshes the about text, shows it as HTML in wv, then hides av.
 */
using System;
using Xamarin.Forms;

using ObraVan.Common;
using ObraVan.Services;
using Newtonsoft.Json;

namespace ObraVan.Views
{
	public partial class ImprintPage : ModalPage
    {
		public ImprintPage()
		{
			InitializeComponent();
		}

		protected override async void OnAppearing()
		{
			// Awaited so About holds the refreshed text before it becomes the HTML.
			await DataService.Instance.UpdateAbout();

			HtmlWebViewSource htmlSource = new HtmlWebViewSource();
			htmlSource.BaseUrl = "http://www.textile-machines.example/";
			htmlSource.Html = SettingsService.Instance.About;

			wv.Source = htmlSource;

            av.IsVisible = false;
            av.IsEnabled = false;
		}
	}
}
