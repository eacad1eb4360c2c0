/*
 * Picks the tenant database from the first label of the request's host name and opens an Entity
 * Framework context on it. GetTenantContext chains the two static steps. GetConnectionString maps
 * the subdomain to a named connection string in configuration, and BuildEntityConnectionString
 * wraps that string with the Npgsql provider and the embedded EDMS model metadata. The resulting
 * string constructs the EDMSContainer.
 */
using System;
using System.Data.EntityClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Data.SqlClient;

namespace Online
{
    public class ConnectionStringProvider
    {

        public static string GetConnectionString()
        {
            // This needs a live HTTP request, because HttpContext.Current is read directly.
            // Uri.Host excludes the port, so localhost:5000 gives localhost.
            var domain = System.Web.HttpContext.Current.Request.Url.Host;
            var subDomain = domain.Split(new char[] { '.' })[0];
            // For example, host Mde.Example.org splits to Mde, lowercases to mde and returns the
            // IxvoNorNiaConnectionString entry. A host with no dot, such as localhost, is its own
            // first label.
            switch (subDomain.ToLower())
            {
                case "accounts" :
                    return System.Configuration.ConfigurationManager.ConnectionStrings["IxvoNorAccountsConnectionString"].ConnectionString;
                case "garvivan":
                    return System.Configuration.ConfigurationManager.ConnectionStrings["IxvoNorGarvivanConnectionString"].ConnectionString;
                case "mde":
                    return  System.Configuration.ConfigurationManager.ConnectionStrings["IxvoNorNiaConnectionString"].ConnectionString;
                 
                case "ssa":
                    return System.Configuration.ConfigurationManager.ConnectionStrings["IxvoNorSSAConnectionString"].ConnectionString;
              
                case "teltetra":
                    return System.Configuration.ConfigurationManager.ConnectionStrings["IxvoNorDBConnectionString"].ConnectionString;
                 
                // Local runs use the same connection string as the ssa tenant.
                case "localhost":
                     return System.Configuration.ConfigurationManager.ConnectionStrings["IxvoNorSSAConnectionString"].ConnectionString;
                default:
                    // Any first label not listed above ends the request here, including the label
                    // 10 from a bare address such as 10.0.0.1.
                    throw new Exception("Unknown tenant or invalid subdomain");
            }
        }

        public static string BuildEntityConnectionString(string providerConnectionString)
        {
            EntityConnectionStringBuilder e = new EntityConnectionStringBuilder();
            //provider -> What adonetprovider ?
            e.Provider = "Npgsql";
            //provider connection string -> Which database on which server ?
            e.ProviderConnectionString = providerConnectionString;

            //metadata -> Where is metadata (MSL, SSDL, CSDL)?
            e.Metadata = "res://*/EDMS.csdl|" +
                          "res://*/EDMS.ssdl|" +
                          "res://*/EDMS.msl";


            // ToString joins the provider, the provider connection string and the metadata into
            // the single keyword string that EDMSContainer's constructor accepts.
            return e.ToString();
        }

        public  EDMSContainer GetTenantContext(string subdomain)
        {
            var connectionString = GetConnectionString();
            var entityConnectionString = BuildEntityConnectionString(connectionString);
           
            return new EDMSContainer(entityConnectionString);
        }
    }
}
