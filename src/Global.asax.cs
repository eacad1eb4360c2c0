/*
 * ASP.NET application and session lifecycle hooks. Only startup does any work: it routes
 * DevExpress callback errors to Application_Error, whose body is empty.
 */
using DevExpress.Utils;
using DevExpress.Web;
using System;
using System.Web;
using System.Web.SessionState;

namespace Online
{
    public class Global_asax : System.Web.HttpApplication
    {

        void Application_Start(object sender, EventArgs e)
        {
            // CallbackError is a static event, so this one subscription covers callbacks from
            // every DevExpress control.
            ASPxWebControl.CallbackError += new EventHandler(Application_Error);
            
        }

        void Application_End(object sender, EventArgs e)
        {
        }

        void Application_Error(object sender, EventArgs e)
        {
        }

        void Session_Start(object sender, EventArgs e)
        {
        }

        void Session_End(object sender, EventArgs e)
        {
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Matches two subdomain strings exactly and case-sensitively; any other value, null
        /// included, throws.
        /// </summary>
        int GetTenantIdFromSubdomain(string subdomain)
        {
            
            if (subdomain == "client1")
                return 1;
            
            if (subdomain == "localhost")
                return 2;

            throw new Exception("Unknown tenant");
        }
    }
}
