/*
 * Declares Master, an empty class with no members or behaviour.
 */
using System.Web;
using DevExpress.Web;
using DevExpress.Web.Rendering;




namespace Online
{
    public class Master
    {
    

    }
}
