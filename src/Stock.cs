namespace Online
{
    using System;
    
    public partial class Stock
    {
        public int Id { get; set; }
        public int uvwId { get; set; }
        public System.DateTime Date { get; set; }
        public int CustomerId { get; set; }
        public int ItemId { get; set; }
        public string InvRef { get; set; }
        public string InvNo { get; set; }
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
    
        public virtual Account Account { get; set; }
    }
}
