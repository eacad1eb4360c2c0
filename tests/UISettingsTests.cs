using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xunit;

namespace Online.Tests
{
    // Stored UI settings: the site caches them all at the first page that applies them, so the
    // setting is stored as the test assembly loads, before any test opens such a page.
    public class UISettingsTests
    {
        [ModuleInitializer]
        internal static void StoreSetting() =>
            WebFormsClient.Scalar("insert into ui_setting (formname, controlid, propertyname, propertyvalue) values ('frmSale', 'txtCustName', 'Width', '150px')");

        [Fact]
        public async Task StoredWidthIsAppliedToTheControl()
        {
            var web = new WebFormsClient();
            await web.NewUser("uis");
            await web.Get("frmSale.aspx");
            Assert.Contains("width:150px", web.Input("txtCustName"));
        }
    }
}
