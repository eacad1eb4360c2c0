/*
 * Order entity with customer, shipping, status and payment columns. Its money columns (Amount,
 * Tax, Total, shippingAmount, cpns, DeliveryChargesTax) are nullable doubles, not decimals, so
 * arithmetic on them is binary floating point. AdvanceAmount is a string and must be parsed before
 * use. Date and SysTime are non-nullable, so an unset instance holds DateTime.MinValue in both.
 */
namespace Online
{
    using System;
    
    public partial class Myorder
    {
        public int Id { get; set; }
        public System.DateTime Date { get; set; }
        public string Name { get; set; }
        public string CustomerCode { get; set; }
        public string ShippingAddress { get; set; }
        public string CellNo { get; set; }
        public string ZoneCode { get; set; }
        public string Status { get; set; }
        public string CompanyCode { get; set; }
        public string UserCode { get; set; }
        public System.DateTime SysTime { get; set; }
        public string OrderStatus { get; set; }
        /// <summary>
        /// IsInWarranty, IsTransferDone, msgs and msgs_admin are nullable ints rather than bools,
        /// and this class gives their values no meaning.
        /// </summary>
        public Nullable<int> IsInWarranty { get; set; }
        public Nullable<int> IsTransferDone { get; set; }
        public string TransactionType { get; set; }
        public string PaymentMade { get; set; }
        public string CustType { get; set; }
        public Nullable<double> Amount { get; set; }
        public Nullable<double> Tax { get; set; }
        public Nullable<int> DeliveryEuro { get; set; }
        public Nullable<double> Total { get; set; }
        public string Customer { get; set; }
        public string payid { get; set; }
        public Nullable<int> msgs { get; set; }
        public Nullable<int> msgs_admin { get; set; }
        public Nullable<double> shippingAmount { get; set; }
        public Nullable<double> cpns { get; set; }
        public Nullable<double> DeliveryChargesTax { get; set; }
        public string DistributorSite { get; set; }
        public string AdvanceAmount { get; set; }
        public string city { get; set; }
    }
}
