/*
 * Profile of a user; LanguageId and both push values are nullable, so each may be unset.
 */
namespace ObraVan.Model
{
    public class User
    {
        public string Email { get; set; }
        public string Image { get; set; }
        public int? LanguageId { get; set; }
        public int? PushLevel { get; set; }
        public int? PushPeriod { get; set; }
    }
}
