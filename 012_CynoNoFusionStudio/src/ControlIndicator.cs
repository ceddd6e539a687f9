      /*
       * Keeps an editable list of indicator names for one chart, filled from a shared list of all
       * indicators. The host calls Init to pass in that shared list, then reads or replaces the
       * chosen names through Indicators. The three side buttons add the entry selected in the
       * shared list, remove the selected entry, or clear the whole list.
       */
      using System;
      using System.Collections.Generic;
      using System.Windows.Forms;
      using System.Diagnostics.CodeAnalysis;
      using System.Linq;
      using DevExpress.XtraGrid.Columns;
      using DevExpress.XtraEditors;
      using CynoNo.Fusion.Studio.Properties;
      
      namespace CynoNo.Fusion.Studio
      {
          public partial class ControlIndicator : DevExpress.XtraEditors.XtraUserControl
          {
              public ControlIndicator()
              {
                  InitializeComponent();
              }
      
              /// <summary>
              /// Must be called before the add button does anything, because ListAll stays null
              /// until then and clicks are ignored.
              /// </summary>
              public void Init(ListBoxControl AllIndicators)
              {
                  ListAll = AllIndicators;
              }
      
              public string Title
              {
                  get {return groupIndicator.Text;}
                  set {groupIndicator.Text = value;}
              }
              
              public List<string> Indicators
              {
                  get
                  {
                      List<string> Returns;
                      
                      // Builds a fresh copy on every read, so changing the returned list leaves
                      // the control untouched; each item is turned into text with ToString.
                      int iCount = listIndicators.ItemCount;
                      Returns = new List<string>(iCount);
                      for (int i = 0; i < iCount; i++)
                        Returns.Add(listIndicators.Items[i].ToString());
      
                      return Returns;
                  }
                  set
                  {
                      // Old entries are always cleared first, so a null value leaves the list
                      // empty.
                      listIndicators.Items.Clear();
                      if(null != value)
                          listIndicators.Items.AddRange(value.ToArray());
                  }
              }
      
              /// <summary>
              /// Unlike the add button, this adds the name even if it is already listed.
              /// </summary>
              public void AddIndicator(string name)
              {
                  listIndicators.Items.Add(name);
              }
      
              void buttonAdd_Click(object sender, EventArgs e)
              {
                  if (null != ListAll && ListAll.SelectedIndex >= 0)
                  {
                      // Entries already present are skipped, so this button lists each indicator
                      // at most once.
                      if (listIndicators.Items.IndexOf(ListAll.SelectedValue) < 0)
                          listIndicators.Items.Add(ListAll.SelectedValue);
                  }
              }
      
              void buttonRemove_Click(object sender, EventArgs e)
              {
                  int sel_idx = listIndicators.SelectedIndex;
                  if (sel_idx >= 0)
                  {
                       listIndicators.Items.RemoveAt(sel_idx);
                  }
              }
      
              void buttonClean_Click(object sender, EventArgs e)
              {
                  listIndicators.Items.Clear();
              }

          }
      }
