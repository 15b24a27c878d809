/*
 * Records a voter by Id with a nullable date, which is posted as a birth date under Age.
 */
namespace e_pollingApp.Models
{
    using System;
    
    public class Voters
    {
        public int Id { get; set; }
        public Nullable<System.DateTime> Age { get; set; }
    }
}
