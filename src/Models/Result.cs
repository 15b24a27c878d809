/*
 * One stored answer: PID names the poll, option holds yes or no, and comment carries a voter's
 * remark.
 */
namespace e_pollingApp.Models
{
    using System;
    
    public class Result
    {
        public int Id { get; set; }
        public Nullable<int> PID { get; set; }
        public Nullable<bool> option { get; set; }
        public string comment { get; set; }
    }
}
