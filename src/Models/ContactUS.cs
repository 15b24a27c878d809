/*
 * Holds one contact-form submission, with a name, an email address and a message, keyed by Id.
 */
namespace e_pollingApp.Models
{
    public class ContactUS
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Message { get; set; }
    }
}
