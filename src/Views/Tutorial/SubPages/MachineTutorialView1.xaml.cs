/*
 * Content view whose layout is defined entirely in its XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views.Tutorial.SubPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MachineTutorialView1 : ContentView
	{
		public MachineTutorialView1()
		{
			// Builds this view's controls from its compiled XAML markup.
			InitializeComponent();
		}
	}
}
