// Stand-in for DevExpress.XtraGrid: a GridControl showing its GridView through a DataGridView, with plain exports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
    }

    // Shows MainView's columns of DataSource in a read-only DataGridView.
    public class GridControl : Control, ISupportInitialize
    {
        object dataSource; BaseView mainView;
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = SystemColors.Window
        };

        public GridControl()
        {
            Controls.Add(Grid);
            Grid.CellFormatting += delegate (object s, DataGridViewCellFormattingEventArgs e) { GridView v = mainView as GridView; if (v != null) v.FormatCell(e); };
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public Controls.GridControlNavigator EmbeddedNavigator { get; } = new Controls.GridControlNavigator();
        public BaseView DefaultView { get { return MainView; } }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; RefreshView(); }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                GridView v = mainView as GridView;
                if (v != null && v.Columns.Count == 0) v.PopulateColumns();
                else RefreshView();
            }
        }

        internal IList List { get { return ListBindingHelper.GetList(dataSource) as IList; } }

        // Rebuilds the shown columns from the view and binds the data.
        internal void RefreshView()
        {
            GridView v = mainView as GridView;
            if (v == null) return;
            Grid.DataSource = null;
            Grid.Columns.Clear();
            foreach (GridColumn c in v.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex))
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn { DataPropertyName = c.FieldName, HeaderText = c.GetCaption(), Name = c.FieldName, Tag = c };
                col.SortMode = v.OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                if (c.Width > 0) col.Width = c.Width;
                Grid.Columns.Add(col);
            }
            v.ApplyOptions(Grid);
            Grid.DataSource = dataSource;
        }

        public void BeginInit() { }
        public void EndInit() { RefreshView(); }
    }
}

namespace DevExpress.XtraGrid.Controls
{
    public class GridControlNavigator : DevExpress.XtraEditors.ControlNavigator { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridView View { get; internal set; }
        internal string GetCaption() { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; }
        public override string ToString() { return GetCaption(); }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;
        internal GridColumnCollection(GridView view) { this.view = view; }
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item) { item.View = view; base.InsertItem(index, item); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public abstract void PopulateColumns();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance)
        {
            RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; Appearance = appearance;
        }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object CellValue { get; }
        public string DisplayText { get; set; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>
    /// Only ColumnAutoWidth, ShowIndicator, ShowHorzLines, ShowColumnHeaders and
    /// EnableAppearanceOddRow are read here, by ApplyOptions. No group panel, footer or filter
    /// panel is ever drawn, unlike DevExpress, which shows the group panel by default.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowFooter { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }
    /// <summary>
    /// Only Editable is read here: ApplyOptions sets the grid's ReadOnly from it. ReadOnly is
    /// stored but never read, whereas in DevExpress ReadOnly set to true also stops cell values
    /// from being changed.
    /// </summary>
    public class GridOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } }
    /// <summary>
    /// Only AllowSort, AllowColumnMoving and AllowColumnResizing are read. There is no filtering,
    /// grouping or quick column hiding here, unlike DevExpress, where these are allowed by default.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }
    public class OptionsColumnLayout { public bool AddNewColumns { get; set; } = true; public bool RemoveOldColumns { get; set; } = true; }
    public class GridOptionsLayout { public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout(); }
    /// <summary>
    /// Nothing reads these settings, so the grid stays single-row selection whatever MultiSelect
    /// holds, unlike DevExpress, where MultiSelect set to true lets several rows be selected.
    /// </summary>
    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool MultiSelect { get; set; }
    }
    public class GridViewAppearances
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
    }

    public class GridView : BaseView
    {
        public const int InvalidRowHandle = int.MinValue;
        public GridView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// Stored only; the DataGridView draws its own focus rectangle whatever this holds.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        DataGridView Grid { get { return GridControl != null && GridControl.MainView == this ? GridControl.Grid : null; } }

        // One column per field of the grid's data source.
        public override void PopulateColumns()
        {
            Columns.Clear();
            if (GridControl != null && GridControl.DataSource != null)
            {
                int i = 0;
                foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(GridControl.DataSource))
                    Columns.Add(new GridColumn { FieldName = pd.Name, Caption = pd.DisplayName, Name = "col" + pd.Name, VisibleIndex = i++ });
            }
            if (GridControl != null) GridControl.RefreshView();
        }

        public int RowCount { get { DataGridView g = Grid; if (g != null && g.RowCount > 0) return g.RowCount; IList l = GridControl?.List; return l == null ? 0 : l.Count; } }

        public int FocusedRowHandle
        {
            get { DataGridView g = Grid; return g != null && g.CurrentCell != null ? g.CurrentCell.RowIndex : InvalidRowHandle; }
            set
            {
                DataGridView g = Grid;
                DataGridViewColumn col = g?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (col != null && value >= 0 && value < g.RowCount) g.CurrentCell = g.Rows[value].Cells[col.Index];
            }
        }

        // Rows in the order shown (sorted by the user), or in list order before the grid is bound.
        object RowItem(int row)
        {
            DataGridView g = Grid;
            if (g != null && row >= 0 && row < g.RowCount && g.Rows[row].DataBoundItem != null) return g.Rows[row].DataBoundItem;
            IList l = GridControl?.List;
            return l != null && row >= 0 && row < l.Count ? l[row] : null;
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object item = RowItem(rowHandle);
            if (item == null || GridControl == null) return null;
            PropertyDescriptor pd = ListBindingHelper.GetListItemProperties(GridControl.DataSource).Find(fieldName, true);
            return pd == null ? null : pd.GetValue(item);
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetRowCellValue(rowHandle, column.FieldName); }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return column.DisplayFormat.Format(GetRowCellValue(rowHandle, column)); }

        public void BestFitColumns() { Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
        public void MoveLast()
        {
            DataGridView g = Grid;
            if (g == null || g.RowCount == 0) return;
            FocusedRowHandle = g.RowCount - 1;
            if (g.IsHandleCreated) g.FirstDisplayedScrollingRowIndex = g.RowCount - 1;
        }

        internal void ApplyOptions(DataGridView g)
        {
            g.ReadOnly = !OptionsBehavior.Editable;
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            g.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            g.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            g.AllowUserToResizeColumns = OptionsCustomization.AllowColumnResizing;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            g.CellBorderStyle = OptionsView.ShowHorzLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleVertical;
            // A fixed light grey is used here, where DevExpress takes the odd-row colour from the
            // view's appearance.
            if (OptionsView.EnableAppearanceOddRow) g.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(242, 242, 242);
            if (Appearance.FocusedRow.Options.UseBackColor) g.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (Appearance.FocusedRow.Options.UseBackColor && Appearance.FocusedRow.BackColor.A == 0) g.DefaultCellStyle.SelectionForeColor = g.DefaultCellStyle.ForeColor;   // a see-through focus keeps the text's colour
        }

        // Display format, then the code's custom draw (colours, text) for each shown cell.
        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn col = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (col == null) return;
            object raw = e.Value;
            string text = col.DisplayFormat.Format(raw);
            // The event is raised from DataGridView.CellFormatting, not while painting, with a
            // fresh AppearanceObject each time. Only the text, back colour, fore colour and font
            // are taken back, and Handled is ignored, so default drawing always follows. In
            // DevExpress, setting Handled skips the default painting.
            if (CustomDrawCell != null)
            {
                AppearanceObject ap = new AppearanceObject();
                RowCellCustomDrawEventArgs a = new RowCellCustomDrawEventArgs(e.RowIndex, col, raw, text, ap);
                CustomDrawCell(this, a);
                text = a.DisplayText;
                if (ap.Options.UseBackColor && !ap.BackColor.IsEmpty) e.CellStyle.BackColor = ap.BackColor;
                if (ap.Options.UseForeColor && !ap.ForeColor.IsEmpty) e.CellStyle.ForeColor = ap.ForeColor;
                if (ap.Options.UseFont && ap.Font != null) e.CellStyle.Font = ap.Font;
            }
            e.Value = text;
            e.FormattingApplied = true;
        }

        // The shown table as text: header row, then one row per record.
        List<string[]> Table()
        {
            List<GridColumn> cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
            List<string[]> rows = new List<string[]> { cols.Select(c => c.GetCaption()).ToArray() };
            for (int r = 0; r < RowCount; r++) rows.Add(cols.Select(c => GetRowCellDisplayText(r, c)).ToArray());
            return rows;
        }

        public void ExportToText(string file) { File.WriteAllLines(file, Table().Select(r => string.Join("\t", r))); }
        public void ExportToHtml(string file) { File.WriteAllText(file, Html(), Encoding.UTF8); }
        /// <summary>
        /// Writes the same HTML table as ExportToHtml under the given file name, whereas DevExpress
        /// writes an Excel XLS workbook.
        /// </summary>
        public void ExportToXls(string file) { File.WriteAllText(file, Html(), Encoding.UTF8); }
        public void ExportToMht(string file)
        {
            string html = Convert.ToBase64String(Encoding.UTF8.GetBytes(Html()), Base64FormattingOptions.InsertLineBreaks);
            File.WriteAllText(file, "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"part\"\r\n\r\n--part\r\nContent-Type: text/html; charset=utf-8\r\n" +
                "Content-Transfer-Encoding: base64\r\n\r\n" + html + "\r\n--part--\r\n");
        }

        string Html()
        {
            StringBuilder sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">\n");
            List<string[]> rows = Table();
            for (int r = 0; r < rows.Count; r++)
            {
                string tag = r == 0 ? "th" : "td";
                sb.Append("<tr>");
                foreach (string cell in rows[r]) sb.Append('<').Append(tag).Append('>').Append(WebUtility.HtmlEncode(cell)).Append("</").Append(tag).Append('>');
                sb.Append("</tr>\n");
            }
            return sb.Append("</table></body></html>\n").ToString();
        }

        public void ExportToRtf(string file)
        {
            StringBuilder sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\fs18\n");
            foreach (string[] row in Table())
            {
                sb.Append("\\trowd");
                for (int c = 0; c < row.Length; c++) sb.Append("\\cellx").Append((c + 1) * 1800);
                foreach (string cell in row) sb.Append("\\intbl ").Append(RtfText(cell)).Append("\\cell");
                sb.Append("\\row\n");
            }
            File.WriteAllText(file, sb.Append('}').ToString(), Encoding.ASCII);
        }

        static string RtfText(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch > 127) sb.Append("\\u").Append((int)ch).Append('?');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        // A PDF of the table as lines of fixed-width text, 60 lines a page.
        public void ExportToPdf(string file)
        {
            List<string[]> rows = Table();
            int[] widths = new int[rows[0].Length];
            foreach (string[] r in rows) for (int c = 0; c < r.Length; c++) widths[c] = Math.Max(widths[c], r[c].Length);
            List<string> lines = rows.Select(r => string.Join("  ", r.Select((s, c) => s.PadRight(widths[c])))).ToList();
            List<string> objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier >>" };
            List<int> pages = new List<int>();
            for (int start = 0; start < Math.Max(1, lines.Count); start += 60)
            {
                StringBuilder content = new StringBuilder("BT /F1 8 Tf 30 810 Td 12 TL\n");
                foreach (string l in lines.Skip(start).Take(60))
                    content.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                content.Append("ET");
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                pages.Add(objects.Count);
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select(p => p + " 0 R")) + "] /Count " + pages.Count + " >>";
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++) { offsets.Add(pdf.Length); pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n"); }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(file, pdf.ToString(), Encoding.GetEncoding("ISO-8859-1"));
        }
    }
}
