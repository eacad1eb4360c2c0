/*
 * Static DevExpress grid helper; RefreshObjects rebinds the given grid to its data source so it
 * shows current rows.
 */
using System.Web.UI.WebControls;
using DevExpress.Data.Filtering;
using DevExpress.Web;
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web.Rendering;

namespace Online
{
    public class GridViewHelper
    {
        public static void RefreshObjects(ASPxGridView grid)
        {
            grid.DataBind();
        }
    }
}
