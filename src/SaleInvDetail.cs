/*
 * One line of a sale invoice, linked to SaleInv and Item by the non-nullable SaleInvId and ItemId.
 * Amount and Total are stored beside Qty, Price, Tax and Discount, not derived here.
 */
namespace Online
{
    using System;
    
    public partial class SaleInvDetail
    {
        public int Id { get; set; }
        public int SaleInvId { get; set; }
        public int ItemId { get; set; }
        public Nullable<decimal> Qty { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> Tax { get; set; }
        public Nullable<decimal> Discount { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> Total { get; set; }
        public string Remarks { get; set; }
    
        public virtual Item Item { get; set; }
        public virtual SaleInv SaleInv { get; set; }
    }
}
