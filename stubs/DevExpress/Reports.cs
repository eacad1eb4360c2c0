// Plain stand-in for the DevExpress report types XtraReport, Parameter, ParameterCollection and
// the ASPxDocumentViewer control (DevExpress is not served here), written from how this project
// calls them. There is no layout engine: a report is its parameters and its data rows, and the
// viewer shows both as HTML.
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace DevExpress.XtraReports.UI
{
    using DevExpress.XtraReports.Parameters;

    // A report subclass adds its parameters in its constructor
    // (Parameters.Add(new Parameter { Name = "parameter1" })) and overrides CreateDocument to set
    // DataSource (a DataTable, a DataView or a list of objects) from the parameter values.
    public class XtraReport
    {
        private readonly ParameterCollection parameters = new ParameterCollection();

        public ParameterCollection Parameters
        {
            get { return parameters; }
        }

        public object DataSource { get; set; }

        public virtual void CreateDocument()
        {
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    // Indexed by position or by name; a name that is not there gives null.
    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter this[string name]
        {
            get
            {
                foreach (Parameter parameter in this)
                {
                    if (parameter.Name == name)
                        return parameter;
                }
                return null;
            }
        }
    }
}

namespace DevExpress.XtraReports.Web
{
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web;
    using DevExpress.XtraReports.UI;
    using Parameter = DevExpress.XtraReports.Parameters.Parameter;

    // Renders the report it is given as
    //   <div id="{ClientID}"><table class="dxrd-parameters"><tr><th>{name}</th><td>{value}</td></tr>...</table>
    //   <table class="dxrd-rows"><tr><th>{field}</th>...</tr><tr><td>{value}</td>...</tr>...</table></div>
    // and nothing inside the div without a report. The report is not kept across requests: the
    // page sets it on each one (in the viewer's Load handler).
    public class ASPxDocumentViewer : WebControl
    {
        public ASPxDocumentViewer()
            : base(HtmlTextWriterTag.Div)
        {
        }

        public XtraReport Report { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Report == null)
                return;

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxrd-parameters");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            foreach (Parameter parameter in Report.Parameters)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(parameter.Name ?? string.Empty);
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Convert.ToString(parameter.Value, CultureInfo.CurrentCulture));
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxrd-rows");
            DataRows.From(Report.DataSource).RenderTable(writer);
        }
    }
}
