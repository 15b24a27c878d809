/*
 * One poll question: poll1 holds its text, and Pimg holds the site path of its picture or
 * "/Files/" alone.
 */
namespace e_pollingApp.Models
{
    using System;
    
    public class poll
    {
        public int Id { get; set; }
        public string poll1 { get; set; }
        public Nullable<bool> option { get; set; }
        public string Pimg { get; set; }
    }
}
