/*
 * Records one dated transfer quantity, linking a transfor to an Account and a uvw by key and
 * navigation property.
 */
using System;

namespace Online
{
    public class TransferDetail
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public decimal TraQty { get; set; }
        public int transforId { get; set; }
        public int AccountId { get; set; }
        public int uvwId { get; set; }

        public virtual transfor transfor { get; set; }
        public virtual Account Account { get; set; }
        public virtual uvw uvw { get; set; }
    }
}
