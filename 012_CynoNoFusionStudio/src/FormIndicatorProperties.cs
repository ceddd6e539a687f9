/*
 * Collects an indicator's settings and lines in ControlIndicatorProperties and writes them to a
 * stored algorithm when OK is pressed. Call New or Open before the dialog is shown: New keeps the
 * symbol, name and pane so that OK can create the algorithm later, and Open keeps an existing
 * algorithm. On OK, each setting is updated or added, each line is appended, and the algorithm is
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Core;
using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Dialog around ControlIndicatorProperties: the lines and settings of a new indicator, added to
    /// the symbol on OK, or of a stored one, written back to it on OK.
    /// </summary>
    public class FormIndicatorProperties : XtraForm
    {
        /// <summary>
        /// Fills the dialog. It is laid out before the bottom-docked OK button because it was added
        /// first.
        /// </summary>
        private ControlIndicatorProperties controlProperties;
        /// <summary>
        /// Stays null after New and is set after Open. buttonOK_Click uses that null to decide
        /// whether it must create the algorithm.
        /// </summary>
        private Storage.Algorithm algorithm;
        private Storage.Symbol symbol;
        /// <summary>
        /// name, window and symbol are only set and read on the New path, where they become the
        /// arguments of AddAlgorithmForSymbol.
        /// </summary>
        private string name;
        private int window;

        public FormIndicatorProperties()
        {
            controlProperties = new ControlIndicatorProperties();
            controlProperties.Dock = DockStyle.Fill;
            SimpleButton buttonOK = new SimpleButton();
            buttonOK.Text = "OK";
            buttonOK.Dock = DockStyle.Bottom;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Controls.Add(controlProperties);
            Controls.Add(buttonOK);
            ClientSize = new Size(665, 441);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Indicator Properties";
        }

        /// <summary>
        /// A new indicator of the given name for the symbol, shown in the given pane (Storage.Algorithm.Window).
        /// </summary>
        public bool New(string sName, int iWindow, AlgorithmWindow chartWindow, Storage.Symbol sym)
        {
            name = sName;
            window = iWindow;
            symbol = sym;
            // When sym is null, the && stops before Init, so the control is never filled and New
            // returns false.
            return sym != null && controlProperties.Init(Global.SFCore.Algorithms.AlgorithmProperties(sName), null);
        }

        public bool Open(Storage.Algorithm alg)
        {
            algorithm = alg;
            // Init gets the stored algorithm, unlike New, which passes null.
            return controlProperties.Init(Global.SFCore.Algorithms.AlgorithmProperties(alg.Name), alg);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (algorithm == null)
                algorithm = Analysis.AddAlgorithmForSymbol(symbol, name, window);
            if (algorithm != null)
            {
                foreach (KeyValuePair<string, string> s in controlProperties.IndicatorSettings)
                {
                    // SettingSet returning false is taken to mean the key is not on the algorithm
                    // yet, so the setting is added instead.
                    if (!algorithm.SettingSet(s.Key, s.Value))
                        algorithm.AddSetting(s.Key, s.Value);
                }
                if (controlProperties.IndicatorLines != null)
                {
                    foreach (LineProperties l in controlProperties.IndicatorLines)
                        algorithm.AddLine(l.Name, l.Color.IsEmpty ? 0 : l.Color.ToArgb(), l.Thickness, (int)l.Style);
                }
                algorithm.Save();
            }
            // OK is reported even when no algorithm could be created or saved.
            DialogResult = DialogResult.OK;
        }
    }
}
