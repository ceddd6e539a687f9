// Stand-in for DevExpress.XtraEditors: forms, panels, labels, buttons and editors on plain WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Most editors wrap a standard WinForms control and hold a repository item whose
    /// PropertiesChanged or Items.Changed event re-applies its settings, so the item can still be
    /// changed after the editor is built. Values pass through IEditValue: EditValueChanged fires on
    /// a change and Committed when an edit is finished. A setting flag in the text, combo and
    /// look-up editors keeps values pushed in by code from being read back as user input. Panels,
    /// labels, the split container and the navigator rely on WinForms layout, and GroupControl
    /// paints its own caption band.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    // What bar items and grids need of an editor: its value, and word of a change or a finished edit.
    public interface IEditValue
    {
        object EditValue { get; set; }
        event EventHandler EditValueChanged;
        event EventHandler Committed;
    }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraUserControl : UserControl
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// In this stub these calls go straight to the standard MessageBox, so the dialog gets no
        /// skin or look-and-feel, unlike the real XtraMessageBox.
        /// </summary>
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    public class StyleController : Component, ISupportInitialize
    {
        public StyleController(IContainer container) { container.Add(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles border;
        public PanelControl() { Appearance = AppearanceObject.For(this); base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }
        public AppearanceObject Appearance { get; }
        public new BorderStyles BorderStyle
        {
            get { return border; }
            set { border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // A panel with a caption band at its top.
    public class GroupControl : PanelControl
    {
        bool showCaption = true;
        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            AppearanceCaption.Changed += delegate { PerformLayout(); Invalidate(); };
        }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; PerformLayout(); Invalidate(); } }
        Font CaptionFont { get { return AppearanceCaption.Font ?? Font; } }
        int CaptionHeight { get { return showCaption ? CaptionFont.Height + 6 : 0; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int h = CaptionHeight;
                return new Rectangle(r.X, r.Y + h, r.Width, Math.Max(0, r.Height - h));
            }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            Rectangle band = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, band);
            Color fore = AppearanceCaption.ForeColor.IsEmpty ? ForeColor : AppearanceCaption.ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, band, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode mode;
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { ApplyAppearance(); };
        }
        public AppearanceObject Appearance { get; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return mode; }
            set { mode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            TextOptions t = Appearance.TextOptions;
            int row = t.VAlignment == VertAlignment.Center ? 1 : t.VAlignment == VertAlignment.Bottom ? 2 : 0;
            int col = t.HAlignment == HorzAlignment.Center ? 1 : t.HAlignment == HorzAlignment.Far ? 2 : 0;
            TextAlign = (ContentAlignment)(1 << (row * 4 + col));
        }

        // Vertical auto size: keeps the width, grows the height to the wrapped text.
        void FitHeight()
        {
            if (mode != LabelAutoSizeMode.Vertical) return;
            Size s = TextRenderer.MeasureText(Text, Font, new Size(Math.Max(1, Width), int.MaxValue), TextFormatFlags.WordBreak);
            Height = s.Height + Padding.Vertical;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyAppearance(); FitHeight(); }
    }

    public class SimpleButton : Button
    {
        string toolTip; SuperToolTip superTip;
        public SimpleButton() { Appearance = AppearanceObject.For(this); TextImageRelation = TextImageRelation.ImageBeforeText; }
        public AppearanceObject Appearance { get; }
        public string ToolTip { get { return toolTip; } set { toolTip = value; ToolTipController.DefaultController.SetToolTip(this, value); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; ToolTipController.DefaultController.SetSuperTip(this, value); } }
    }

    public class TextEdit : TextBox, ISupportInitialize, IEditValue
    {
        object value; bool setting, dirty; SuperToolTip superTip;
        readonly RepositoryItemTextEdit props;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        public TextEdit(RepositoryItemTextEdit properties)
        {
            props = properties ?? new RepositoryItemTextEdit();
            props.PropertiesChanged += OnPropertiesChanged;
            ApplyProperties();
        }
        public RepositoryItemTextEdit Properties { get { return props; } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; ToolTipController.DefaultController.SetSuperTip(this, value); } }

        public object EditValue
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value)) return;
                this.value = value;
                setting = true;
                Text = props.DisplayFormat.Format(value);
                setting = false;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void OnPropertiesChanged(object sender, EventArgs e) { ApplyProperties(); }
        protected virtual void ApplyProperties()
        {
            PasswordChar = props.PasswordChar;
            // A MaxLength of 0 means no limit in the real editor, but here it becomes the WinForms
            // TextBox default of 32767 characters.
            MaxLength = props.MaxLength > 0 ? props.MaxLength : 32767;
            ReadOnly = props.ReadOnly;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (setting) return;
            value = Text;
            dirty = true;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A numeric mask only filters keystrokes here: digits, control keys and "-.," pass and
            // any other key is swallowed. Nothing is parsed or formatted, so text such as "1-,2"
            // is still accepted, unlike the real masked editor.
            if (props.Mask.MaskType == MaskType.Numeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "-.,".IndexOf(e.KeyChar) < 0)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        // A finished edit: Enter, or leaving after a change.
        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); if (e.KeyCode == Keys.Enter && !Multiline) Commit(); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); if (dirty) Commit(); }
        void Commit() { dirty = false; Committed?.Invoke(this, EventArgs.Empty); }
        protected override void Dispose(bool disposing) { if (disposing) props.PropertiesChanged -= OnPropertiesChanged; base.Dispose(disposing); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }
        public MemoEdit(RepositoryItemMemoEdit properties) : base(properties) { Multiline = true; AcceptsReturn = true; }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override void ApplyProperties() { base.ApplyProperties(); ScrollBars = Properties.ScrollBars; }
    }

    public class ComboBoxEdit : ComboBox, ISupportInitialize, IEditValue
    {
        object value; bool setting, dirty; SuperToolTip superTip;
        readonly RepositoryItemComboBox props;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        public ComboBoxEdit(RepositoryItemComboBox properties)
        {
            props = properties ?? new RepositoryItemComboBox();
            props.Items.Changed += OnItemsChanged;
            props.PropertiesChanged += OnItemsChanged;
            FillItems();
        }
        public RepositoryItemComboBox Properties { get { return props; } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; ToolTipController.DefaultController.SetSuperTip(this, value); } }

        public object EditValue
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value)) return;
                this.value = value;
                ShowValue();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void OnItemsChanged(object sender, EventArgs e) { FillItems(); }
        void FillItems()
        {
            setting = true;
            MaxDropDownItems = Math.Max(1, props.DropDownRows);
            BeginUpdate();
            Items.Clear();
            foreach (object o in props.Items) Items.Add(o);
            EndUpdate();
            setting = false;
            ShowValue();
        }

        // Selects the value in the list, or shows it as text when it is not there.
        void ShowValue()
        {
            setting = true;
            int i = value == null ? -1 : Items.IndexOf(value);
            if (i < 0 && value != null) for (int k = 0; k < Items.Count; k++) if (Convert.ToString(Items[k]) == Convert.ToString(value)) i = k;
            SelectedIndex = i;
            if (i < 0) Text = value == null ? "" : Convert.ToString(value);
            setting = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!setting && SelectedIndex >= 0) { value = SelectedItem; EditValueChanged?.Invoke(this, EventArgs.Empty); }
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (setting || SelectedIndex >= 0 || Equals(Text, Convert.ToString(value))) return;
            value = Text;
            dirty = true;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (props.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
            base.OnKeyPress(e);
        }

        // A finished edit: a pick from the list, or leaving after typing.
        protected override void OnSelectionChangeCommitted(EventArgs e) { base.OnSelectionChangeCommitted(e); dirty = false; BeginInvoke((MethodInvoker)delegate { Committed?.Invoke(this, EventArgs.Empty); }); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); if (dirty) { dirty = false; Committed?.Invoke(this, EventArgs.Empty); } }
        protected override void Dispose(bool disposing)
        {
            if (disposing) { props.Items.Changed -= OnItemsChanged; props.PropertiesChanged -= OnItemsChanged; }
            base.Dispose(disposing);
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // Look-up over a bindable list: the drop-down shows DisplayMember, EditValue is the ValueMember value.
    public class GridLookUpEdit : ComboBox, IEditValue
    {
        object value; bool setting;
        readonly RepositoryItemGridLookUpEdit props;
        readonly List<object> values = new List<object>();
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public GridLookUpEdit() : this(new RepositoryItemGridLookUpEdit()) { }
        public GridLookUpEdit(RepositoryItemGridLookUpEdit properties)
        {
            props = properties ?? new RepositoryItemGridLookUpEdit();
            props.PropertiesChanged += OnPropertiesChanged;
            FillItems();
        }
        public RepositoryItemGridLookUpEdit Properties { get { return props; } }

        public object EditValue
        {
            get { return value; }
            set { if (Equals(this.value, value)) return; this.value = value; ShowValue(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        void OnPropertiesChanged(object sender, EventArgs e) { FillItems(); }
        /// <summary>
        /// The real look-up opens a grid of the data source's rows; this stub puts one string per
        /// row into a plain combo list and keeps the matching ValueMember values at the same
        /// indexes in the values list.
        /// </summary>
        void FillItems()
        {
            setting = true;
            BeginUpdate();
            Items.Clear(); values.Clear();
            IList list = ListBindingHelper.GetList(props.DataSource) as IList;
            if (list != null)
            {
                PropertyDescriptorCollection pds = ListBindingHelper.GetListItemProperties(props.DataSource);
                PropertyDescriptor display = string.IsNullOrEmpty(props.DisplayMember) ? null : pds.Find(props.DisplayMember, true);
                PropertyDescriptor val = string.IsNullOrEmpty(props.ValueMember) ? null : pds.Find(props.ValueMember, true);
                foreach (object row in list)
                {
                    Items.Add(Convert.ToString(display != null ? display.GetValue(row) : row));
                    values.Add(val != null ? val.GetValue(row) : row);
                }
            }
            EndUpdate();
            setting = false;
            ShowValue();
        }

        void ShowValue()
        {
            setting = true;
            int i = -1;
            for (int k = 0; k < values.Count && i < 0; k++) if (Equals(values[k], value) || Convert.ToString(values[k]) == Convert.ToString(value)) i = k;
            SelectedIndex = i;
            if (i < 0) Text = Convert.ToString(value);
            setting = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!setting && SelectedIndex >= 0) { value = values[SelectedIndex]; EditValueChanged?.Invoke(this, EventArgs.Empty); }
            base.OnSelectedIndexChanged(e);
        }
        protected override void OnKeyPress(KeyPressEventArgs e) { if (props.TextEditStyle != TextEditStyles.Standard) e.Handled = true; base.OnKeyPress(e); }
        protected override void OnSelectionChangeCommitted(EventArgs e) { base.OnSelectionChangeCommitted(e); BeginInvoke((MethodInvoker)delegate { Committed?.Invoke(this, EventArgs.Empty); }); }
        protected override void Dispose(bool disposing) { if (disposing) props.PropertiesChanged -= OnPropertiesChanged; base.Dispose(disposing); }
    }

    public class SpinEdit : NumericUpDown, ISupportInitialize, IEditValue
    {
        readonly RepositoryItemSpinEdit props; bool dirty;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        public SpinEdit(RepositoryItemSpinEdit properties)
        {
            props = properties ?? new RepositoryItemSpinEdit();
            Minimum = -1000000000m; Maximum = 1000000000m;
            props.PropertiesChanged += OnPropertiesChanged;
            ApplyProperties();
        }
        public RepositoryItemSpinEdit Properties { get { return props; } }
        public object EditValue
        {
            get { return Value; }
            // The real SpinEdit can hold a null EditValue and show an empty box; in this stub
            // null, DBNull and an empty string become 0, and every other value is clamped into
            // Minimum..Maximum.
            set { decimal d = value == null || value is DBNull || (value is string && (string)value == "") ? 0m : Convert.ToDecimal(value); Value = Math.Max(Minimum, Math.Min(Maximum, d)); }
        }

        void OnPropertiesChanged(object sender, EventArgs e) { ApplyProperties(); }
        void ApplyProperties()
        {
            // Equal MinValue and MaxValue mean no limits.
            if (props.MinValue != props.MaxValue) { Minimum = props.MinValue; Maximum = props.MaxValue; }
            Increment = props.Increment;
            ReadOnly = props.ReadOnly;
            string mask = props.Mask.EditMask ?? "";
            int places;
            if (!props.IsFloatValue) DecimalPlaces = 0;
            else if (mask.Length > 1 && "nNfF".IndexOf(mask[0]) >= 0 && int.TryParse(mask.Substring(1), out places)) DecimalPlaces = Math.Min(places, 10);
            else DecimalPlaces = 2;
        }

        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); dirty = Focused; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); if (dirty) { dirty = false; Committed?.Invoke(this, EventArgs.Empty); } }
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyProperties(); }
        protected override void Dispose(bool disposing) { if (disposing) props.PropertiesChanged -= OnPropertiesChanged; base.Dispose(disposing); }
    }

    public class CheckEdit : CheckBox, ISupportInitialize, IEditValue
    {
        readonly RepositoryItemCheckEdit props;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        public CheckEdit(RepositoryItemCheckEdit properties)
        {
            props = properties ?? new RepositoryItemCheckEdit();
            props.PropertiesChanged += OnPropertiesChanged;
            Text = props.Caption;
        }
        public RepositoryItemCheckEdit Properties { get { return props; } }
        public object EditValue
        {
            get { return Checked; }
            set { Checked = value != null && !(value is DBNull) && Convert.ToBoolean(value); }
        }
        void OnPropertiesChanged(object sender, EventArgs e) { Text = props.Caption; Enabled = !props.ReadOnly; }
        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Committed?.Invoke(this, EventArgs.Empty);
        }
        protected override void Dispose(bool disposing) { if (disposing) props.PropertiesChanged -= OnPropertiesChanged; base.Dispose(disposing); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DateEdit : DateTimePicker, ISupportInitialize, IEditValue
    {
        protected readonly RepositoryItem props; bool dirty;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        public DateEdit(RepositoryItemDateEdit properties) : this((RepositoryItem)properties) { }
        protected DateEdit(RepositoryItem properties) { props = properties; Format = DateTimePickerFormat.Short; }
        public RepositoryItemDateEdit Properties { get { return props as RepositoryItemDateEdit; } }
        public DateTime DateTime { get { return Value; } set { Value = value; } }
        public object EditValue
        {
            get { return Value; }
            // Null, DBNull and an empty string are ignored, so the previous date stays shown,
            // unlike the real DateEdit, which clears to an empty box. The getter never returns
            // null, because a DateTimePicker always has a Value.
            set { if (value != null && !(value is DBNull) && !(value is string && (string)value == "")) Value = Convert.ToDateTime(value); }
        }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); dirty = Focused; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnCloseUp(EventArgs e) { base.OnCloseUp(e); dirty = false; Committed?.Invoke(this, EventArgs.Empty); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); if (dirty) { dirty = false; Committed?.Invoke(this, EventArgs.Empty); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TimeEdit : DateEdit
    {
        public TimeEdit() : this(new RepositoryItemTimeEdit()) { }
        public TimeEdit(RepositoryItemTimeEdit properties) : base(properties) { Format = DateTimePickerFormat.Time; ShowUpDown = true; }
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)props; } }
    }

    // Colour picker: a button in the colour; a click opens the colour dialog.
    public class ColorEdit : Button, ISupportInitialize, IEditValue
    {
        Color color = Color.Empty;
        readonly RepositoryItemColorEdit props;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public ColorEdit() : this(new RepositoryItemColorEdit()) { }
        public ColorEdit(RepositoryItemColorEdit properties) { props = properties ?? new RepositoryItemColorEdit(); TextAlign = ContentAlignment.MiddleLeft; }
        public RepositoryItemColorEdit Properties { get { return props; } }
        public Color Color { get { return color; } set { EditValue = value; } }
        public object EditValue
        {
            get { return color; }
            set
            {
                Color c = value is Color ? (Color)value : Color.Empty;
                if (c == color) return;
                color = c;
                BackColor = c.IsEmpty ? SystemColors.Control : c;
                ForeColor = c.IsEmpty || c.R * 299 + c.G * 587 + c.B * 114 > 128000 ? Color.Black : Color.White;
                Text = c.IsEmpty ? "" : c.IsNamedColor ? c.Name : "#" + (c.ToArgb() & 0xFFFFFF).ToString("X6");
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The real ColorEdit drops down a palette popup; this stub opens the system
            // ColorDialog instead.
            using (ColorDialog d = new ColorDialog())
            {
                d.Color = color;
                if (d.ShowDialog(FindForm()) == DialogResult.OK) { Color = d.Color; Committed?.Invoke(this, EventArgs.Empty); }
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ProgressBarControl : ProgressBar, ISupportInitialize, IEditValue
    {
        readonly RepositoryItemProgressBar props;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed { add { } remove { } }
        public ProgressBarControl() : this(new RepositoryItemProgressBar()) { }
        public ProgressBarControl(RepositoryItemProgressBar properties) { props = properties ?? new RepositoryItemProgressBar(); props.PropertiesChanged += OnPropertiesChanged; OnPropertiesChanged(null, null); }
        public RepositoryItemProgressBar Properties { get { return props; } }
        void OnPropertiesChanged(object sender, EventArgs e) { Minimum = props.Minimum; Maximum = Math.Max(props.Minimum, props.Maximum); Style = props.ProgressViewStyle == ProgressViewStyle.Broken ? ProgressBarStyle.Blocks : ProgressBarStyle.Continuous; }
        public int Position
        {
            get { return Value; }
            set { OnPropertiesChanged(null, null); int v = Math.Max(Minimum, Math.Min(Maximum, value)); if (v == Value) return; Value = v; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        public object EditValue { get { return Position; } set { Position = value == null || value is DBNull ? 0 : Convert.ToInt32(value); } }
        protected override void Dispose(bool disposing) { if (disposing) props.PropertiesChanged -= OnPropertiesChanged; base.Dispose(disposing); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TrackBarControl : TrackBar, ISupportInitialize, IEditValue
    {
        readonly RepositoryItemTrackBar props;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public TrackBarControl() : this(new RepositoryItemTrackBar()) { }
        public TrackBarControl(RepositoryItemTrackBar properties) { props = properties ?? new RepositoryItemTrackBar(); props.PropertiesChanged += OnPropertiesChanged; OnPropertiesChanged(null, null); }
        public RepositoryItemTrackBar Properties { get { return props; } }
        void OnPropertiesChanged(object sender, EventArgs e)
        {
            SetRange(props.Minimum, Math.Max(props.Minimum, props.Maximum));
            TickStyle = props.TickStyle; Orientation = props.Orientation; TickFrequency = props.TickFrequency;
            SmallChange = props.SmallChange; LargeChange = props.LargeChange;
        }
        public object EditValue { get { return Value; } set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); } }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Committed?.Invoke(this, EventArgs.Empty); }
        protected override void Dispose(bool disposing) { if (disposing) props.PropertiesChanged -= OnPropertiesChanged; base.Dispose(disposing); }
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(null, null); }
    }

    // Radio buttons for the items; EditValue is the chosen item's Value.
    public class RadioGroup : FlowLayoutPanel, IEditValue
    {
        object value;
        readonly RepositoryItemRadioGroup props;
        public event EventHandler EditValueChanged;
        public event EventHandler Committed;
        public RadioGroup() : this(new RepositoryItemRadioGroup()) { }
        public RadioGroup(RepositoryItemRadioGroup properties) { props = properties ?? new RepositoryItemRadioGroup(); props.Items.Changed += OnItemsChanged; AutoSize = true; OnItemsChanged(null, null); }
        public RepositoryItemRadioGroup Properties { get { return props; } }
        public object EditValue
        {
            get { return value; }
            set { if (Equals(this.value, value)) return; this.value = value; foreach (RadioButton b in Controls) b.Checked = Equals(((RadioGroupItem)b.Tag).Value, value); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        void OnItemsChanged(object sender, EventArgs e)
        {
            FlowDirection = props.Columns == 1 ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            Controls.Clear();
            foreach (RadioGroupItem item in props.Items)
            {
                RadioButton b = new RadioButton { Text = item.Description, Tag = item, AutoSize = true, Checked = Equals(item.Value, value) };
                b.CheckedChanged += delegate (object s, EventArgs a) { RadioButton r = (RadioButton)s; if (r.Checked) { EditValue = ((RadioGroupItem)r.Tag).Value; Committed?.Invoke(this, EventArgs.Empty); } };
                Controls.Add(b);
            }
        }
        protected override void Dispose(bool disposing) { if (disposing) props.Items.Changed -= OnItemsChanged; base.Dispose(disposing); }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public SortOrder SortOrder { get { return Sorted ? SortOrder.Ascending : SortOrder.None; } set { Sorted = value != SortOrder.None; } }
        public int ItemCount { get { return Items.Count; } }
        // Without a data source the selected value is the selected item.
        public new object SelectedValue { get { return DataSource == null ? SelectedItem : base.SelectedValue; } set { if (DataSource == null) SelectedItem = value; else base.SelectedValue = value; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// No images are drawn for the items here, unlike the real ImageListBoxControl.
    /// </summary>
    public class ImageListBoxControl : ListBoxControl { }

    public class SplitGroupPanel : PanelControl
    {
        public SplitGroupPanel() { BorderStyle = BorderStyles.NoBorder; Dock = DockStyle.Fill; }
    }

    // Two panels and a splitter (a SplitContainer inside).
    public class SplitContainerControl : Control, ISupportInitialize
    {
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        int position = -1; bool horizontal = true;
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        SplitPanelVisibility visibility;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel(); Panel2 = new SplitGroupPanel();
            split.Panel1.Controls.Add(Panel1); split.Panel2.Controls.Add(Panel2);
            Controls.Add(split);
            split.SplitterMoved += delegate { if (!applying && position >= 0) position = Fixed(); };   // the user's move
        }
        bool applying;
        int Fixed() { return fixedPanel != SplitFixedPanel.Panel2 ? split.SplitterDistance : horizontal ? split.Panel2.Width : split.Panel2.Height; }
        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public bool Horizontal { get { return horizontal; } set { horizontal = value; split.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); } }
        public int SplitterPosition { get { return position; } set { position = value; ApplyPosition(); } }
        public SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set { fixedPanel = value; split.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None; ApplyPosition(); }
        }
        public SplitPanelVisibility PanelVisibility
        {
            get { return visibility; }
            set { visibility = value; split.Panel1Collapsed = value == SplitPanelVisibility.Panel2; split.Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }

        // The position is the size of the fixed panel (Panel2 measured from the far side).
        void ApplyPosition()
        {
            if (position < 0) return;
            int total = horizontal ? split.Width : split.Height;
            int d = fixedPanel == SplitFixedPanel.Panel2 ? total - position - split.SplitterWidth : position;
            d = Math.Max(split.Panel1MinSize, Math.Min(total - split.Panel2MinSize - split.SplitterWidth, d));
            applying = true;
            if (d > 0) split.SplitterDistance = d;
            applying = false;
        }
        // Kept on each resize, as a position the first layout could not give (a smaller control) is not lost.
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); ApplyPosition(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyPosition(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
        public bool ScrollBarAutoSize { get; set; }
    }

    public class NavigatorButton
    {
        internal NavigatorButton(string text) { Text = text; }
        internal string Text { get; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string Hint { get; set; }
    }

    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton("|<");
        public NavigatorButton Prev { get; } = new NavigatorButton("<");
        public NavigatorButton Next { get; } = new NavigatorButton(">");
        public NavigatorButton Last { get; } = new NavigatorButton(">|");
        public NavigatorButton Append { get; } = new NavigatorButton("+");
        public NavigatorButton Remove { get; } = new NavigatorButton("-");
        public NavigatorButton Edit { get; } = new NavigatorButton("e");
        public NavigatorButton EndEdit { get; } = new NavigatorButton("ok");
        public NavigatorButton CancelEdit { get; } = new NavigatorButton("x");
        internal NavigatorButton[] All { get { return new[] { First, Prev, Next, Last, Append, Remove, Edit, EndEdit, CancelEdit }; } }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    // A row of navigation buttons; a click is reported by ButtonClick.
    public class ControlNavigator : FlowLayoutPanel
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        /// <summary>
        /// The value is only stored and no border is drawn, unlike the real navigator.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public event NavigatorButtonClickEventHandler ButtonClick;
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The buttons are built once, when the control is created, so changing a button's
            // Visible or Enabled afterwards has no effect here, unlike the real navigator.
            foreach (NavigatorButton nb in Buttons.All)
            {
                if (!nb.Visible) continue;
                NavigatorButton n = nb;
                Button b = new Button { Text = nb.Text, Enabled = nb.Enabled, Width = 24, Height = Math.Max(16, Height - 2), Margin = Padding.Empty, Padding = Padding.Empty, FlatStyle = FlatStyle.Flat, Font = new Font(Font.FontFamily, 6.5f) };
                // Only ButtonClick is raised here. Handled is never read and no record navigation
                // follows, whereas the real navigator runs the button's action unless a handler
                // sets Handled.
                b.Click += delegate { ButtonClick?.Invoke(this, new NavigatorButtonClickEventArgs(n)); };
                Controls.Add(b);
            }
        }
    }
}
