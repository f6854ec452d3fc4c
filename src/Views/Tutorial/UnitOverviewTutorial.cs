using ObraVan.Views.Tutorial.SubPages;

namespace ObraVan.Views.Tutorial
{
	/// <summary>
	/// Help for the machine groups of one unit (UnitOverviewControl).
	/// </summary>
	public class UnitOverviewTutorial : TutorialView
	{
		public UnitOverviewTutorial() : base(new ProcessesTutorialView0())
		{
		}
	}
}
