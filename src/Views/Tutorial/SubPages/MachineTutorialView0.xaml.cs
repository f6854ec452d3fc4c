/*
 * Content view whose layout is defined entirely in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views.Tutorial.SubPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MachineTutorialView0 : ContentView
	{
		public MachineTutorialView0()
		{
			// Builds this view's controls from its compiled XAML markup.
			InitializeComponent();
		}
	}
}
