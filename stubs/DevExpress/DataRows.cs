// Plain stand-in helper for the DevExpress data-bound controls (DevExpress is not served here),
// written from how this project calls them: it keeps the field values of the rows a control was
// bound to, so that the grid, combo box, chart and report viewer can read them back by field
// name after a postback (through view state) or render them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;

namespace DevExpress.Web
{
    internal sealed class DataRows
    {
        private string[] fields = new string[0];
        private readonly List<object[]> rows = new List<object[]>();

        public int Count
        {
            get { return rows.Count; }
        }

        public string[] Fields
        {
            get { return fields; }
        }

        // Reads every row of a data source: a DataTable, a DataView, or any list of objects.
        public static DataRows From(object dataSource)
        {
            DataRows result = new DataRows();
            IListSource listSource = dataSource as IListSource;
            IEnumerable items = listSource != null ? listSource.GetList() : dataSource as IEnumerable;
            if (items == null || dataSource is string)
                return result;
            foreach (object item in items)
                result.Add(item);
            return result;
        }

        // Adds one data item (a DataRowView, a data record or an object); a null item adds an
        // empty row, so that rows stay aligned with a control's items.
        public void Add(object dataItem)
        {
            if (dataItem == null)
            {
                rows.Add(null);
                return;
            }
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(dataItem);
            if (fields.Length == 0)
            {
                fields = new string[properties.Count];
                for (int i = 0; i < properties.Count; i++)
                    fields[i] = properties[i].Name;
            }
            object[] values = new object[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                PropertyDescriptor property = properties.Find(fields[i], true);
                object value = property == null ? null : property.GetValue(dataItem);
                values[i] = value is DBNull ? null : value;
            }
            rows.Add(values);
        }

        // Field names are matched without regard to case: PostgreSQL folds unquoted column
        // names to lower case, while the code asks for "AccountId".
        public object GetValue(int row, string field)
        {
            if (row < 0 || row >= rows.Count || rows[row] == null || field == null)
                return null;
            for (int i = 0; i < fields.Length; i++)
            {
                if (string.Equals(fields[i], field, StringComparison.OrdinalIgnoreCase))
                    return rows[row][i];
            }
            return null;
        }

        public object Save()
        {
            object[] saved = new object[rows.Count];
            for (int i = 0; i < rows.Count; i++)
                saved[i] = rows[i];
            return new Pair(fields, saved);
        }

        public static DataRows Load(object state)
        {
            DataRows result = new DataRows();
            Pair pair = state as Pair;
            if (pair == null)
                return result;
            result.fields = (string[])pair.First;
            foreach (object row in (object[])pair.Second)
                result.rows.Add((object[])row);
            return result;
        }

        // Writes the rows as an HTML table with a header row of field names.
        public void RenderTable(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (string field in fields)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(field);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            foreach (object[] row in rows)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                for (int i = 0; i < fields.Length; i++)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(row == null ? string.Empty : Convert.ToString(row[i]));
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}
