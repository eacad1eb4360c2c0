/*
 * One line of a purchase invoice, tied to its PurchaseInv and Item by non-nullable ids. It holds
 * quantity, sale and purchase prices, tax, discount and cost components, and stored LandingCost,
 * Profit, Amount and Total values.
 */
namespace Online
{
    using System;
    
    public partial class PurchaseInvDetail
    {
        public int Id { get; set; }
        public int PurchaseInvId { get; set; }
        public int ItemId { get; set; }
        public Nullable<decimal> Qty { get; set; }
        public Nullable<decimal> SPrice { get; set; }
        public Nullable<decimal> PPrice { get; set; }
        public Nullable<decimal> Tax { get; set; }
        public Nullable<decimal> Discount { get; set; }
        public Nullable<decimal> LCharges { get; set; }
        public Nullable<decimal> Carton { get; set; }
        public Nullable<decimal> RTP { get; set; }
        public Nullable<decimal> CTC { get; set; }
        public Nullable<decimal> MISC { get; set; }
        public Nullable<decimal> Warranty { get; set; }
        /// <summary>
        /// LandingCost, Profit, Amount and Total are stored columns, and this class does not
        /// compute them from the price and cost fields.
        /// </summary>
        public Nullable<decimal> LandingCost { get; set; }
        public Nullable<decimal> Profit { get; set; }
        public Nullable<decimal> Amount { get; set; }
        public Nullable<decimal> Total { get; set; }
        public string Remarks { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        /// <summary>
        /// MFG and EXP are strings, unlike the nullable DateTime Date, so any date comparison has
        /// to parse them first.
        /// </summary>
        public string MFG { get; set; }
        public string EXP { get; set; }
        public Nullable<decimal> VAT { get; set; }
        public Nullable<decimal> GST { get; set; }
    
        public virtual Item Item { get; set; }
        public virtual PurchaseInv PurchaseInv { get; set; }
    }
}
