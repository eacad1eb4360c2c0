/*
 * Category entity with nullable owner, date and parent ids and an Items collection, which the
 * constructor seeds empty so items can be attached before saving.
 */
namespace Online
{
    using System;
    using System.Collections.Generic;
    
    public partial class Category
    {
        public Category()
        {
            this.Items = new HashSet<Item>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// A plain nullable id with no navigation property in this class, and null when the row has
        /// none.
        /// </summary>
        public Nullable<int> ParentId { get; set; }
        public Nullable<int> uvwId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public string Photo { get; set; }
    
        public virtual ICollection<Item> Items { get; set; }
        public virtual uvw uvw { get; set; }
    }
}
