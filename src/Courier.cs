/*
 * Courier entity with contact details, a nullable link to its uvw owner and a Sales collection
 * that the constructor seeds empty.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class Courier
    {
        public Courier()
        {
            this.Sales = new HashSet<Sale>();
        }
    
        public int Id { get; set; }
        public Nullable<int> uvwId { get; set; }
        public System.DateTime Date { get; set; }
        public string Name { get; set; }
        public string CtcNo { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// Lat and Long are strings, so any numeric use must parse them first.
        /// </summary>
        public string Lat { get; set; }
        public string Long { get; set; }
        /// <summary>
        /// Nullable, so a missing limit reads as null rather than 0.
        /// </summary>
        public Nullable<int> Limit { get; set; }
    
        public virtual ICollection<Sale> Sales { get; set; }
        public virtual uvw uvw { get; set; }
    }
}
