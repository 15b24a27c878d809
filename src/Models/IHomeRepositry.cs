/*
 * Contract HomeController uses to save contact messages and check an admin's name, password and
 * confirmation.
 */
using System.Web;

namespace e_pollingApp.Models
{
    public interface IHomeRepositry
    {
        void contact(ContactUS c);
        bool validAdmin(string n,string p,string cp);
       
    }
}
