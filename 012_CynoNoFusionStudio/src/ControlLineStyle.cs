/*
 * A user control edits one line's color, dash style and thickness. Assigning LineProp loads the
 * name and editor values, and reading it builds a new LineProperties from the editors. Any editor
 * change raises ValueChanged, except while LineProp is being assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CynoNo.Core;

namespace CynoNo.Fusion.Studio
{
    public partial class ControlLineStyle : DevExpress.XtraEditors.XtraUserControl
    {
        private bool bSetup;
        private string sLineName;

        public ControlLineStyle()
        {
            InitializeComponent();
        }

        public LineProperties LineProp
        {
            get
            {
                Color c = (Color)colorEditLine.EditValue;
                // Combo index 0..4 maps to LineStyle 1..5, so "Dot" at index 2 gives 3; with no
                // selection the style stays 1.
                LineStyle s = (LineStyle)1;
                if (comboLineStyle.SelectedIndex >= 0 && comboLineStyle.SelectedIndex < 5)
                {
                    s = (LineStyle)(comboLineStyle.SelectedIndex + 1);
                }

                // Falls back to 1 when the spin editor is empty; otherwise it takes the spin
                // value, which the editor limits to 1..10.
                int t = 1;
                if (spinLineThickness.EditValue != null)
                {
                    t = (int)spinLineThickness.Value;
                }

                return new LineProperties(sLineName, c, t, s);
            }
            set
            {
                // Stays raised during the assignments below, so their change events don't raise
                // ValueChanged.
                bSetup = true;

                sLineName = value.Name;
                groupLineStyle.Text = "Line style for \"" + value.Name + "\"";

                comboLineStyle.SelectedIndex = (int)value.Style-1;
                colorEditLine.EditValue = value.Color;
                spinLineThickness.EditValue = value.Thickness;

                bSetup = false;
            }
        }

        public delegate void ValueChangedEventHandler(object sender, EventArgs e);

        [Category("Action"), Description("Fires when the value is changed")]
        public event ValueChangedEventHandler ValueChanged;

        private void ControlLineStyle_ValueChanged(object sender, EventArgs e)
        {
            // Skipped while LineProp is loading values.
            if (!bSetup && ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }
        }
    }
}
