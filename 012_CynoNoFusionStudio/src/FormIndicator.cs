/*
 * A dialog with all indicator names listed on the left and one editor per pane stacked in
 * equal-height rows on the right. Init must run after construction: it loads the names and each
 * pane's current indicators from the symbol. OK writes every pane's list back through Analysis and
 * closes the dialog. The windows array ties row i to pane value windows[i].
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Picks the symbol's technical indicators: one ControlIndicator per indicator pane, filled
    /// from the list of all indicators; OK stores each pane's list on the symbol.
    /// </summary>
    public class FormIndicator : XtraForm
    {
        private ListBoxControl listAll;
        private ControlIndicator[] controlWindows;
        /// <summary>
        /// This order sets the rows from top to bottom. Adding a pane here adds both a row and a
        /// stored list.
        /// </summary>
        private EIndicatorWindow[] windows = { EIndicatorWindow.Indicator, EIndicatorWindow.Volume, EIndicatorWindow.Filter };
        private Storage.Symbol symbol;

        public FormIndicator()
        {
            listAll = new ListBoxControl();
            listAll.Dock = DockStyle.Left;
            listAll.Width = 220;
            TableLayoutPanel panelWindows = new TableLayoutPanel();
            panelWindows.Dock = DockStyle.Fill;
            panelWindows.RowCount = windows.Length;
            controlWindows = new ControlIndicator[windows.Length];
            for (int i = 0; i < windows.Length; i++)
            {
                controlWindows[i] = new ControlIndicator();
                controlWindows[i].Dock = DockStyle.Fill;
                controlWindows[i].Title = windows[i].ToString();
                // Every pane editor shares the same list of all names to pick from.
                controlWindows[i].Init(listAll);
                // Example: three panes get 33.3 percent of the height each.
                panelWindows.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / windows.Length));
                panelWindows.Controls.Add(controlWindows[i], 0, i);
            }
            SimpleButton buttonOK = new SimpleButton();
            buttonOK.Text = "OK";
            buttonOK.Dock = DockStyle.Bottom;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Controls.Add(panelWindows);
            Controls.Add(listAll);
            Controls.Add(buttonOK);
            ClientSize = new Size(520, 440);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Technical Indicators";
        }

        public void Init(Storage.Symbol sym)
        {
            symbol = sym;
            // Items are appended, so calling Init twice lists each name twice.
            listAll.Items.AddRange(Global.SFCore.Algorithms.FilterNames());
            for (int i = 0; i < windows.Length; i++)
            {
                List<string> names = new List<string>();
                if (sym != null)
                {
                    foreach (Storage.Algorithm a in sym.Algorithms)
                    {
                        // An indicator whose Window matches none of the three panes appears in no
                        // row here.
                        if (a.Window == (int)windows[i])
                            names.Add(a.Name);
                    }
                }
                controlWindows[i].Indicators = names;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no symbol, OK closes without storing anything.
            if (symbol != null)
            {
                for (int i = 0; i < windows.Length; i++)
                    Analysis.SetIndicatorsForSymbol(symbol, (int)windows[i], controlWindows[i].Indicators);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
