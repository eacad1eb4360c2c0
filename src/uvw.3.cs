using System;
using System.Collections.Generic;

namespace Online
{
    public class uvw
    {
        /// <summary>
        /// Every navigation set is created empty, so new instances never hold null collections.
        /// </summary>
        public uvw()
        {
            this.Products = new HashSet<Product>();
            this.ProductDetails = new HashSet<ProductDetail>();
            this.SaleInvs = new HashSet<SaleInv>();
            this.SaleDetails = new HashSet<SaleDetail>();
            this.Accounts = new HashSet<Account>();
            this.transfors = new HashSet<transfor>();
            this.DebitCredits = new HashSet<DebitCredit>();
            this.TransferDetails = new HashSet<TransferDetail>();
            this.ExpanseDetails = new HashSet<ExpanseDetail>();
        }

        public int Id { get; set; }
        /// <summary>
        /// ProjectId is required, so every row of this type belongs to a project.
        /// </summary>
        public int ProjectId { get; set; }
        public string unm { get; set; }
        public System.DateTime Date { get; set; }
        public string ptf { get; set; }
        public string Status { get; set; }
        public string UserType { get; set; }

        public virtual Project Project { get; set; }
        public virtual ICollection<Product> Products { get; set; }
        public virtual ICollection<ProductDetail> ProductDetails { get; set; }
        public virtual ICollection<SaleInv> SaleInvs { get; set; }
        public virtual ICollection<SaleDetail> SaleDetails { get; set; }
        public virtual ICollection<Account> Accounts { get; set; }
        public virtual ICollection<transfor> transfors { get; set; }
        public virtual ICollection<DebitCredit> DebitCredits { get; set; }
        public virtual ICollection<TransferDetail> TransferDetails { get; set; }
        public virtual ICollection<ExpanseDetail> ExpanseDetails { get; set; }
    }
}
