/*
 * Shows the privacy policy and a tracking switch. The switch starts from the saved setting. On
 * each appearance the page refreshes the policy, renders its HTML into wv, then hides and disables
 * av.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using Xamarin.Forms;
using ObraVan.Services;


namespace ObraVan.Views
{
    public partial class PrivacyPage : ObraVan.Common.ModalPage

    {
        public PrivacyPage()
        {
            InitializeComponent();

            trackingSwitch.IsToggled = SettingsService.Instance.TrackingEnabled;
        }

        protected override async void OnAppearing()
        {
            // This is awaited first, so the policy is read only after the update finishes.
            await DataService.Instance.UpdatePrivacyPolicy();

            wv.Source = new HtmlWebViewSource() { Html = SettingsService.Instance.PrivacyPolicy };

            av.IsVisible = false;
            av.IsEnabled = false;
        }

        public async void TrackingSwitch_Toggled(object sender, ToggledEventArgs e)
        {
            SettingsService.Instance.TrackingEnabled = e.Value;
            await App.Current.SavePropertiesAsync();
        }
    }
}
