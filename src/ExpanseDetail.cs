using System;
using System.Data.Entity;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.SqlClient;


namespace Online
{
    public class ExpanseDetail
    {
        public int Id { get; set; }
        public int transforId { get; set; }
        public int AccountId { get; set; }
        public int uvwId { get; set; }
        public string Detail { get; set; }
        public int Expanse { get; set; }
        public string currency { get; set; }
        public DateTime Date { get; set; }
        public decimal Rate { get; set; }
        public decimal Total { get; set; }
        public virtual transfor transfor { get; set; }
        public virtual Account Account { get; set; }
        public virtual uvw uvw { get; set; }
    }
}
