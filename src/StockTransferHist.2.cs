using System;

namespace Online
{
    /// <summary>
    /// One history record per quantity sent out of a stock; StockId links it to its owning Stock.
    /// </summary>
    public class StockTransferHist
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public int SentQty { get; set; }
        public string ToStock { get; set; }
        public int StockId { get; set; }
        public virtual Stock Stock { get; set; }
    }
}
