/*
 * Currency entity tied to a CurrencyType through the nullable CurrencyTypeId. The constructor
 * creates its ExpanseDetails and Items collections empty, so children can be added before saving.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class Currency
    {
        public Currency()
        {
            this.ExpanseDetails = new HashSet<ExpanseDetail>();
            this.Items = new HashSet<Item>();
        }
    
        public int Id { get; set; }
        public Nullable<int> CurrencyTypeId { get; set; }
        public string Name { get; set; }
        public string PhoneNo { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string Desc { get; set; }
        public Nullable<int> Limit { get; set; }
    
        /// <summary>
        /// Null whenever CurrencyTypeId is null. Item rows point back to this currency through
        /// Item.CurrencyId and Item.Currency.
        /// </summary>
        public virtual CurrencyType CurrencyType { get; set; }
        public virtual ICollection<ExpanseDetail> ExpanseDetails { get; set; }
        public virtual ICollection<Item> Items { get; set; }
    }
}
