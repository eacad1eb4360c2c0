// Plain stand-in for the DevExpress controls WebChartControl and ASPxGaugeControl (DevExpress is
// not served here), written from how this project calls them. They draw nothing: the chart shows
// its data source's rows as an HTML table, the gauge its value as text.
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;

namespace DevExpress.XtraCharts.Web
{
    // Bound like any data-bound control (DataSourceID or DataSource, then DataBind); renders
    // <table id="{ClientID}"><tr><th>{field}</th>...</tr><tr><td>{value}</td>...</tr>...</table>.
    // The rows are kept in view state, so the table survives a postback without a rebind.
    public class WebChartControl : DataBoundControl
    {
        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            base.PerformDataBinding(data);
            DataRows rows = new DataRows();
            if (data != null)
            {
                foreach (object item in data)
                    rows.Add(item);
            }
            ViewState["Rows"] = rows.Save();
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            DataRows.Load(ViewState["Rows"]).RenderTable(writer);
        }
    }
}

namespace DevExpress.Web.ASPxGauges
{
    // Renders <span id="{ClientID}">{Value}</span>.
    public class ASPxGaugeControl : Label
    {
        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
