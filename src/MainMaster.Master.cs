/*
 * Points the left navigation's XML data source at a file chosen by the request's subdomain.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Online
{
    public partial class MainMaster : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            
            // The host's first dot-separated label picks the file: client1.a.b gives
            // ~/App_Data/client1.xml, and a host with no dot, such as localhost, uses its whole
            // name.
            string domain = System.Web.HttpContext.Current.Request.Url.Host;
                    string[] parts = domain.Split('.');
                    string sub = parts[0];
      XmlDataSourceLeft.DataFile = "~/App_Data/" + sub + ".xml";

             

        }
    }
}
