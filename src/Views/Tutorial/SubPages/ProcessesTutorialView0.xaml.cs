/*
 * The single help page UnitOverviewTutorial hands to TutorialView; its layout comes from the
 * compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views.Tutorial.SubPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProcessesTutorialView0 : ContentView
	{
		public ProcessesTutorialView0()
		{
			InitializeComponent();
		}
	}
}
