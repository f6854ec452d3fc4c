/*
 * Language entry; SignUpPage shows the Name of the current Id.
 */
namespace ObraVan.Model
{
    public class Language
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string TwoLetterISOName { get; set; }
    }
}
