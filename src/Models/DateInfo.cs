/*
 * Holds an optional start and end date, which the tests read back as a poll's open period.
 */
namespace e_pollingApp.Models
{
    using System;
    
    public class DateInfo
    {
        public int Id { get; set; }
        public Nullable<System.DateTime> startDate { get; set; }
        public Nullable<System.DateTime> endDate { get; set; }
    }
}
