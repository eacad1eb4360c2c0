// Plain stand-in for the DevExpress control ASPxComboBox and its ListEditItem (DevExpress is not
// served here), written from how this project calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web
{
    // A list control that also takes free text. It renders
    //   <input type="text" name="{UniqueID}" id="{ClientID}" value="{Text}" list="{ClientID}_list">
    //   <datalist id="{ClientID}_list"><option value="{item text}"> ...</datalist>
    // and on postback takes the posted text as Text, selecting the first item whose text equals
    // it (SelectedIndex -1 when none does). Items bound from a data source keep all the columns
    // of their data row, for SelectedItem.GetValue(field) after a postback.
    [ControlValueProperty("Value")]
    public class ASPxComboBox : ListControl, IPostBackDataHandler
    {
        private bool selectionChanged;
        private bool textChanged;

        public string ValueField
        {
            get { return DataValueField; }
            set { DataValueField = value; }
        }

        public string TextField
        {
            get { return DataTextField; }
            set { DataTextField = value; }
        }

        public string Caption
        {
            get { return (string)ViewState["Caption"] ?? string.Empty; }
            set { ViewState["Caption"] = value; }
        }

        // Kept but without effect: DevExpress themes are not served.
        public string Theme
        {
            get { return (string)ViewState["Theme"] ?? string.Empty; }
            set { ViewState["Theme"] = value; }
        }

        // The selected item's text, or the free text typed when no item matches it.
        public override string Text
        {
            get
            {
                int index = SelectedIndex;
                if (index >= 0)
                    return Items[index].Text;
                return (string)ViewState["FreeText"] ?? string.Empty;
            }
            set { SelectByText(value ?? string.Empty); }
        }

        // The selected item's value: the ValueField column of its data row as the data source
        // gave it (an int for an id column), or the item's Value text. Null when nothing is
        // selected. Set before the items are bound, it is kept and selected after binding.
        public object Value
        {
            get
            {
                int index = SelectedIndex;
                if (index < 0)
                    return ViewState["PendingValue"];
                object value = ItemRows.GetValue(index, ValueField);
                return value ?? Items[index].Value;
            }
            set { SelectByValue(value); }
        }

        [Browsable(false)]
        public new ListEditItem SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index < 0 ? null : new ListEditItem(this, index);
            }
        }

        private DataRows ItemRows
        {
            get { return DataRows.Load(ViewState["ItemRows"]); }
        }

        internal object GetItemValue(int index, string fieldName)
        {
            return ItemRows.GetValue(index, fieldName);
        }

        protected override void PerformDataBinding(IEnumerable dataSource)
        {
            object keptValue = Value;
            string keptText = Text;
            int firstDataItem = AppendDataBoundItems ? Items.Count : 0;

            List<object> dataItems = new List<object>();
            if (dataSource != null)
            {
                foreach (object item in dataSource)
                    dataItems.Add(item);
            }
            base.PerformDataBinding(dataSource == null ? null : dataItems);

            DataRows rows = new DataRows();
            for (int i = 0; i < firstDataItem; i++)
                rows.Add(null);
            foreach (object item in dataItems)
                rows.Add(item);
            ViewState["ItemRows"] = rows.Save();

            if (SelectedIndex < 0)
            {
                if (keptValue != null)
                    SelectByValue(keptValue);
                else if (keptText.Length > 0)
                    SelectByText(keptText);
            }
        }

        private void SelectByText(string text)
        {
            int index = -1;
            for (int i = 0; i < Items.Count && index < 0; i++)
            {
                if (Items[i].Text == text)
                    index = i;
            }
            SelectedIndex = index;
            ViewState["FreeText"] = index < 0 ? text : null;
            ViewState["PendingValue"] = null;
        }

        private void SelectByValue(object value)
        {
            string text = value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture);
            int index = -1;
            for (int i = 0; i < Items.Count && index < 0 && text != null; i++)
            {
                if (Items[i].Value == text)
                    index = i;
            }
            SelectedIndex = index;
            ViewState["FreeText"] = null;
            ViewState["PendingValue"] = index < 0 && Items.Count == 0 ? value : null;
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null)
                return false;
            int oldIndex = SelectedIndex;
            string oldText = Text;
            SelectByText(posted);
            selectionChanged = SelectedIndex != oldIndex;
            textChanged = Text != oldText;
            return selectionChanged || textChanged;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            if (selectionChanged)
                OnSelectedIndexChanged(EventArgs.Empty);
            if (textChanged)
                OnTextChanged(EventArgs.Empty);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Page != null)
                Page.VerifyRenderingInServerForm(this);
            string listId = ClientID + "_list";

            EditorRendering.RenderCaption(writer, this, Caption);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            writer.AddAttribute("list", listId);
            writer.AddAttribute(HtmlTextWriterAttribute.AutoComplete, "off");
            EditorRendering.AddInputAttributes(writer, this, IsEnabled, AutoPostBack);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Id, listId);
            writer.RenderBeginTag("datalist");
            foreach (ListItem item in Items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Text);
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    // An item of ASPxComboBox, as SelectedItem returns it.
    public class ListEditItem
    {
        private readonly ASPxComboBox owner;
        private readonly int index;

        internal ListEditItem(ASPxComboBox owner, int index)
        {
            this.owner = owner;
            this.index = index;
        }

        // The named column of the item's data row (case-insensitive), or null for an item that
        // was not bound from data.
        public object GetValue(string fieldName)
        {
            return owner.GetItemValue(index, fieldName);
        }
    }
}
