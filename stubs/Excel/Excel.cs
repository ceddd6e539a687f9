// Stand-in for the spreadsheet host's interop (Microsoft.Office.Interop.Excel), the members the XLFiX add-in (043)
// calls: an application holding workbooks of worksheets whose cells live in memory; ranges (values, A1 addresses,
// resize, names, formats, colours, locks, auto filters), workbook names, Evaluate of names and references, the input
// box (a small dialog; type 8 returns the range typed), and the application events it raises: a workbook opened,
// closed or saved, and a right click on a sheet (RightClick, the user's click). A saved workbook's sheets and names
// are written to its file, and opening the file gives them back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Holds workbooks, sheets, cells, names and filters in memory, writes a workbook to its file
    /// on save, and raises the open, close, save and right-click events through Application's
    /// internal helpers, which Workbooks, Workbook and RightClick call.
    /// </summary>
    public enum XlReferenceStyle { xlA1 = 1, xlR1C1 = -4150 }
    public enum XlAutoFilterOperator { xlAnd = 1, xlOr = 2 }

    public delegate void AppEvents_WorkbookOpenEventHandler(Workbook Wb);
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler(Workbook Wb, ref bool Cancel);
    public delegate void AppEvents_WorkbookBeforeSaveEventHandler(Workbook Wb, bool SaveAsUI, ref bool Cancel);
    public delegate void AppEvents_SheetBeforeRightClickEventHandler(object Sh, Range Target, ref bool Cancel);

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
            CommandBars = new Microsoft.Office.Core.CommandBars();
            ScreenUpdating = true;
        }

        public Workbooks Workbooks { get; private set; }
        public Microsoft.Office.Core.CommandBars CommandBars { get; private set; }
        public bool ScreenUpdating { get; set; }
        public object Selection { get; set; }
        public Workbook ActiveWorkbook { get; internal set; }
        public object ActiveSheet { get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; } }
        public Sheets Worksheets { get { return ActiveWorkbook.Worksheets; } }
        public Window ActiveWindow { get { return new Window(ActiveWorkbook.ActiveSheet); } }

        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;
        public event AppEvents_WorkbookBeforeCloseEventHandler WorkbookBeforeClose;
        public event AppEvents_WorkbookBeforeSaveEventHandler WorkbookBeforeSave;
        public event AppEvents_SheetBeforeRightClickEventHandler SheetBeforeRightClick;

        internal void Opened(Workbook wb) { if (WorkbookOpen != null) WorkbookOpen(wb); }
        internal bool Closing(Workbook wb) { bool cancel = false; if (WorkbookBeforeClose != null) WorkbookBeforeClose(wb, ref cancel); return !cancel; }
        internal bool Saving(Workbook wb, bool saveAs) { bool cancel = false; if (WorkbookBeforeSave != null) WorkbookBeforeSave(wb, saveAs, ref cancel); return !cancel; }

        // The user's right click on the cells: they become the selection, then the sheet's event is raised (the cell
        // menu, CommandBars["Cell"], is what the user picks from next, unless the event cancels it).
        public bool RightClick(Range Target)
        {
            Target.Select();
            bool cancel = false;
            if (SheetBeforeRightClick != null) SheetBeforeRightClick(Target.Worksheet, Target, ref cancel);
            return !cancel;
        }

        // A reference ("=Sheet1!$A$1:$B$2", "'My sheet'!A1", "[Book1.xls]Sheet1!A1", "A1"), a workbook name, a
        // quoted text or a number.
        public object Evaluate(object Name)
        {
            string text = Convert.ToString(Name).Trim();
            if (text.StartsWith("=")) text = text.Substring(1);
            if (text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\"")) return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            Range range = Reference(text);
            if (range != null) return range;
            foreach (Workbook wb in Workbooks)
                foreach (Name name in wb.Names)
                    if (string.Equals(name.Name, text, StringComparison.OrdinalIgnoreCase)) return Evaluate(name.RefersTo);
            double number;
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)) return number;
            // A text that is not a reference, a name, quoted text or a number throws here, unlike
            // Excel, whose Evaluate returns an error value instead.
            throw new COMException("Cannot evaluate " + Name);
        }

        internal Range Reference(string text)
        {
            text = text.TrimStart('=');
            Worksheet sheet = ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet;
            int bang = text.LastIndexOf('!');
            if (bang >= 0)
            {
                string sheetName = text.Substring(0, bang).Trim('\''), bookName = null;
                int close = sheetName.IndexOf(']');
                if (sheetName.StartsWith("[") && close > 0) { bookName = sheetName.Substring(1, close - 1); sheetName = sheetName.Substring(close + 1); }
                sheet = Workbooks.Where(wb => bookName == null || wb.Name == bookName).OrderBy(wb => wb != ActiveWorkbook)
                    .SelectMany(wb => wb.Worksheets).FirstOrDefault(s => string.Equals(s.Name, sheetName, StringComparison.OrdinalIgnoreCase));
                text = text.Substring(bang + 1);
            }
            Match m = Regex.Match(text, @"^\$?([A-Za-z]{1,3})\$?(\d+)(?::\$?([A-Za-z]{1,3})\$?(\d+))?$");
            if (sheet == null || !m.Success) return null;
            int row = int.Parse(m.Groups[2].Value), col = Range.ColumnNumber(m.Groups[1].Value);
            int row2 = m.Groups[3].Success ? int.Parse(m.Groups[4].Value) : row, col2 = m.Groups[3].Success ? Range.ColumnNumber(m.Groups[3].Value) : col;
            return new Range(sheet, Math.Min(row, row2), Math.Min(col, col2), Math.Abs(row2 - row) + 1, Math.Abs(col2 - col) + 1);
        }

        // A small dialog with the prompt; type 8 asks for a reference and returns its range, others the text; false
        // when cancelled, as the host's.
        public object InputBox(string Prompt, object Title, object Default, object Left, object Top, object HelpFile, object HelpContextID, object Type)
        {
            bool reference = Type is int && (int)Type == 8;
            Range selected = Selection as Range;
            string text = Default as string ?? (reference && selected != null ? selected.Worksheet.Name + "!" + selected.get_Address(true, true, XlReferenceStyle.xlA1, null, null) : "");
            using (Form box = new Form { Text = Title as string ?? "Input", Width = 420, Height = 170, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen })
            {
                TextBox answer = new TextBox { Text = text, Left = 10, Top = 70, Width = 390 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 240, Top = 100 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 325, Top = 100 };
                box.Controls.AddRange(new Control[] { new Label { Text = Prompt, Left = 10, Top = 8, Width = 390, Height = 58 }, answer, ok, cancel });
                box.AcceptButton = ok;
                box.CancelButton = cancel;
                if (box.ShowDialog() != DialogResult.OK) return false;
                if (!reference) return answer.Text;
                // If a typed reference does not parse, this stub closes the dialog and returns
                // false, unlike Excel, which reports the invalid reference and keeps the box open.
                return (object)Reference(answer.Text) ?? false;
            }
        }
    }

    public class Window
    {
        readonly Worksheet sheet;
        internal Window(Worksheet sheet) { this.sheet = sheet; }
        public bool FreezePanes { get { return sheet.FreezePanes; } set { sheet.FreezePanes = value; } }
    }

    public class Workbooks : IEnumerable<Workbook>
    {
        readonly Application app;
        readonly List<Workbook> books = new List<Workbook>();
        internal Workbooks(Application app) { this.app = app; }
        public int Count { get { return books.Count; } }

        public Workbook this[object Index]
        {
            get
            {
                Workbook wb = Index is string ? books.Find(b => string.Equals(b.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                    : Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= books.Count ? books[Convert.ToInt32(Index) - 1] : null;
                if (wb == null) throw new COMException("Subscript out of range");
                return wb;
            }
        }

        public Workbook Add(object Template = null)
        {
            return Opened(new Workbook(app, "Book" + (books.Count + 1), ""), false);
        }

        // The workbook of that file: what it was saved with, or a new workbook for an empty file or none.
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            string full = System.IO.Path.GetFullPath(Filename);
            Workbook open = books.Find(b => b.FullName == full);
            if (open != null) { open.Activate(); return open; }
            // A missing file gives a new empty workbook named after it, unlike Excel, which throws
            // when the file does not exist.
            return Opened(Workbook.Read(app, full) ?? new Workbook(app, System.IO.Path.GetFileName(full), System.IO.Path.GetDirectoryName(full)), true);
        }

        Workbook Opened(Workbook wb, bool raise)
        {
            books.Add(wb);
            wb.Activate();
            if (raise) app.Opened(wb);
            return wb;
        }

        internal void Remove(Workbook wb)
        {
            books.Remove(wb);
            if (app.ActiveWorkbook == wb) app.ActiveWorkbook = books.LastOrDefault();
        }

        public IEnumerator<Workbook> GetEnumerator() { return books.ToList().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [Serializable]
    public class Workbook
    {
        internal Workbook(Application app, string name, string path)
        {
            Application = app;
            Name = name;
            Path = path;
            Names = new Names(this);
            Worksheets = new Sheets(this);
            ActiveSheet = (Worksheet)Worksheets.Add(null, null, null, null);
        }

        [field: NonSerialized] public Application Application { get; private set; }
        public string Name { get; private set; }
        public string Path { get; private set; }
        public string FullName { get { return Path.Length == 0 ? Name : System.IO.Path.Combine(Path, Name); } }
        public Names Names { get; private set; }
        public Sheets Worksheets { get; private set; }
        public Sheets Sheets { get { return Worksheets; } }
        public Worksheet ActiveSheet { get; internal set; }

        public void Activate() { Application.ActiveWorkbook = this; }

        /// <summary>
        /// SaveChanges and Filename are ignored, so the workbook is never saved on close, unlike
        /// Excel, which saves it when SaveChanges is true.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (Application.Closing(this)) Application.Workbooks.Remove(this);
        }

        public void Save() { if (Application.Saving(this, false)) Write(); }

        public void SaveAs(object Filename)
        {
            if (!Application.Saving(this, true)) return;
            string full = System.IO.Path.GetFullPath(Convert.ToString(Filename));
            Name = System.IO.Path.GetFileName(full);
            Path = System.IO.Path.GetDirectoryName(full);
            Write();
        }

        void Write() { using (var file = System.IO.File.Create(FullName)) new BinaryFormatter().Serialize(file, this); }

        internal static Workbook Read(Application app, string full)
        {
            if (!System.IO.File.Exists(full) || new System.IO.FileInfo(full).Length == 0) return null;
            using (var file = System.IO.File.OpenRead(full))
            {
                Workbook wb = (Workbook)new BinaryFormatter().Deserialize(file);
                wb.Application = app;
                wb.Name = System.IO.Path.GetFileName(full);
                wb.Path = System.IO.Path.GetDirectoryName(full);
                return wb;
            }
        }
    }

    [Serializable]
    public class Sheets : IEnumerable<Worksheet>
    {
        readonly Workbook book;
        readonly List<Worksheet> sheets = new List<Worksheet>();
        internal Sheets(Workbook book) { this.book = book; }
        public int Count { get { return sheets.Count; } }

        public object this[object Index]
        {
            get
            {
                Worksheet sheet = Index is string ? sheets.Find(s => string.Equals(s.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                    : Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= sheets.Count ? sheets[Convert.ToInt32(Index) - 1] : null;
                if (sheet == null) throw new COMException("Subscript out of range");
                return sheet;
            }
        }

        // A new sheet before or after the one given (else before the active one), made active.
        public object Add(object Before, object After, object Count, object Type)
        {
            // Count and Type are ignored, so each call adds one worksheet, unlike Excel, which
            // adds Count sheets.
            int n = sheets.Count + 1;
            while (sheets.Any(s => s.Name == "Sheet" + n)) n++;
            Worksheet sheet = new Worksheet(book, "Sheet" + n);
            int at = After is Worksheet ? sheets.IndexOf((Worksheet)After) + 1 : Before is Worksheet ? sheets.IndexOf((Worksheet)Before)
                : book.ActiveSheet == null ? sheets.Count : sheets.IndexOf(book.ActiveSheet);
            sheets.Insert(Math.Max(0, Math.Min(at, sheets.Count)), sheet);
            book.ActiveSheet = sheet;
            return sheet;
        }

        public IEnumerator<Worksheet> GetEnumerator() { return sheets.ToList().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    [Serializable]
    public class Worksheet
    {
        internal const int MaxRows = 65536, MaxColumns = 256;
        internal readonly Dictionary<long, object> cells = new Dictionary<long, object>();
        internal readonly Dictionary<long, object> colours = new Dictionary<long, object>();
        /// <summary>
        /// Formats and locks are kept per column, so setting either on some cells sets it for their
        /// whole columns, unlike Excel, which keeps both per cell.
        /// </summary>
        internal readonly Dictionary<int, object> formats = new Dictionary<int, object>(), locks = new Dictionary<int, object>();
        internal object locked = true;
        string password;

        internal Worksheet(Workbook parent, string name) { Parent = parent; Name = name; }

        public Workbook Parent { get; private set; }
        public string Name { get; set; }
        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }
        public Range Columns { get { return Cells.Columns; } }
        public bool ProtectContents { get; private set; }
        public bool ProtectionMode { get; private set; }
        public bool EnableAutoFilter { get; set; }
        public AutoFilter AutoFilter { get; internal set; }
        public bool AutoFilterMode { get { return AutoFilter != null; } set { if (!value) AutoFilter = null; } }
        internal bool FreezePanes;

        public Range get_Range(object Cell1, object Cell2)
        {
            Range first = Parent.Application.Reference(Name + "!" + Cell1), last = Cell2 is string ? Parent.Application.Reference(Name + "!" + Cell2) : first;
            return new Range(this, first.Row, first.Column, last.Row - first.Row + 1, last.Column - first.Column + 1);
        }

        public Range Range(object Cell1) { return get_Range(Cell1, null); }

        public void Activate()
        {
            Parent.ActiveSheet = this;
            Parent.Activate();
        }

        public void Protect(object Password, object DrawingObjects, object Contents, object Scenarios, object UserInterfaceOnly)
        {
            password = Password as string;
            ProtectContents = !(Contents is bool) || (bool)Contents;
            ProtectionMode = UserInterfaceOnly is bool && (bool)UserInterfaceOnly;
        }

        public void Unprotect(object Password)
        {
            if (ProtectContents && password != null && !password.Equals(Password)) throw new COMException("The password you supplied is not correct.");
            ProtectContents = ProtectionMode = false;
            password = null;
        }
    }

    // A block of cells of a sheet (rows x columns from a top left cell); its Rows and Columns are the same block
    // counted by rows or by columns. Cells, colours and names may be reached from the add-in's threads: they are locked.
    [Serializable]
    public class Range
    {
        readonly Worksheet sheet;
        readonly int row, col, rows, cols, by;     // by: 0 cells, 1 rows, 2 columns

        internal Range(Worksheet sheet, int row, int col, int rows, int cols, int by = 0)
        {
            this.sheet = sheet; this.row = row; this.col = col; this.rows = rows; this.cols = cols; this.by = by;
        }

        internal static int ColumnNumber(string letters)
        {
            return letters.ToUpperInvariant().Aggregate(0, (n, c) => n * 26 + c - 'A' + 1);
        }

        static string ColumnLetters(int n)
        {
            string s = "";
            for (; n > 0; n = (n - 1) / 26) s = (char)('A' + (n - 1) % 26) + s;
            return s;
        }

        static long Key(int r, int c) { return (long)r * 1000 + c; }
        static bool Given(object o) { return o != null && !(o is System.Reflection.Missing); }

        public Worksheet Worksheet { get { return sheet; } }
        public Application Application { get { return sheet.Parent.Application; } }
        public int Row { get { return row; } }
        public int Column { get { return col; } }
        public int Count { get { return by == 1 ? rows : by == 2 ? cols : rows * cols; } }
        public Range Rows { get { return new Range(sheet, row, col, rows, cols, 1); } }
        public Range Columns { get { return new Range(sheet, row, col, rows, cols, 2); } }
        public Range EntireColumn { get { return new Range(sheet, 1, col, Worksheet.MaxRows, cols); } }
        public Interior Interior { get { return new Interior(this); } }

        // The n-th row or column of a Rows or Columns block, else the cell at (row, column) from the top left.
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int i = Convert.ToInt32(RowIndex);
                if (!Given(ColumnIndex) && by == 2) return new Range(sheet, row, col + i - 1, rows, 1);
                if (!Given(ColumnIndex) && by == 1) return new Range(sheet, row + i - 1, col, 1, cols);
                return new Range(sheet, row + i - 1, col + Convert.ToInt32(ColumnIndex) - 1, 1, 1);
            }
        }

        IEnumerable<long> Keys()
        {
            for (int r = row; r < row + rows; r++)
                for (int c = col; c < col + cols; c++) yield return Key(r, c);
        }

        // One cell's value, or a 1-based [rows, columns] array; set from a 2-D array (any bounds), a 1-D array (across
        // each row) or one value (every cell).
        public object Value2
        {
            get
            {
                lock (sheet.cells)
                {
                    object v;
                    if (rows == 1 && cols == 1) return sheet.cells.TryGetValue(Key(row, col), out v) ? v : null;
                    Array values = Array.CreateInstance(typeof(object), new[] { rows, cols }, new[] { 1, 1 });
                    for (int r = 0; r < rows; r++)
                        for (int c = 0; c < cols; c++)
                            if (sheet.cells.TryGetValue(Key(row + r, col + c), out v)) values.SetValue(v, r + 1, c + 1);
                    return values;
                }
            }
            set
            {
                Array array = value as Array;
                lock (sheet.cells)
                    for (int r = 0; r < rows; r++)
                        for (int c = 0; c < cols; c++)
                        {
                            object v = value;
                            if (array != null && array.Rank == 2)
                                v = r < array.GetLength(0) && c < array.GetLength(1) ? array.GetValue(array.GetLowerBound(0) + r, array.GetLowerBound(1) + c) : null;
                            else if (array != null)
                                v = c < array.Length ? array.GetValue(array.GetLowerBound(0) + c) : null;
                            if (v == null) sheet.cells.Remove(Key(row + r, col + c)); else sheet.cells[Key(row + r, col + c)] = v;
                        }
            }
        }

        public Range get_Resize(object RowSize, object ColumnSize)
        {
            return new Range(sheet, row, col, Given(RowSize) ? Convert.ToInt32(RowSize) : rows, Given(ColumnSize) ? Convert.ToInt32(ColumnSize) : cols);
        }

        public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo)
        {
            string r = Given(RowAbsolute) && !(bool)RowAbsolute ? "" : "$", c = Given(ColumnAbsolute) && !(bool)ColumnAbsolute ? "" : "$";
            Func<int, int, string> cell = (y, x) => ReferenceStyle == XlReferenceStyle.xlR1C1 ? "R" + y + "C" + x : c + ColumnLetters(x) + r + y;
            string address = cell(row, col) + (rows > 1 || cols > 1 ? ":" + cell(row + rows - 1, col + cols - 1) : "");
            return Given(External) && (bool)External ? "[" + sheet.Parent.Name + "]" + sheet.Name + "!" + address : address;
        }

        // The workbook name that refers to this range; setting it defines that name.
        public object Name
        {
            // An unnamed range gives null, unlike Excel, which throws when the range has no name.
            get { return sheet.Parent.Names.FirstOrDefault(n => n.RefersTo == "=" + Reference()); }
            set { sheet.Parent.Names.Add(value, this, true, null, null, null, null, null, null, null, null); }
        }

        internal string Reference()
        {
            string name = Regex.IsMatch(sheet.Name, @"^\w+$") ? sheet.Name : "'" + sheet.Name + "'";
            return name + "!" + get_Address(true, true, XlReferenceStyle.xlA1, null, null);
        }

        public object NumberFormat
        {
            // A block with several columns gives its first column's format even when the others
            // differ, where Excel gives null for mixed formats.
            get { object f; return sheet.formats.TryGetValue(col, out f) ? f : "General"; }
            set { for (int c = col; c < col + cols; c++) sheet.formats[c] = value; }
        }

        public object Locked
        {
            // A block gives its first column's lock even when the others differ, where Excel gives
            // null for a mix.
            get { object l; return sheet.locks.TryGetValue(col, out l) ? l : sheet.locked; }
            set
            {
                if (cols == Worksheet.MaxColumns) { sheet.locks.Clear(); sheet.locked = value; }
                else for (int c = col; c < col + cols; c++) sheet.locks[c] = value;
            }
        }

        internal object Colour
        {
            // An uncoloured cell gives 0, unlike Excel's xlColorIndexNone (-4142), and a block
            // gives its top left cell's colour where Excel gives null for mixed colours.
            get { object v; lock (sheet.cells) return sheet.colours.TryGetValue(Key(row, col), out v) ? v : 0; }
            set { lock (sheet.cells) foreach (long k in Keys()) sheet.colours[k] = value; }
        }

        public object ClearContents()
        {
            lock (sheet.cells) foreach (long k in sheet.cells.Keys.Where(k => k / 1000 >= row && k / 1000 < row + rows && k % 1000 >= col && k % 1000 < col + cols).ToList()) sheet.cells.Remove(k);
            return true;
        }

        // Column widths are not kept: nothing to fit.
        public object AutoFit() { return true; }

        public object Select()
        {
            sheet.Activate();
            Application.Selection = this;
            return true;
        }

        public object Activate() { return Select(); }

        // Turns the sheet's filter on (over the header row from here and the rows below it) or off; with a field,
        // sets that column's criteria.
        public object AutoFilter()
        {
            if (sheet.AutoFilter != null) { sheet.AutoFilter = null; return true; }
            int width = cols;
            lock (sheet.cells) while (sheet.cells.ContainsKey(Key(row, col + width))) width++;
            sheet.AutoFilter = new AutoFilter(new Range(sheet, row, col, Worksheet.MaxRows - row + 1, width));
            return true;
        }

        public object AutoFilter(object Field, object Criteria1, XlAutoFilterOperator Operator, object Criteria2, object VisibleDropDown)
        {
            if (sheet.AutoFilter == null) AutoFilter();
            Filter filter = sheet.AutoFilter.Filters[Convert.ToInt32(Field)];
            filter.On = Given(Criteria1);
            filter.Criteria1 = Given(Criteria1) ? Criteria1 : null;
            filter.Operator = Operator;
            filter.Criteria2 = Given(Criteria2) ? Criteria2 : null;
            return true;
        }
    }

    public class Interior
    {
        readonly Range range;
        internal Interior(Range range) { this.range = range; }
        public object ColorIndex { get { return range.Colour; } set { range.Colour = value; } }
    }

    [Serializable]
    public class AutoFilter
    {
        internal AutoFilter(Range range)
        {
            Range = range;
            Filters = new Filters(Enumerable.Range(0, range.Columns.Count).Select(i => new Filter()).ToList());
        }
        public Range Range { get; private set; }
        public Filters Filters { get; private set; }
    }

    [Serializable]
    public class Filters
    {
        readonly List<Filter> filters;
        internal Filters(List<Filter> filters) { this.filters = filters; }
        public int Count { get { return filters.Count; } }
        public Filter this[int Index] { get { return filters[Index - 1]; } }
    }

    [Serializable]
    public class Filter
    {
        public bool On { get; internal set; }
        public object Criteria1 { get; internal set; }
        public XlAutoFilterOperator Operator { get; internal set; }
        public object Criteria2 { get; internal set; }
    }

    // The workbook's defined names: a reference ("=Sheet1!$A$1") or a constant ("=\"text\"").
    [Serializable]
    public class Names : IEnumerable<Name>
    {
        readonly Workbook book;
        readonly List<Name> names = new List<Name>();
        internal Names(Workbook book) { this.book = book; }
        public int Count { get { return names.Count; } }

        public Name Add(object Name, object RefersTo, object Visible, object MacroType, object ShortcutKey, object Category,
            object NameLocal, object RefersToLocal, object CategoryLocal, object RefersToR1C1, object RefersToR1C1Local)
        {
            string refersTo = RefersTo is Range ? "=" + ((Range)RefersTo).Reference() : Convert.ToString(RefersTo);
            if (!refersTo.StartsWith("=")) refersTo = "=\"" + refersTo.Replace("\"", "\"\"") + "\"";
            Name name = new Name(book, this, Convert.ToString(Name), refersTo);
            lock (names)
            {
                names.RemoveAll(n => string.Equals(n.Name, name.Name, StringComparison.OrdinalIgnoreCase));
                names.Add(name);
            }
            return name;
        }

        public Name Item(object Index, object IndexLocal, object RefersTo)
        {
            Name name;
            lock (names)
                name = Index is string ? names.Find(n => string.Equals(n.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                    : Convert.ToInt32(Index) >= 1 && Convert.ToInt32(Index) <= names.Count ? names[Convert.ToInt32(Index) - 1] : null;
            if (name == null) throw new COMException("No name " + Index);
            return name;
        }

        internal void Remove(Name name) { lock (names) names.Remove(name); }
        public IEnumerator<Name> GetEnumerator() { lock (names) return names.ToList().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    // A name's own name (declared on a base: a member may not take its class's name).
    [Serializable]
    public class _Name
    {
        public string Name { get; internal set; }
    }

    [Serializable]
    public class Name : _Name
    {
        readonly Workbook book;
        readonly Names owner;
        internal Name(Workbook book, Names owner, string name, string refersTo) { this.book = book; this.owner = owner; Name = name; RefersTo = refersTo; }
        public string RefersTo { get; private set; }
        public object Value { get { return RefersTo; } }

        public Range RefersToRange
        {
            get
            {
                Range range = book.Application.Reference(RefersTo);
                if (range == null) throw new COMException(Name + " does not refer to a range");
                return range;
            }
        }

        public void Delete() { owner.Remove(this); }
    }
}
