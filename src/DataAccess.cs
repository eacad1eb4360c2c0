using System.Web.Security;

namespace Online
{
    public class DataAccess
    {
        public DataAccess()
        {
          
        }
    }
}
