/*
 * Entity Framework context for the app's admins, voters, polls, results, contact messages and poll
 * dates. Its settings come from the RecordsEntities1 connection string in configuration. Throwing
 * in OnModelCreating means the model must come from that string's mapping metadata rather than
 * from code-first conventions.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.ComponentModel.DataAnnotations.Schema;

namespace e_pollingApp.Models
{
    public class RecordsEntities1 : DbContext
    {
        public RecordsEntities1()
            : base("name=RecordsEntities1")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<admin> admin { get; set; }
        public DbSet<Voters> Voters { get; set; }
        public DbSet<poll> poll { get; set; }
        public DbSet<Result> Result { get; set; }
        public DbSet<ContactUS> ContactUS { get; set; }
        public DbSet<DateInfo> DateInfo { get; set; }
    }
}
