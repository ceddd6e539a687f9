// Stand-in for DevExpress.XtraEditors.Repository: editor settings shared by editors, bar items and grid views.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, RegEx, Simple, Regular, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Ellipsis, Combo, DropDown, OK, Close, Delete, Plus, Minus, Undo, Redo, Search, Clear, SpinUp, SpinDown, SpinLeft, SpinRight }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ProgressViewStyle { Broken, Solid }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public override string ToString() { return Description; }
    }

    // Items of a list editor; Changed tells the editors showing them.
    public class ListItemCollection<T> : Collection<T>
    {
        int updating;
        public event EventHandler Changed;
        public void AddRange(T[] items) { updating++; foreach (T i in items) Add(i); updating--; OnChanged(); }
        public void AddRange(IEnumerable items) { updating++; foreach (T i in items) Add(i); updating--; OnChanged(); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { updating--; OnChanged(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
        void OnChanged() { if (updating == 0) Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ComboBoxItemCollection : ListItemCollection<object> { }
    public class RadioGroupItemCollection : ListItemCollection<RadioGroupItem> { }
}

namespace DevExpress.XtraEditors.Repository
{
    // Settings of an editor; editors made from it (CreateEditor) follow its changes.
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly; string nullText;
        public event EventHandler PropertiesChanged;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public string NullText { get { return nullText; } set { nullText = value; OnPropertiesChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public BorderStyles BorderStyle { get; set; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object Tag { get; set; }
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(); }
        protected internal void OnPropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }

        // A new editor control on these settings (used by bar items and grids).
        public virtual Control CreateEditor() { return new TextEdit(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        char passwordChar; int maxLength;
        public MaskProperties Mask { get; } = new MaskProperties();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public override Control CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public override Control CreateEditor() { return new MemoEdit(this); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles style;
        public TextEditStyles TextEditStyle { get { return style; } set { style = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Gives a TextEdit here, where DevExpress creates a ButtonEdit.
        /// RepositoryItemPopupContainerEdit inherits this, so it also gives a TextEdit rather than
        /// a PopupContainerEdit, and its PopupControl is never read.
        /// </summary>
        public override Control CreateEditor() { return new TextEdit(this); }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public Control PopupControl { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool Sorted { get; set; }
        public override Control CreateEditor() { return new ComboBoxEdit(this); }
    }

    /// <summary>
    /// The inherited CreateEditor gives a ComboBoxEdit here, where DevExpress creates an MRUEdit
    /// that keeps recently entered values.
    /// </summary>
    public class RepositoryItemMRUEdit : RepositoryItemComboBox { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public override Control CreateEditor() { return new SpinEdit(this); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get { return caption; } set { caption = value; OnPropertiesChanged(); } }
        public override Control CreateEditor() { return new CheckEdit(this); }
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        public override Control CreateEditor() { return new ColorEdit(this); }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override Control CreateEditor() { return new TimeEdit(this); }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public override Control CreateEditor() { return new DateEdit(this); }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool PercentView { get; set; } = true;
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public override Control CreateEditor() { return new ProgressBarControl(this); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public override Control CreateEditor() { return new RadioGroup(this); }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        int min, max = 10;
        public int Minimum { get { return min; } set { min = value; OnPropertiesChanged(); } }
        public int Maximum { get { return max; } set { max = value; OnPropertiesChanged(); } }
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public Orientation Orientation { get; set; }
        public int TickFrequency { get; set; } = 1;
        public int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 5;
        public override Control CreateEditor() { return new TrackBarControl(this); }
    }

    // A look-up editor over a bindable list: shown as a drop-down list of DisplayMember values.
    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        object dataSource; string displayMember, valueMember;
        public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; OnPropertiesChanged(); } }
        /// <summary>
        /// View is stored but never read here, so the editor shows a drop-down list, unlike
        /// DevExpress, whose GridLookUpEdit pops up this grid view.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
        public override Control CreateEditor() { return new GridLookUpEdit(this); }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
    }
}
