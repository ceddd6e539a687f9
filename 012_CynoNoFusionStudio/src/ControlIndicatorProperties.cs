/*
 * Editor panel that pairs an indicator's line list with its settings list. Both are filled from an
 * algorithm definition plus optional stored values, and the edited results are read back through
 * two properties.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;

using CynoNo.Core;
using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio {
    public partial class ControlIndicatorProperties : DevExpress.XtraEditors.XtraUserControl {
        public ControlIndicatorProperties() {
            InitializeComponent();
        }

        public List<LineProperties> IndicatorLines {
            get {
                return controlIndicatorLines.Lines;
            }
        }

        public Dictionary<string, string> IndicatorSettings {
            get {
                return controlIndicatorSettings.Settings;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when indDef is null. Otherwise stored lines replace
        /// the definition's default lines, while the settings always come from the definition, with
        /// only their values taken from storage.
        /// </summary>
        public Boolean Init(Core.Algorithm indDef, Storage.Algorithm indVal) {
            if (indDef == null)
                return false;

            List<LineProperties> linesDef = new List<LineProperties>();
            if (indVal != null) {
                foreach (Storage.Line l in indVal.Lines) {
                    Color colorVal = Color.FromArgb(l.Color);
                    // A stored color of 0 is read as no color (Color.Empty) rather than as
                    // transparent black.
                    if (l.Color == 0) {
                        colorVal = Color.Empty;
                    }
                    LineStyle lineVal = (LineStyle)l.Style;
                    LineProperties lineDef = new LineProperties(l.Name, colorVal, l.Width, lineVal);
                    linesDef.Add(lineDef);
                }
            } else {
                linesDef.AddRange(indDef.Lines);
            }
            controlIndicatorLines.Init(linesDef);

            if (indVal == null) {
                controlIndicatorSettings.Init(indDef.Settings, null);
            } else {
                controlIndicatorSettings.Init(indDef.Settings, indVal.SettingValues);
            }

            // Captions are set after both controls are filled, and each one names the indicator.
            this.groupSettings.Text = "Properties for \"" + indDef.Name + "\"";
            this.controlIndicatorLines.IndicatorName = "Lines for \"" + indDef.Name + "\"";

            return true;
        }
    }
}
