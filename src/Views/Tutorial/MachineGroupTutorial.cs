using ObraVan.Views.Tutorial.SubPages;

namespace ObraVan.Views.Tutorial
{
	/// <summary>
	/// Help for the machines of one group (SectionControl).
	/// </summary>
	public class MachineGroupTutorial : TutorialView
	{
		public MachineGroupTutorial() : base(new MachineGroupTutorialView0())
		{
		}
	}
}
