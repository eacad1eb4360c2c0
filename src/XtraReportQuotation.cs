/*
 * Builds a quotation report from the tenant context's Quotation rows: the constructor registers
 * the number parameter and three output parameters, then CreateDocument loads the matching lines
 * and fills Date, Customer and Total before binding them.
 */
using System;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Online
{
    /// <summary>
    /// Quotation; its one parameter is the quotation number. CreateDocument fills the date,
    /// customer and total of that quotation and lists its lines by SN.
    /// </summary>
    public class XtraReportQuotation : XtraReport
    {
        public XtraReportQuotation()
        {
            Parameters.Add(new Parameter { Name = "parameter1" });
            Parameters.Add(new Parameter { Name = "Date" });
            Parameters.Add(new Parameter { Name = "Customer" });
            Parameters.Add(new Parameter { Name = "Total" });
        }

        public override void CreateDocument()
        {
            // A null parameter value converts to 0, so only lines numbered 0 would match.
            int quotationNo = Convert.ToInt32(Parameters[0].Value);
            using (var db = new ConnectionStringProvider().GetTenantContext("on"))
            {
                var lines = db.Quotations.Where(p => p.QuotationNo == quotationNo).OrderBy(p => p.SN).ToList();
                var first = lines.FirstOrDefault();
                // Header values come from the lowest-SN line; with no lines they stay null while
                // Total sums to 0.
                Parameters["Date"].Value = first == null ? null : first.Date.ToShortDateString();
                Parameters["Customer"].Value = first == null ? null : first.Name;
                // For example, lines of 2 × 50 and 3 × 10 give a Total of 130.
                Parameters["Total"].Value = lines.Sum(p => p.Qty * p.Price);
                DataSource = lines.Select(p => new { p.SN, Description = p.ItemDescrip, p.Qty, p.Price, Amount = p.Qty * p.Price }).ToList();
            }
        }
    }
}
