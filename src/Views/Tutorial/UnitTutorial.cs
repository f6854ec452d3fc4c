using ObraVan.Views.Tutorial.SubPages;

namespace ObraVan.Views.Tutorial
{
	/// <summary>
	/// Help for the units overview (UnitScrollControl).
	/// </summary>
	public class UnitTutorial : TutorialView
	{
		public UnitTutorial() : base(new UnitTutorialView0(), new UnitTutorialView1(), new UnitTutorialView2())
		{
		}
	}
}
