using ObraVan.Views.Tutorial.SubPages;

namespace ObraVan.Views.Tutorial
{
	/// <summary>
	/// Help for the machine details (MachineCarouselControl).
	/// </summary>
	public class MachineTutorial : TutorialView
	{
		public MachineTutorial() : base(new MachineTutorialView0(), new MachineTutorialView1())
		{
		}
	}
}
