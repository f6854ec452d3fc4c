/*
 * The single help page MachineGroupTutorial hands to TutorialView; its layout comes from the
 * compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views.Tutorial.SubPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MachineGroupTutorialView0 : ContentView
	{
		public MachineGroupTutorialView0()
		{
			InitializeComponent();
		}
	}
}
