/*
 * Takes the page's view model from its binding context after building the XAML, loads it once, and
 * has it update settings whenever a picker selection changes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ObraVan.ViewModels;

namespace ObraVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PushSettingsPage
    {
        PushSettingsViewModel ViewModel;

		public PushSettingsPage ()
		{
			InitializeComponent ();

            // Placed after InitializeComponent, so the view model is read only once the XAML has
            // been loaded.
            ViewModel = BindingContext as PushSettingsViewModel;
            ViewModel.Load();
		}

        void Picker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            ViewModel.UpdateSettings ();
        }
	}
}
