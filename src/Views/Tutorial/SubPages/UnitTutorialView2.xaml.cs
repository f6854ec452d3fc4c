/*
 * Last of UnitTutorial's three pages, so TutorialView's button closes the help from it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views.Tutorial.SubPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UnitTutorialView2 : ContentView
	{
		public UnitTutorialView2 ()
		{
			InitializeComponent ();
		}
	}
}
