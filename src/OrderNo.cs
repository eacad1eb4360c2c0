/*
 * Entity linking one account to a date and an integer Order value, with its Account.
 */
namespace Online
{
    using System;
    
    public partial class OrderNo
    {
        public int Id { get; set; }
        public System.DateTime Date { get; set; }
        public int AccountId { get; set; }
        public int Order { get; set; }
    
        public virtual Account Account { get; set; }
    }
}
