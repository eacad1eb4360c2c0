using System;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Npgsql;

namespace Online
{
    /// <summary>
    /// Sale invoice; its one parameter is the invoice's Id.
    /// </summary>
    public class XtraReportSaleInv : XtraReport
    {
        public XtraReportSaleInv()
        {
            Parameters.Add(new Parameter { Name = "parameter1" });
        }

        public override void CreateDocument()
        {
            // The layout of all three sale invoice reports: a row for each line (item, quantity,
            // price, discount, total) and then each charge (its title and amount), each row with
            // the invoice's number, date, customer, total (lines and charges) and previous dues.
            DataSource = DataAccess.Table(@"select i.invno as ""InvNo"", i.date as ""Date"", i.custname as ""Customer"",
                    l.item as ""Item"", l.quantity as ""Quantity"", l.price as ""Price"", l.discount as ""Discount"", l.total as ""Total"",
                    coalesce((select sum(d.total) from saledetail d where d.saleinvid = i.id), 0)
                    + coalesce((select sum(c.amount) from saleinvecharges c where c.saleinvid = i.id), 0) as ""InvoiceTotal"",
                    i.prvdues as ""PrvDues""
                from saleinv i left join (
                    select d.saleinvid, 0 as kind, d.id, p.productnameur as item, d.quantity, d.saleprice as price, d.discount, d.total
                    from saledetail d left join stock s on s.id = d.stockid left join product p on p.id = s.productid
                    union all
                    select c.saleinvid, 1, c.id, c.title, null, null, null, c.amount from saleinvecharges c
                ) l on l.saleinvid = i.id
                where i.id = @id order by l.kind, l.id", new NpgsqlParameter("id", Convert.ToInt32(Parameters[0].Value)));
        }
    }
}
