/*
 * Pairs a display name with an integer value for picker lists.
 */
namespace ObraVan.ViewModels
{
    public class PickerItem
    {
        public string Name { get; set; }

        public int Value { get; set; }
    }
}
