/*
 * Lets the user pick one of an indicator's lines and edit its drawing style. Init copies the lines
 * into indLines and their names into listLines in the same order, so a list index points at the
 * matching entry. Selecting an item loads that entry into the style editor, and each change in the
 * editor writes the value back to the same slot.
 */
#pragma warning disable 1591

using CynoNo.Core;
using CynoNo.Fusion.Studio.Storage;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;

namespace CynoNo.Fusion.Studio
{
    public partial class ControlLines : XtraUserControl
    {
        // Indicator lines
        private List<LineProperties> indLines;

        public ControlLines()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Property
        /// </summary>
        public string IndicatorName
        {
            get
            {
                return groupLines.Text;
            }
            set
            {
                groupLines.Text = value;
            }
        }

        /// <summary>
        /// Property
        /// </summary>
        public List<LineProperties> Lines
        {
            get
            {
                // Returns the live list, not a copy; it is null until Init runs with non-null
                // lines.
                return indLines;
            }
        }

        /// <summary>
        /// Initialize the lines
        /// </summary>
        /// <param name="lines">Lines</param>
        public void Init(IEnumerable<LineProperties> lines)
        {
            // Only the first Init with non-null lines takes effect; later calls leave the list and
            // entries unchanged.
            if (indLines != null)
            {
                return;
            }

            if (lines == null)
            {
                return;
            }

            indLines = new List<LineProperties>();
            foreach (LineProperties line in lines)
            {
                indLines.Add(line);
                listLines.Items.Add(line.Name);
            }
            if (listLines.Items.Count > 0)
            {
                // Selecting the first item fires SelectedIndexChanged, which loads that line into
                // the editor.
                listLines.SelectedIndex = 0;
            }
        }



        private void listLines_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get selected index
            int idx = listLines.SelectedIndex;

            // Show parametter
            if (idx >= 0)
            {
                controlLineProp.LineProp = indLines[idx];
            }
        }

        private void controlLineProp_ValueChanged(object sender, EventArgs e)
        {
            // Get selected index
            int idx = listLines.SelectedIndex;

            // Store parametter
            if (idx >= 0)
            {
                // Replaces the entry with the editor's value, so Lines reflects the user's edits.
                indLines[idx] = controlLineProp.LineProp;
            }
        }
    }

}
#pragma warning restore 1591
