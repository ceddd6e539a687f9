/*
 * Builds the settings editor at run time. Init lays out one label and editor per visible setting,
 * 26 pixels apart, and remembers hidden settings. The Settings getter then returns every setting:
 * hidden ones with their original values, visible ones as currently typed. Init must run before
 * Settings is read, and calling it again discards the previous editors.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Core;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Edits an indicator's settings: one row per visible setting (a list for value lists, else a
    /// text box), filled from the stored values or the defaults. Settings reads them all back.
    /// </summary>
    public class ControlSettings : XtraUserControl
    {
        private Dictionary<string, Control> editors = new Dictionary<string, Control>();
        /// <summary>
        /// Hidden settings never get an editor; their values are carried through unchanged so
        /// Settings still returns them.
        /// </summary>
        private Dictionary<string, string> hidden = new Dictionary<string, string>();

        public void Init(IEnumerable<AlgorithmSetting> settings, Dictionary<string, string> values)
        {
            Controls.Clear();
            editors.Clear();
            hidden.Clear();
            int y = 0;
            foreach (AlgorithmSetting s in settings)
            {
                string value = s.DefaultValue;
                // A stored value replaces the default only when its key is present; a null
                // dictionary means defaults throughout.
                if (values != null && values.ContainsKey(s.Name))
                    value = values[s.Name];
                if (!s.Visible)
                {
                    hidden[s.Name] = value;
                    continue;
                }

                LabelControl label = new LabelControl();
                label.Text = s.Name + ":";
                label.Location = new Point(0, y + 3);
                Control editor;
                if (s.Type == SettingType.ValueList)
                {
                    ComboBoxEdit combo = new ComboBoxEdit();
                    combo.Properties.Items.AddRange(new List<string>(s.ValueList).ToArray());
                    combo.EditValue = value;
                    editor = combo;
                }
                else
                {
                    editor = new TextEdit();
                    editor.Text = value;
                }
                // Read-only settings are shown disabled, but their text is still read back by
                // Settings.
                editor.Enabled = !s.ReadOnly;
                editor.Location = new Point(140, y);
                editor.Width = 150;
                Controls.Add(label);
                Controls.Add(editor);
                editors[s.Name] = editor;
                // Example: the third visible setting sits at y=52, with its label at 55 to line up
                // with the editor's text.
                y += 26;
            }
        }

        public Dictionary<string, string> Settings
        {
            get
            {
                // Starts from the hidden values; each visible editor's text then overwrites or
                // adds its key.
                Dictionary<string, string> result = new Dictionary<string, string>(hidden);
                foreach (KeyValuePair<string, Control> e in editors)
                    result[e.Key] = e.Value.Text;
                return result;
            }
        }
    }
}
