// Plain stand-in for the DevExpress controls ASPxWebControl, ASPxTextEdit, ASPxTextBox,
// ASPxDateEdit, ASPxLabel, ASPxButton, ASPxCheckBox, ASPxPanel, ASPxPopupControl and
// PopupControlContentControl (DevExpress is not served here), written from how this project
// calls them. Each derives from its nearest System.Web control and adds only what the project
// uses.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    // Global.asax subscribes to CallbackError. The stand-in makes no callbacks, so it is never
    // raised.
    public static class ASPxWebControl
    {
#pragma warning disable 67
        public static event EventHandler CallbackError;
#pragma warning restore 67
    }

    // A text box with a caption before it and, when IsValid is false, its ErrorText after it.
    public abstract class ASPxTextEdit : TextBox
    {
        private bool isValid = true;

        public string Caption
        {
            get { return (string)ViewState["Caption"] ?? string.Empty; }
            set { ViewState["Caption"] = value; }
        }

        public string ErrorText
        {
            get { return (string)ViewState["ErrorText"] ?? string.Empty; }
            set { ViewState["ErrorText"] = value; }
        }

        // Not kept across requests: true on each request until the code sets it false.
        [Browsable(false)]
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        // Kept but without effect: DevExpress themes are not served.
        public string Theme
        {
            get { return (string)ViewState["Theme"] ?? string.Empty; }
            set { ViewState["Theme"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            EditorRendering.RenderCaption(writer, this, Caption);
            base.Render(writer);
            if (!IsValid)
                EditorRendering.RenderError(writer, ErrorText);
        }
    }

    public class ASPxTextBox : ASPxTextEdit
    {
    }

    // Renders <input type="datetime-local" step="1" name="{UniqueID}" value="yyyy-MM-ddTHH:mm:ss">
    // (written here: Mono's TextBox renders only the older text modes). The posted text is parsed
    // with the invariant culture, so "2024-05-31T14:30:00", "2024-05-31T14:30" and "2024-05-31"
    // are all read. Value is a DateTime, or null when the box is empty or unreadable.
    [ControlValueProperty("Value")]
    public class ASPxDateEdit : ASPxTextEdit
    {
        private const string Format = "yyyy-MM-dd'T'HH:mm:ss";

        public object Value
        {
            get
            {
                DateTime date;
                if (DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date;
                return null;
            }
            set
            {
                Text = value == null
                    ? string.Empty
                    : Convert.ToDateTime(value, CultureInfo.InvariantCulture).ToString(Format, CultureInfo.InvariantCulture);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Page != null)
            {
                Page.VerifyRenderingInServerForm(this);
                Page.ClientScript.RegisterForEventValidation(UniqueID);
            }
            EditorRendering.RenderCaption(writer, this, Caption);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "datetime-local");
            writer.AddAttribute("step", "1");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            EditorRendering.AddInputAttributes(writer, this, IsEnabled, AutoPostBack);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            if (!IsValid)
                EditorRendering.RenderError(writer, ErrorText);
        }
    }

    public class ASPxLabel : Label
    {
        public object Value
        {
            get { return Text; }
        }
    }

    public class ASPxButton : Button
    {
        // Kept but without effect: DevExpress themes are not served.
        public string Theme
        {
            get { return (string)ViewState["Theme"] ?? string.Empty; }
            set { ViewState["Theme"] = value; }
        }
    }

    public class ASPxCheckBox : CheckBox
    {
    }

    public class ASPxPanel : Panel
    {
    }

    // Shown in place, as a plain panel: the stand-in has no client script to pop it up.
    public class ASPxPopupControl : Panel
    {
    }

    public class PopupControlContentControl : Panel
    {
    }

    internal static class EditorRendering
    {
        public static void RenderCaption(HtmlTextWriter writer, Control editor, string caption)
        {
            if (string.IsNullOrEmpty(caption))
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.For, editor.ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Label);
            writer.WriteEncodedText(caption);
            writer.RenderEndTag();
        }

        // The attributes an input shares with WebControl: disabled, onchange for AutoPostBack,
        // style and class, and the Attributes collection.
        public static void AddInputAttributes(HtmlTextWriter writer, WebControl editor, bool enabled, bool autoPostBack)
        {
            if (!enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (autoPostBack && editor.Page != null)
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange, editor.Page.ClientScript.GetPostBackEventReference(editor, string.Empty));
            if (editor.ControlStyleCreated)
                editor.ControlStyle.AddAttributesToRender(writer, editor);
            editor.Attributes.AddAttributes(writer);
        }

        public static void RenderError(HtmlTextWriter writer, string errorText)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "dxeErrorText");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "red");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.WriteEncodedText(errorText);
            writer.RenderEndTag();
        }
    }
}
