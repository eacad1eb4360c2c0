/*
 * Stock-movement entity for one item and account. It stores purchased, returned, sold, damaged,
 * transferred and opening quantities as decimals, plus the separate int counts QuantityPurchase,
 * QuantitySale and FinalQuantity. It also holds prices and previous purchase and sale values. It
 * links to Account, Product and Project and owns SaleDetails and StockTransferHists, which the
 * constructor seeds empty.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class Stock
    {
        public Stock()
        {
            this.SaleDetails = new HashSet<SaleDetail>();
            this.StockTransferHists = new HashSet<StockTransferHist>();
        }

        public int Id { get; set; }
        public int uvwId { get; set; }
        public System.DateTime Date { get; set; }
        /// <summary>
        /// CustomerId and ItemId have no navigation in this class, while ProductId and ProjectId
        /// sit beside the Product and Project navigations.
        /// </summary>
        public int CustomerId { get; set; }
        public int ItemId { get; set; }
        public string InvRef { get; set; }
        public string InvNo { get; set; }
        /// <summary>
        /// These decimal quantities and the int QuantityPurchase, QuantitySale and FinalQuantity
        /// are independent stored values, and nothing here computes FinalQuantity from the others.
        /// </summary>
        public decimal Purchase { get; set; }
        public decimal Return { get; set; }
        public decimal Sale { get; set; }
        public decimal Damage { get; set; }
        public decimal Transfer { get; set; }
        public decimal OpeningQty { get; set; }
        public string PurRef { get; set; }
        public string IhRef { get; set; }
        public string ImgUrl { get; set; }
        public string ImgUrl1 { get; set; }
        public string Note { get; set; }
        public int ProductId { get; set; }
        public decimal PurchasePrice { get; set; }
        public decimal SalePrice { get; set; }
        public int QuantityPurchase { get; set; }
        public int QuantitySale { get; set; }
        public int FinalQuantity { get; set; }
        public string Unit { get; set; }
        public decimal Expanse { get; set; }
        public decimal Sell2 { get; set; }
        public decimal PrvPur { get; set; }
        public decimal PrvSale { get; set; }
        public int ProjectId { get; set; }
        public int AccountId { get; set; }
    
        public virtual Account Account { get; set; }
        public virtual Product Product { get; set; }
        public virtual ICollection<SaleDetail> SaleDetails { get; set; }
        public virtual Project Project { get; set; }
        public virtual ICollection<StockTransferHist> StockTransferHists { get; set; }
    }
}
