/*
 * Contract for deleting a poll by Id and saving changes to an edited poll.
 */
using System.Web;

namespace e_pollingApp.Models
{
    public interface IPollRepositry
    {
        void deletePoll(int id);
        void editPoll(poll p);
    }
}
