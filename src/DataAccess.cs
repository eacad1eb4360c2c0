using System.Data;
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
            using (var adapter = new NpgsqlDataAdapter(sql, ConnectionStringProvider.GetConnectionString()))
            {
                adapter.SelectCommand.Parameters.AddRange(parameters);
                adapter.Fill(table);
            }
            return table;
        }
    }
}
