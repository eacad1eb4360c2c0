using System;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using Npgsql;
using NpgsqlTypes;

namespace Online
{
    /// <summary>
    /// Daily ledger of all accounts; parameters in order: start date, currency, end date.
    /// </summary>
    public class XtraReportDailyLedger : XtraReport
    {
        public XtraReportDailyLedger()
        {
            Parameters.Add(new Parameter { Name = "parameter1" });
            Parameters.Add(new Parameter { Name = "parameter2" });
            Parameters.Add(new Parameter { Name = "parameter3" });
        }

        // Every entry in the currency between the two dates, of whichever account.
        public override void CreateDocument()
        {
            DataSource = DataAccess.Table(@"select d.date as ""Date"", a.name as ""Account"", d.description as ""Description"",
                    d.debit as ""Debit"", d.credit as ""Credit""
                from debitcredit d left join account a on a.id = d.accountid
                where d.currency = @currency and d.date between @sDate and @eDate order by d.date, d.id",
                new NpgsqlParameter("sDate", NpgsqlDbType.Timestamp) { Value = Parameters[0].Value ?? DBNull.Value },
                new NpgsqlParameter("currency", NpgsqlDbType.Text) { Value = Parameters[1].Value ?? DBNull.Value },
                new NpgsqlParameter("eDate", NpgsqlDbType.Timestamp) { Value = Parameters[2].Value ?? DBNull.Value });
        }
    }
}
