using System;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Npgsql;
using NpgsqlTypes;

namespace Online
{
    /// <summary>
    /// Account ledger; parameters in order: start date, account, end date (parameter6), currency (parameter1).
    /// </summary>
    public class XtraReport1 : XtraReport
    {
        public XtraReport1()
        {
            Parameters.Add(new Parameter { Name = "parameter4" });
            Parameters.Add(new Parameter { Name = "parameter5" });
            Parameters.Add(new Parameter { Name = "parameter6" });
            Parameters.Add(new Parameter { Name = "parameter1" });
        }

        // Each entry of the account in the currency between the two dates, with the running
        // balance (debit - credit) of the account's entries in that currency up to it.
        public override void CreateDocument()
        {
            DataSource = DataAccess.Table(@"select ""Date"", ""Description"", ""Debit"", ""Credit"", ""Balance"" from (
                    select id, date as ""Date"", description as ""Description"", debit as ""Debit"", credit as ""Credit"",
                        sum(debit - credit) over (order by date, id) as ""Balance""
                    from debitcredit where accountid = @account and currency = @currency) l
                where ""Date"" between @sDate and @eDate order by ""Date"", id",
                new NpgsqlParameter("sDate", NpgsqlDbType.Timestamp) { Value = Parameters[0].Value ?? DBNull.Value },
                new NpgsqlParameter("account", NpgsqlDbType.Integer) { Value = Parameters[1].Value == null ? (object)DBNull.Value : Convert.ToInt32(Parameters[1].Value) },
                new NpgsqlParameter("eDate", NpgsqlDbType.Timestamp) { Value = Parameters["parameter6"].Value ?? DBNull.Value },
                new NpgsqlParameter("currency", NpgsqlDbType.Text) { Value = Parameters["parameter1"].Value ?? DBNull.Value });
        }
    }
}
