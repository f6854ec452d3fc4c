namespace ObraVan.ViewModels
{
    /// <summary>
    /// Binding context of the circle chart test page; the page binds nothing from it.
    /// </summary>
    public class CircleTestPageViewModel : ViewModelBase
    {
    }
}
