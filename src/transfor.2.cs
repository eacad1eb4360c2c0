using System;
using System.Collections.Generic;

namespace Online
{
    public class transfor
    {
        /// <summary>
        /// Empty detail sets avoid null checks when building a new transfer.
        /// </summary>
        public transfor()
        {
            this.TransferDetails = new HashSet<TransferDetail>();
            this.ExpanseDetails = new HashSet<ExpanseDetail>();
        }

        public int Id { get; set; }
        public decimal expanse { get; set; }
        public decimal Qty { get; set; }
        public string unit { get; set; }
        public decimal rate { get; set; }
        public System.DateTime date { get; set; }
        public string expDetail { get; set; }
        public string status { get; set; }
        public int ProjectId { get; set; }
        public int traQty { get; set; }
        public int ProductId { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Two separate Account links: AccountId maps to Account and AccountId1 maps to Account1.
        /// </summary>
        public int AccountId { get; set; }
        public string BuyDetail { get; set; }
        public int AccountId1 { get; set; }
        public int uvwId { get; set; }
        /// <summary>
        /// A non-nullable key, so every transfor must belong to a TransferBill.
        /// </summary>
        public int TransferBillId { get; set; }
        /// <summary>
        /// Nullable, so this link may be absent, unlike the other keys.
        /// </summary>
        public Nullable<int> transforId { get; set; }

        public virtual Project Project { get; set; }
        public virtual Product Product { get; set; }
        public virtual Account Account { get; set; }
        public virtual Account Account1 { get; set; }
        public virtual uvw uvw { get; set; }
        public virtual ICollection<TransferDetail> TransferDetails { get; set; }
        public virtual ICollection<ExpanseDetail> ExpanseDetails { get; set; }
        public virtual TransferBill TransferBill { get; set; }
    }
}
