/*
 * Edits one broker connection record in a form. The constructor fills the provider combo from the
 * trading module names. A record is loaded through the ConnectionSettings setter and read back
 * through its getter, which copies the editor texts into that same Broker object. Set CreateNew
 * before ConnectionSettings, because the setter reads the create flag to lock provider and name
 * for an existing record. The selected provider's logon parameters decide which of the three extra
 * fields get a label and become visible, and failures are logged rather than thrown.
 */
using System;
using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio 
{
    public partial class ControlBroker : DevExpress.XtraEditors.XtraUserControl 
    {
        /// <summary>
        /// Record being edited; null until CreateNew is set true or ConnectionSettings is assigned,
        /// and while null the getter returns null without reading any editor.
        /// </summary>
        private Broker Connection;

        public ControlBroker() 
        {
            this.InitializeComponent();

            //---------------------------
            // Load Providers
            //---------------------------
            try
            {
                foreach(string name in Global.SFCore.Trading.ModuleNames)
                { 
                    this.comboProvider.Properties.Items.Add(name);
                }
                // Preselects the first provider so a new record starts with one; with no modules
                // the combo stays empty and shows its null text.
                if(this.comboProvider.Properties.Items.Count>0) this.comboProvider.EditValue = this.comboProvider.Properties.Items[0].ToString();
            }
            catch(Exception ex) { CynoNo.Util.Debug.Log(ex); }
        }

        #region Value
        bool create = true;
        public bool CreateNew 
        {
            get { 
                return this.create; 
            }
            set 
            {	
                this.create = value; 
                
                // Setting true replaces the current record with a fresh item from the broker
                // collection; setting false keeps it, and either way the parameter fields are laid
                // out again.
                if(this.create) { this.Connection = Global.SFCore.Brokers.NewItem(); }
                this.ShowParams();
            }
        }

        public Broker ConnectionSettings {
            get { 
                if(this.Connection!=null)
                {
                    if(this.comboProvider.EditValue!=null) 
                        this.Connection.Provider = this.comboProvider.EditValue.ToString();
                    else this.Connection.Provider = "";

                    this.Connection.Name		= this.textEditName.Text;
                    this.Connection.Login		= this.textEditLogin.Text;
                    // The setter passes the stored password through the same routine with the same
                    // key but false, so the key and the two flags must stay matched for the
                    // password to round-trip.
                    this.Connection.Password	= CynoNo.Util.Interop.Crypt.Blowfish(this.textEditPass.Text,"BROKER_PASSWORD_KEY_PLACEHOLDER",true);
                    // Hidden parameter editors are copied too, so text left from an earlier
                    // provider is saved as well.
                    this.Connection.Param_1		= this.textEditParam_1.Text;
                    this.Connection.Param_2		= this.textEditParam_2.Text;
                    this.Connection.Param_3		= this.textEditParam_3.Text;
                }
                return this.Connection;
            }
            set 
            {	
                try
                {
                    // Only disables the two controls; nothing here enables them again, so a later
                    // assignment with create true does not unlock them.
                    if(!this.create) 
                    {
                        this.comboProvider.Enabled	= false;
                        this.textEditName.Enabled	= false;
                    }
                    this.Connection = value;
                    if(this.Connection!=null)
                    {
                        // A provider missing from the module list leaves the combo empty, so
                        // ShowParams hides every parameter field and the loop below is skipped.
                        if(this.comboProvider.Properties.Items.Contains(this.Connection.Provider))
                            this.comboProvider.EditValue = this.Connection.Provider;
                        else this.comboProvider.EditValue = null;
                        
                        this.textEditName.Text		= this.Connection.Name;
                        this.textEditLogin.Text		= this.Connection.Login;
                        this.textEditPass.Text		= CynoNo.Util.Interop.Crypt.Blowfish(this.Connection.Password,"BROKER_PASSWORD_KEY_PLACEHOLDER",false);
                    }
                    // Lays out the fields for the loaded provider; below, only as many stored
                    // parameters are copied in as the module declares, e.g. a module with two
                    // logon parameters fills Param_1 and Param_2 and leaves the third editor's
                    // text as it was.
                    this.ShowParams();
                    if(this.comboProvider.EditValue!=null && this.Connection!=null)
                    {
                        CynoNo.Trade.Module module = Global.SFCore.Trading.GetModule(this.comboProvider.EditValue.ToString());
                        if(module!=null) 
                        {
                            int param = 0;
                            foreach(CynoNo.Trade.LogonParameter par in module.LogonParameters)
                            {
                                param ++;
                                if(param==1)        { this.textEditParam_1.Text		= this.Connection.Param_1;}
                                else if(param==2)   { this.textEditParam_2.Text		= this.Connection.Param_2;}
                                else if(param==3)   { this.textEditParam_3.Text		= this.Connection.Param_3;}
                                else                break;
                            }
                        }
                    }
                }
                catch(Exception ex) { CynoNo.Util.Debug.Log(ex); }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears the three labels and hides their editors, then gives each of the first three
        /// logon parameters of the selected provider its name plus a colon and shows its editor;
        /// any parameter past the third is ignored.
        /// </summary>
        private void ShowParams()
        {
            this.labelParamName_1.Text = "";
            this.labelParamName_2.Text = "";
            this.labelParamName_3.Text = "";
            this.textEditParam_1.Visible = false;
            this.textEditParam_2.Visible = false;
            this.textEditParam_3.Visible = false;
                
            if(this.comboProvider.EditValue!=null)
            {
                try 
                {
                    CynoNo.Trade.Module module = Global.SFCore.Trading.GetModule(this.comboProvider.EditValue.ToString());
                    if(module!=null) 
                    {
                        int param = 0;
                        foreach(CynoNo.Trade.LogonParameter par in module.LogonParameters)
                        {
                            param ++;
                            if(param==1) 
                            {
                                this.labelParamName_1.Text = par.Name +":";
                                this.textEditParam_1.Visible = true;
                            }
                            else if(param==2) 
                            {
                                this.labelParamName_2.Text = par.Name +":";
                                this.textEditParam_2.Visible = true;
                            }
                            else if(param==3) 
                            {
                                this.labelParamName_3.Text = par.Name +":";
                                this.textEditParam_3.Visible = true;
                            }
                            else break;
                        }
                    }
                }
                catch(Exception ex) { CynoNo.Util.Debug.Log(ex); }
            }
        }
        #endregion

        #region Events Caller
        /// <summary>
        /// Wired in the designer code, so picking another provider lays out the fields again
        /// without clearing their texts.
        /// </summary>
        private void comboProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowParams();
        }
        #endregion

    }
}
