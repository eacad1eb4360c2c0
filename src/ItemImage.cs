/*
 * Photo row linked to an Item by the nullable ItemId, so Item can be null.
 */
namespace Online
{
    using System;
    
    public partial class ItemImage
    {
        public int Id { get; set; }
        public Nullable<int> ItemId { get; set; }
        public string Photo { get; set; }
    
        public virtual Item Item { get; set; }
    }
}
