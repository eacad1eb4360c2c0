/*
 * One quotation line; rows sharing a QuotationNo form one quotation, ordered by SN, with amount
 * Qty times Price.
 */
namespace Online
{
    using System;
    
    public partial class Quotation
    {
        public int Id { get; set; }
        public System.DateTime Date { get; set; }
        public string Name { get; set; }
        public int QuotationNo { get; set; }
        public int SN { get; set; }
        public string ItemDescrip { get; set; }
        public int Qty { get; set; }
        public int Price { get; set; }
    }
}
