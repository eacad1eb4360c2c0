// Plain stand-in for the DevExpress control ASPxGridView and its GridViewTemplates,
// GridViewDetailRowTemplateContainer, GridViewRowType and ASPxGridViewTableRowEventArgs
// (DevExpress is not served here), written from how this project calls it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.Data;

namespace DevExpress.Web
{
    // A GridView that keeps the field values of its rows in view state, so that GetRowValues
    // answers after a postback without a rebind.
    //
    // Focus and selection are one: a click on a data row runs __doPostBack('{UniqueID}',
    // 'Select$' + rowIndex), GridView's own select command, which sets SelectedIndex (which
    // FocusedRowIndex returns) and raises SelectionChanged. A visible index is the row's index on
    // the page shown.
    //
    // With Templates.DetailRow set, each data row is followed by a detail row holding an instance
    // of the template; a grid inside it reads its master row with GetMasterRowKeyValue and
    // GetMasterRowFieldValues (from its BeforePerformDataSelect handler, say).
    public class ASPxGridView : GridView
    {
        private static readonly object EventSelectionChanged = new object();
        private static readonly object EventBeforePerformDataSelect = new object();
        private static readonly object EventHtmlRowPrepared = new object();
        private static readonly object EventRowDeleted = new object();

        private readonly GridViewTemplates templates = new GridViewTemplates();
        private DataRows rowValues;
        private bool creatingBoundRows;

        // The key column: GridView's DataKeyNames, so that a delete passes it to the data source.
        public string KeyFieldName
        {
            get { return DataKeyNames.Length > 0 ? DataKeyNames[0] : string.Empty; }
            set { DataKeyNames = string.IsNullOrEmpty(value) ? new string[0] : new[] { value }; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridViewTemplates Templates
        {
            get { return templates; }
        }

        [Browsable(false)]
        public int FocusedRowIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public event EventHandler SelectionChanged
        {
            add { Events.AddHandler(EventSelectionChanged, value); }
            remove { Events.RemoveHandler(EventSelectionChanged, value); }
        }

        public event EventHandler BeforePerformDataSelect
        {
            add { Events.AddHandler(EventBeforePerformDataSelect, value); }
            remove { Events.RemoveHandler(EventBeforePerformDataSelect, value); }
        }

        // Raised for each data row as the grid renders.
        public event ASPxGridViewTableRowEventHandler HtmlRowPrepared
        {
            add { Events.AddHandler(EventHtmlRowPrepared, value); }
            remove { Events.RemoveHandler(EventHtmlRowPrepared, value); }
        }

        // Raised after a row was deleted through the data source's DeleteCommand (a CommandField
        // with ShowDeleteButton in Columns), in place of GridView's RowDeleted.
        public new event ASPxDataDeletedEventHandler RowDeleted
        {
            add { Events.AddHandler(EventRowDeleted, value); }
            remove { Events.RemoveHandler(EventRowDeleted, value); }
        }

        private DataRows RowValues
        {
            get
            {
                if (rowValues == null)
                    rowValues = DataRows.Load(ViewState["RowValues"]);
                return rowValues;
            }
        }

        // One field gives its value, several give an object[]; null for a row that is not there.
        // Field names are matched without regard to case.
        public object GetRowValues(int visibleIndex, params string[] fieldNames)
        {
            if (fieldNames.Length == 1)
                return RowValues.GetValue(visibleIndex, fieldNames[0]);
            object[] values = new object[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
                values[i] = RowValues.GetValue(visibleIndex, fieldNames[i]);
            return values;
        }

        // For a grid inside a detail row: the master row's KeyFieldName value.
        public object GetMasterRowKeyValue()
        {
            GridViewDetailRowTemplateContainer container = FindDetailRowContainer();
            return container == null
                ? null
                : container.Grid.GetRowValues(container.VisibleIndex, container.Grid.KeyFieldName);
        }

        // For a grid inside a detail row: fields of the master row, as GetRowValues gives them.
        public object GetMasterRowFieldValues(params string[] fieldNames)
        {
            GridViewDetailRowTemplateContainer container = FindDetailRowContainer();
            return container == null ? null : container.Grid.GetRowValues(container.VisibleIndex, fieldNames);
        }

        private GridViewDetailRowTemplateContainer FindDetailRowContainer()
        {
            for (Control parent = Parent; parent != null; parent = parent.Parent)
            {
                GridViewDetailRowTemplateContainer container = parent as GridViewDetailRowTemplateContainer;
                if (container != null)
                    return container;
            }
            return null;
        }

        protected override void PerformSelect()
        {
            EventHandler handler = (EventHandler)Events[EventBeforePerformDataSelect];
            if (handler != null)
                handler(this, EventArgs.Empty);
            base.PerformSelect();
        }

        // The grids of all detail rows share one data source, whose parameters change from row to
        // row as each grid selects. A detail grid is bound with its master row, so it ignores the
        // data source's change notices, which would otherwise rebind the grids in turn for ever.
        protected override void OnDataSourceViewChanged(object sender, EventArgs e)
        {
            if (FindDetailRowContainer() == null)
                base.OnDataSourceViewChanged(sender, e);
        }

        protected override int CreateChildControls(IEnumerable dataSource, bool dataBinding)
        {
            if (dataBinding)
                rowValues = new DataRows();
            creatingBoundRows = dataBinding;
            try
            {
                return base.CreateChildControls(dataSource, dataBinding);
            }
            finally
            {
                creatingBoundRows = false;
                if (dataBinding)
                    ViewState["RowValues"] = rowValues.Save();
            }
        }

        protected override GridViewRow CreateRow(int rowIndex, int dataSourceIndex, DataControlRowType rowType, DataControlRowState rowState)
        {
            if (rowType == DataControlRowType.DataRow)
                return new DataRowWithDetail(rowIndex, dataSourceIndex, rowType, rowState);
            return base.CreateRow(rowIndex, dataSourceIndex, rowType, rowState);
        }

        protected override void InitializeRow(GridViewRow row, DataControlField[] fields)
        {
            base.InitializeRow(row, fields);
            DataRowWithDetail dataRow = row as DataRowWithDetail;
            if (dataRow == null || templates.DetailRow == null)
                return;
            GridViewDetailRowTemplateContainer container = new GridViewDetailRowTemplateContainer(this, row.RowIndex);
            templates.DetailRow.InstantiateIn(container);
            TableCell cell = new TableCell();
            cell.ColumnSpan = Math.Max(1, row.Cells.Count);
            cell.Controls.Add(container);
            row.Cells.Add(cell);
            dataRow.DetailCell = cell;
        }

        // Row values are taken as each row is created, before the row (and any detail grid in
        // it) is bound.
        protected override void OnRowCreated(GridViewRowEventArgs e)
        {
            if (creatingBoundRows && e.Row.RowType == DataControlRowType.DataRow)
                rowValues.Add(e.Row.DataItem);
            base.OnRowCreated(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EventHandler handler = (EventHandler)Events[EventSelectionChanged];
            if (handler != null)
                handler(this, e);
        }

        protected override void OnRowDeleted(GridViewDeletedEventArgs e)
        {
            base.OnRowDeleted(e);
            ASPxDataDeletedEventHandler handler = (ASPxDataDeletedEventHandler)Events[EventRowDeleted];
            if (handler != null)
                handler(this, new ASPxDataDeletedEventArgs());
        }

        protected override void Render(HtmlTextWriter writer)
        {
            ASPxGridViewTableRowEventHandler handler = (ASPxGridViewTableRowEventHandler)Events[EventHtmlRowPrepared];
            foreach (GridViewRow row in Rows)
            {
                if (Page != null)
                {
                    // Clicks on links and inputs inside the row keep their own meaning.
                    string select = Page.ClientScript.GetPostBackEventReference(this, "Select$" + row.RowIndex, true);
                    row.Attributes["onclick"] = "if(!event.target.closest('a,input,button,select,textarea,label')){" + select + ";}";
                }
                if (handler != null)
                    handler(this, new ASPxGridViewTableRowEventArgs(this, row, row.RowIndex));
            }
            base.Render(writer);
        }

        // A data row that renders its detail cell, if it has one, as a row of its own after it.
        private sealed class DataRowWithDetail : GridViewRow
        {
            public DataRowWithDetail(int rowIndex, int dataItemIndex, DataControlRowType rowType, DataControlRowState rowState)
                : base(rowIndex, dataItemIndex, rowType, rowState)
            {
            }

            public TableCell DetailCell { get; set; }

            protected override void RenderChildren(HtmlTextWriter writer)
            {
                foreach (Control cell in Controls)
                {
                    if (cell != DetailCell)
                        cell.RenderControl(writer);
                }
            }

            protected override void Render(HtmlTextWriter writer)
            {
                base.Render(writer);
                if (DetailCell == null)
                    return;
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                DetailCell.RenderControl(writer);
                writer.RenderEndTag();
            }
        }
    }

    public class GridViewTemplates
    {
        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(GridViewDetailRowTemplateContainer))]
        public ITemplate DetailRow { get; set; }
    }

    // Holds one instance of the DetailRow template, under the master row it details.
    public class GridViewDetailRowTemplateContainer : Control
    {
        internal GridViewDetailRowTemplateContainer(ASPxGridView grid, int visibleIndex)
        {
            Grid = grid;
            VisibleIndex = visibleIndex;
        }

        internal ASPxGridView Grid { get; private set; }

        internal int VisibleIndex { get; private set; }
    }

    public enum GridViewRowType
    {
        Data
    }

    public delegate void ASPxGridViewTableRowEventHandler(object sender, ASPxGridViewTableRowEventArgs e);

    public class ASPxGridViewTableRowEventArgs : EventArgs
    {
        private readonly ASPxGridView grid;

        internal ASPxGridViewTableRowEventArgs(ASPxGridView grid, TableRow row, int visibleIndex)
        {
            this.grid = grid;
            Row = row;
            VisibleIndex = visibleIndex;
        }

        public GridViewRowType RowType
        {
            get { return GridViewRowType.Data; }
        }

        public int VisibleIndex { get; private set; }

        // The row's <tr>: setting its BackColor colours the row.
        public TableRow Row { get; private set; }

        public object GetValue(string fieldName)
        {
            return grid.GetRowValues(VisibleIndex, fieldName);
        }
    }
}

namespace DevExpress.Web.Data
{
    public delegate void ASPxDataDeletedEventHandler(object sender, ASPxDataDeletedEventArgs e);

    // The project's RowDeleted handlers read nothing from it.
    public class ASPxDataDeletedEventArgs : EventArgs
    {
    }
}
