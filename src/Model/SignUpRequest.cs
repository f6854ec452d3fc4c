/*
 * Sign-up body: credentials with a confirmation copy, email, phone, the entered unit codes and a
 * LanguageId.
 */
namespace ObraVan.Model
{
    public class SignUpRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string[] UnitCodes { get; set; }
        public int LanguageId { get; set; }
    }
}
