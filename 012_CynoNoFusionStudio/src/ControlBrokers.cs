/*
 * Shows the saved broker connections and lets the user add, edit and remove them through
 * FormBroker dialogs. The collection comes from Global.SFCore.Brokers when the control loads.
 * RefreshList reloads it from storage after an add or a removal, keying each list item by broker
 * name, so one name finds both the item and the broker.
 */
using System;
using System.Windows.Forms;

using CynoNo.Fusion.Studio;
using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio
{
    public partial class ControlBrokers : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Stays null when Global.SFCore is null at load; every later use then throws, and the
        /// handlers log it.
        /// </summary>
        private CynoNo.Fusion.Studio.Storage.Brokers ListBrokers;

        public ControlBrokers()
        {
            InitializeComponent();
        }

        private void ControlBrokers_Load(object sender, EventArgs e)
        {
            if (Global.SFCore != null) { ListBrokers = Global.SFCore.Brokers; }
            RefreshList();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            FormBroker formBroker = new FormBroker();
            formBroker.CreateNew = true;
            DialogResult diaResult = formBroker.ShowDialog(this);

            if (diaResult == DialogResult.OK)
            {
                // The list is rebuilt before selecting, so the new broker's item exists. Items are
                // keyed by name, so the indexer finds the item or returns null.
                RefreshList();

                string itemText = formBroker.ConnectionSettings.Name;
                listViewBrokers.SelectedItems.Clear();
                if (listViewBrokers.Items[itemText] != null)
                    listViewBrokers.Items[itemText].Selected = true;          
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (listViewBrokers.SelectedItems.Count > 0)
            {
                try
                {
                    string itemText = listViewBrokers.SelectedItems[0].Text;
                    // The selected item's text is the broker name, which ListBrokers.Item
                    // resolves; a null result does nothing.
                    Broker broker = this.ListBrokers.Item(itemText);
                    if (broker != null)
                    {
                        FormBroker formBroker = new FormBroker();
                        formBroker.CreateNew = false;
                        formBroker.ConnectionSettings = broker;
                        formBroker.ShowDialog(this);
                    }
                }
                catch (Exception ex) { CynoNo.Util.Debug.Log(ex); }
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {    
            if (listViewBrokers.SelectedItems.Count > 0)
            {
                try
                {
                    string itemText = listViewBrokers.SelectedItems[0].Text;

                    Broker broker = this.ListBrokers.Item(itemText);
                    if (broker != null)
                        broker.Delete();
                    RefreshList();
                }
                catch (Exception ex) { CynoNo.Util.Debug.Log(ex); }
            }
        }

        private void RefreshList()
        {      
            try
            {
                this.ListBrokers.Items.Reload();

                // Clearing also removes the placeholder item the designer adds. Each broker is
                // then added with its name as both key and text, and image 0.
                listViewBrokers.Items.Clear();
                foreach (Broker broker in ListBrokers.Items)
                {
                    listViewBrokers.Items.Add(broker.Name, broker.Name, 0);
                }
            }
            catch (Exception ex) { CynoNo.Util.Debug.Log(ex); }
        }

    }
}
