/*
 * Base page for modal screens: it hides the navigation bar, applies the ModelPageTemplate control
 * template from app resources, and supplies a BackCommand that pops the modal through
 * NavigationService.
 */
using Xamarin.Forms;
using ObraVan.Services;

namespace ObraVan.Common
{
	public class ModalPage : ContentPage
	{
		/// <summary>
		/// OneWayToSource lets the command created in the constructor flow from the page out to
		/// whatever binds to it.
		/// </summary>
		public static readonly BindableProperty BackCommandProperty =
            BindableProperty.Create(nameof(BackCommand), typeof(Command), typeof(ModalPage), null, BindingMode.OneWayToSource);
        
        public Command BackCommand
        {
            get { return (Command)GetValue(BackCommandProperty); }
            set { SetValue(BackCommandProperty, value); }
        }  

		public ModalPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			ControlTemplate = (ControlTemplate)App.Current.Resources["ModelPageTemplate"];
			BackCommand = new Command(() =>
            {
                NavigationService.Instance.PopModal();
            });
		}
	}
}
