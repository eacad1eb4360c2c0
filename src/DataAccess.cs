using System.Data;
using System.Linq;
using System.Web.Security;
using Npgsql;

namespace Online
{
    public class DataAccess
    {
        public DataAccess()
        {
          
        }

        // The rows of a query on the tenant's database, its values given as parameters.
        public static DataTable Table(string sql, params NpgsqlParameter[] parameters)
        {
            var table = new DataTable();
            // The tenant comes from the request host, so this only runs inside a web request.
            using (var adapter = new NpgsqlDataAdapter(sql, ConnectionStringProvider.GetConnectionString()))
            {
                adapter.SelectCommand.Parameters.AddRange(parameters);
                adapter.Fill(table);
            }
            return table;
        }

        // The number after the highest voucher in the ledger; callers take it inside a serializable
        // transaction, so two users do not get the same one.
        public static int NextVoucherNo(EDMSContainer db)
        {
            DebitCredit last = db.DebitCredits.OrderByDescending(p => p.VoucherNo).FirstOrDefault();
            // An empty ledger gives voucher 1.
            return (last == null ? 0 : last.VoucherNo) + 1;
        }

        // The number after the highest sale invoice number (one that is not a whole number counts as 0);
        // callers take it inside a serializable transaction, so two users do not get the same one.
        public static string NextInvoiceNo(EDMSContainer db)
        {
            // ToList brings the numbers into memory so that TryParse can run. For example, "7",
            // "12" and "A3" give 12, so the next number is "13". With no invoices the result is
            // "1".
            int last = db.SaleInvs.Select(p => p.InvNo).ToList().Select(n => int.TryParse(n, out int no) ? no : 0).DefaultIfEmpty(0).Max();
            return (last + 1).ToString();
        }
    }
}
