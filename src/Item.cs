/*
 * Catalogue-item entity. It holds identity fields, up to four units each with an id or code, a
 * quantity and a price, and pricing and cost columns. It also holds stock limits and a Currency
 * link. The constructor seeds the image, purchase-detail, sale-detail and sales-order collections
 * empty, and these are the other ends of the Item navigations on ItemImage, PurchaseInvDetail,
 * SaleInvDetail and SaleOrd. Nearly every scalar is nullable, so code reading an Item must handle
 * null for values never entered.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class Item
    {
        public Item()
        {
            this.ItemImages = new HashSet<ItemImage>();
            this.PurchaseInvDetails = new HashSet<PurchaseInvDetail>();
            this.SaleInvDetails = new HashSet<SaleInvDetail>();
            this.SaleOrds = new HashSet<SaleOrd>();
        }
    
        public int Id { get; set; }
        public Nullable<int> uvwId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Name { get; set; }
        public string Photo { get; set; }
        public string Sku { get; set; }
        public string Barcode { get; set; }
        /// <summary>
        /// Unit 1 is keyed by Unit1Id, while units 2 to 4 use a Code column instead. None of them
        /// has a navigation to Unit in this class.
        /// </summary>
        public Nullable<int> Unit1Id { get; set; }
        public Nullable<decimal> Unit1Qty { get; set; }
        public Nullable<decimal> Unit1Price { get; set; }
        public Nullable<int> Unit2Code { get; set; }
        public Nullable<decimal> Unit2Qty { get; set; }
        public Nullable<decimal> Unit2Price { get; set; }
        public Nullable<int> Unit3Code { get; set; }
        public Nullable<decimal> Unit3Qty { get; set; }
        public Nullable<decimal> Unit3Price { get; set; }
        public Nullable<int> Unit4Code { get; set; }
        public Nullable<decimal> Unit4Qty { get; set; }
        public Nullable<decimal> Unit4Price { get; set; }
        /// <summary>
        /// Qty and Price sit beside the per-unit quantities and prices, and nothing in this class
        /// keeps them in step.
        /// </summary>
        public Nullable<decimal> Qty { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<decimal> SalePrice { get; set; }
        public Nullable<decimal> Discount { get; set; }
        public Nullable<int> CurrencyId { get; set; }
        public Nullable<decimal> CtcPrice { get; set; }
        public Nullable<decimal> Rate { get; set; }
        public Nullable<decimal> ShPrice { get; set; }
        public Nullable<decimal> TaxRate { get; set; }
        public Nullable<decimal> CartonAmount { get; set; }
        /// <summary>
        /// RTP, CtcPer and miscost are nullable ints stored next to the decimal columns RtpAmount,
        /// CtcAmount and misAmount. This class derives neither column of a pair from the other.
        /// </summary>
        public Nullable<int> RTP { get; set; }
        public Nullable<decimal> RtpAmount { get; set; }
        public Nullable<int> CtcPer { get; set; }
        public Nullable<decimal> CtcAmount { get; set; }
        public Nullable<int> miscost { get; set; }
        public Nullable<decimal> misAmount { get; set; }
        /// <summary>
        /// These nullable ints have no ordering between them enforced in this class.
        /// </summary>
        public Nullable<int> MinimumQty { get; set; }
        public Nullable<int> MaximumQty { get; set; }
        public Nullable<int> DefaultQty { get; set; }
        public string Desc { get; set; }
        public Nullable<decimal> CBM { get; set; }
        /// <summary>
        /// CatIds is one string kept apart from any Category navigation, and this class sets no
        /// format for it.
        /// </summary>
        public string CatIds { get; set; }
        public string v1 { get; set; }
        public string v2 { get; set; }
        public string vv1 { get; set; }
        public string vv2 { get; set; }
    
        public virtual Currency Currency { get; set; }
        public virtual ICollection<ItemImage> ItemImages { get; set; }
        public virtual ICollection<PurchaseInvDetail> PurchaseInvDetails { get; set; }
        public virtual uvw uvw { get; set; }
        public virtual ICollection<SaleInvDetail> SaleInvDetails { get; set; }
        public virtual ICollection<SaleOrd> SaleOrds { get; set; }
    }
}
