/*
 * Deletes and updates polls through its own RecordsEntities1 context. deletePoll loads the row
 * first, so an unknown Id makes First throw before anything is removed. editPoll marks the passed
 * poll Modified, which writes all of its columns.
 */
using System.Collections.Generic;
using System.Linq;

namespace e_pollingApp.Models
{
    public class PollRepositry:IPollRepositry
    {
        RecordsEntities1 re = new RecordsEntities1();
        public void deletePoll(int id)
        {
            poll po = re.poll.Where(p => p.Id == id).First();
            re.poll.Remove(po);
            re.SaveChanges();
        }

        public void editPoll(poll p )
        {
            re.Entry<poll>(p).State =System.Data.Entity.EntityState.Modified ;
            re.SaveChanges();
        }
    }
}
