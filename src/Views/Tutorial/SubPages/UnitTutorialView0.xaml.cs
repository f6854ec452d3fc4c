/*
 * Tutorial sub-page view whose constructor builds all its content from the compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views.Tutorial.SubPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnitTutorialView0 : ContentView
	{
		public UnitTutorialView0 ()
		{
			InitializeComponent ();
		}
	}
}
