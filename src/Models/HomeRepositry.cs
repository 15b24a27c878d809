/*
 * Stores contact messages and checks admin sign-ins through its own RecordsEntities1 context.
 * validAdmin is true only when one admin row matches the name, password and confirmation together.
 */
using System;
using System.Linq;

namespace e_pollingApp.Models
{
    public class HomeRepositry:IHomeRepositry
    {
        RecordsEntities1 re = new RecordsEntities1();
        public void contact(ContactUS c)
        {
            re.ContactUS.Add(c);
            re.SaveChanges();
        }

        public bool validAdmin(string n, string p,string cp)
        {
            return re.admin.Any(x => x.Name.Equals(n)&&x.Password.Equals(p)&&x.Confirm_password.Equals(cp));
        }
    }
}
