/*
 * Holds one numbered, dated transfer bill with a description and the transfor records linked to
 * it.
 */
using System;
using System.Collections.Generic;

namespace Online
{
    public class TransferBill
    {
        /// <summary>
        /// Starts the collection empty rather than null.
        /// </summary>
        public TransferBill()
        {
            this.transfors = new HashSet<transfor>();
        }

        public int Id { get; set; }
        public int BillNo { get; set; }
        public System.DateTime Date { get; set; }
        public string Descrip { get; set; }

        public virtual ICollection<transfor> transfors { get; set; }
    }
}
