/*
 * Admin account row that validAdmin compares field by field at sign-in.
 */
namespace e_pollingApp.Models
{
    public class admin
    {
     
        public string Name { get; set; }
        public string Password { get; set; }
        public string Confirm_password { get; set; }
    }
}
