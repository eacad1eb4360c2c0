/*
 * Sales-order line for one item and customer, with OrdQty, SRTQty and IHQty quantities, price,
 * discount, tax and amount, all nullable.
 */
namespace Online
{
    using System;
    
    public partial class SaleOrd
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public int CustomerId { get; set; }
        public Nullable<decimal> OrdQty { get; set; }
        public Nullable<decimal> SRTQty { get; set; }
        public Nullable<decimal> IHQty { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> Discount { get; set; }
        public Nullable<decimal> Tax1 { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public string Desc { get; set; }
        public Nullable<int> uvwId { get; set; }
    
        public virtual Account Account { get; set; }
        /// <summary>
        /// Item is the reverse side of Item.SaleOrds, keyed by the non-nullable ItemId, and Account
        /// is the only account navigation.
        /// </summary>
        public virtual Item Item { get; set; }
    }
}
