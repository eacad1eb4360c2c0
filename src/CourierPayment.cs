/*
 * Courier-payment entity in which every column except Id is nullable, so an unsaved payment has
 * all of them null.
 */
namespace Online
{
    using System;
    
    public partial class CourierPayment
    {
        public int Id { get; set; }
        public Nullable<int> SubId { get; set; }
        public string Ref { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> acaId { get; set; }
        public Nullable<int> acdId { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<int> CourierId { get; set; }
        public Nullable<System.DateTime> Date1 { get; set; }
        public Nullable<int> uvwId { get; set; }
    
        /// <summary>
        /// Account is the only navigation here, and CourierId is a bare id with no Courier
        /// navigation.
        /// </summary>
        public virtual Account Account { get; set; }
    }
}
