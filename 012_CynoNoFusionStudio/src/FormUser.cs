/*
 * Lets the user register a new account, or view and edit an existing one, against a remote account
 * service, using a DevExpress form. ShowUserCreate or ShowUserUpdate sets the mode flag and
 * decides which controls are shown. UpdateForm then fills the fields from the server, but only in
 * update mode. Both submit buttons run ValidateInput first. Creation checks that the login is
 * free, creates the account, logs on to get Global.Session, and then sends the profile through
 * UpdateUser, and every later request relies on that session. Password changes read the current
 * password from the per-user registry and send the old and new values with the session.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using CynoNo.Util;
using CynoNo.Util.Interop;
using Debug = CynoNo.Util.Debug;

namespace CynoNo.Fusion.Studio
{
public class FormUser : DevExpress.XtraEditors.XtraForm, IFusionForm
{
 /// <summary>
 /// Container for the form's components; Dispose releases it when it is not null.
 /// </summary>
 private System.ComponentModel.IContainer components;

 private DevExpress.XtraEditors.PanelControl panelControl1;
 private DevExpress.XtraEditors.LabelControl labelControl20;
 private DevExpress.XtraEditors.LabelControl labelControl1;
 private System.Windows.Forms.PictureBox pictureBox1;
 private DevExpress.XtraEditors.SimpleButton buttonCreate;
 private DevExpress.XtraEditors.GroupControl groupControl2;
 private DevExpress.XtraEditors.TextEdit textEditPhone;
 private DevExpress.XtraEditors.TextEdit textEditCountry;
 private DevExpress.XtraEditors.TextEdit textEditZIP;
 private DevExpress.XtraEditors.TextEdit textEditCity;
 private DevExpress.XtraEditors.TextEdit textEditAddress;
 private DevExpress.XtraEditors.TextEdit textEditState;
 private DevExpress.XtraEditors.LabelControl labelControl13;
 private DevExpress.XtraEditors.LabelControl labelControl12;
 private DevExpress.XtraEditors.LabelControl labelControl11;
 private DevExpress.XtraEditors.LabelControl labelControl10;
 private DevExpress.XtraEditors.LabelControl labelControl9;
 private DevExpress.XtraEditors.LabelControl labelControl8;
 private DevExpress.XtraEditors.GroupControl groupControl1;
 private DevExpress.XtraEditors.TextEdit textEditPosition;
 private DevExpress.XtraEditors.TextEdit textEditOrganization;
 private DevExpress.XtraEditors.TextEdit textEditLastName;
 private DevExpress.XtraEditors.LabelControl labelControl15;
 private DevExpress.XtraEditors.LabelControl labelControl14;
 private DevExpress.XtraEditors.LabelControl labelControl7;
 private DevExpress.XtraEditors.LabelControl labelControl6;
 private DevExpress.XtraEditors.GroupControl groupUserStatus;
 private System.Windows.Forms.LinkLabel linkAccount;
 private DevExpress.XtraEditors.LabelControl labelControl19;
 private DevExpress.XtraEditors.LabelControl labelControl18;
 private DevExpress.XtraEditors.LabelControl labelControl17;
 private DevExpress.XtraEditors.LabelControl labelControl16;
 private DevExpress.XtraEditors.GroupControl groupUserLogin;
 private DevExpress.XtraEditors.SimpleButton buttonSetPass;
 private DevExpress.XtraEditors.CheckEdit checkResetPass;
 private DevExpress.XtraEditors.TextEdit textEditConfirm;
 private DevExpress.XtraEditors.TextEdit textEditPass;
 private DevExpress.XtraEditors.TextEdit textEditEMail;
 private DevExpress.XtraEditors.LabelControl labelControl5;
 private DevExpress.XtraEditors.LabelControl labelControl4;
 private DevExpress.XtraEditors.LabelControl labelControl3;
 private DevExpress.XtraEditors.LabelControl labelControl2;
 private DevExpress.XtraEditors.TextEdit textEditLogin;
 private DevExpress.XtraEditors.SimpleButton buttonUpdate;
 private DevExpress.XtraEditors.SimpleButton buttonSubscribe;
 private DevExpress.XtraEditors.TextEdit textEditFirstName;
 private DevExpress.XtraEditors.LabelControl labelExpirationDate;
 private DevExpress.XtraEditors.LabelControl labelRegistrationDate;
 private DevExpress.XtraEditors.LabelControl labelLicenseStatus;
 private DevExpress.XtraEditors.LabelControl labelLoginDate;
 private System.Windows.Forms.LinkLabel linkPrivacy;
 private DevExpress.XtraEditors.LabelControl labelError;
 private DevExpress.XtraEditors.PanelControl panelUser;
 private DevExpress.XtraEditors.SimpleButton buttonChat;
 private DevExpress.XtraEditors.SimpleButton buttonHelp;
	
 /// <summary>
 /// True after ShowUserCreate and false after ShowUserUpdate. UpdateForm skips the server fetch
 /// while it is true, so the mode setter must run before UpdateForm.
 /// </summary>
 private bool bShowUserCreate;
	
 public FormUser()
 {
  InitializeComponent();
 }
 
 /// <summary>
 /// Resets every input and status label to empty, including the error label. ShowUserCreate and
 /// UpdateForm both call it, so any unsaved edits are lost.
 /// </summary>
 public void Clear()
 {
  textEditLogin.Text = "";
  textEditEMail.Text = "";
  textEditPass.Text = "";
  textEditConfirm.Text = "";
  textEditFirstName.Text = "";
  textEditLastName.Text = "";
  textEditOrganization.Text = "";
  textEditPosition.Text = "";
  textEditAddress.Text = "";
  textEditCity.Text = "";
  textEditZIP.Text = "";
  textEditState.Text = "";
  textEditCountry.Text = "";
  textEditPhone.Text = "";
  labelRegistrationDate.Text = "";
  labelLoginDate.Text = "";
  labelExpirationDate.Text = "";
  labelLicenseStatus.Text = "";
  labelError.Text = "";
 }
 
 /// <summary>
 /// Switches to registration mode. Login and both password boxes become editable, and the status
 /// group, reset check box, set-password, chat and help buttons are hidden, leaving Submit as the
 /// only sending button.
 /// </summary>
 public void ShowUserCreate()
 {
  Clear();
  bShowUserCreate = true;
  textEditLogin.Enabled = true;
  textEditPass.Enabled = true;
  textEditConfirm.Enabled = true;
  textEditPass.Text = "";
  textEditConfirm.Text = "";
  checkResetPass.Visible = false;
  groupUserStatus.Visible = false;
  buttonSetPass.Visible = false;
  buttonCreate.Visible = true;
  buttonUpdate.Visible = false;
  labelError.Text = "";
  buttonChat.Visible = false;
  buttonHelp.Visible = false;
 }
 
 /// <summary>
 /// Switches to edit mode without clearing fields. Login and passwords are locked, Update replaces
 /// Submit, and the reset check box becomes the only way to unlock the password boxes.
 /// </summary>
 public void ShowUserUpdate()
 {
  bShowUserCreate = false;	
  textEditLogin.Enabled = false;
  textEditPass.Enabled = false;
  textEditConfirm.Enabled = false;
  // The same 24-character string goes into both boxes, so ValidateInput's match and minimum-length
  // checks pass when the password is not being changed. UpdateUser never sends these boxes.
  textEditPass.Text = "000000000000000000000000";
  textEditConfirm.Text = "000000000000000000000000";
  checkResetPass.Visible = true;
  groupUserStatus.Visible = true;
  buttonSetPass.Visible = false;
  buttonCreate.Visible = false;
  buttonUpdate.Visible = true;
  labelError.Text = "";
  // Chat and help buttons appear only when Global.bLicensed is false.
  buttonChat.Visible = !Global.bLicensed;
  buttonHelp.Visible = !Global.bLicensed;
 }
 
 /// <summary>
 /// In create mode it returns true without contacting the server. In update mode it fetches the
 /// user record for Global.Session as XML and deserializes it into UserData. The EUpdateMode
 /// argument is not read.
 /// </summary>
 public bool UpdateForm(EUpdateMode type)
 {
  Clear();
  if (!bShowUserCreate)
  {
   try
   {
    string sUrl = string.Format("http://www.accounts-tracker.example/tracker/user_info.ashx?Session={0}", Global.Session);
    string sXML = Net.GetWebResult(sUrl);
    Fusion.Type.UserData user = new Fusion.Type.UserData();
    System.IO.StringReader ssin = new System.IO.StringReader(sXML);
    System.Xml.XmlReader sin = XmlReader.Create(ssin);
    System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(user.GetType());
    // Returns false when the reply's root element does not match UserData, leaving the form
    // cleared.
    if (!ser.CanDeserialize(sin))
     return false;
    user = (Fusion.Type.UserData) ser.Deserialize(sin);
    // An empty Login leaves the form cleared but still returns true. A null Login throws and ends
    // in the catch, which returns false.
    if (user.Login.Length > 0)
    {
	 textEditLogin.Text = user.Login;
	 textEditEMail.Text = user.EMail;
     textEditPass.Text = "000000000000000000000000";
	 textEditConfirm.Text = "000000000000000000000000";
	 textEditFirstName.Text = user.FirstName;
	 textEditLastName.Text = user.LastName;
     textEditOrganization.Text = user.CompanyName;
	 textEditPosition.Text = user.Position;
     textEditAddress.Text = user.Address;
	 textEditCity.Text = user.City;
	 textEditZIP.Text = user.PostalCode;
	 textEditState.Text = user.Region;
	 textEditCountry.Text = user.Country;
	 textEditPhone.Text = user.Phone;
	 // Dates go through Date.LocalTime before display; the status text is shown as received.
	 labelRegistrationDate.Text = Date.LocalTime(user.Registration);
	 labelLoginDate.Text = Date.LocalTime(user.LastLogin);
	 labelExpirationDate.Text = Date.LocalTime(user.Expiration);
	 labelLicenseStatus.Text = user.Status;
	 labelError.Text = "";
	}
	else
    {
	 Clear();
	}
   }
   catch (Exception e)
   {
    Debug.Log(e);
    return false;
   }
  }
  return true;
 }

 /// <summary>
 /// Checks fields in a fixed order and stops at the first failure, putting its message in
 /// labelError and returning false. Example: login "ab cd" has five characters, so it passes the
 /// length check and then fails the blank-space check.
 /// </summary>
 public bool ValidateInput()
 {
  labelError.Text = "";
  try
  {
   if (textEditLogin.Text.Length < 5)
   {
    labelError.Text = "Error: Login must be at least 5 symbols long!";
    return false;
   }
   if (textEditLogin.Text.IndexOf(" ") >= 0)
   {
    labelError.Text = "Error: Login cannot contain blank spaces!";
    return false;
   }
   if (textEditEMail.Text.Length == 0)
   {
    labelError.Text = "Error: e-mail is not specified!";
    return false;
   }
   // Matching is checked before length, so "abc" against "abd" reports a mismatch rather than a
   // short password.
   if (textEditPass.Text != textEditConfirm.Text)
   {
    labelError.Text = "Error: Password does not match confirmation!";
    return false;
   }
   if (textEditPass.Text.Length < 6)
   {
    labelError.Text = "Error: Password is too short!";
    return false;
   }
   if (textEditFirstName.Text.Length == 0)
   {
    labelError.Text = "Error: Name is not specified!";
    return false;
   }
   if (textEditLastName.Text.Length == 0)
   {
    labelError.Text = "Error: Surname is not specified!";
    return false;
   }
   if (textEditOrganization.Text.Length == 0)
   {
    labelError.Text = "Error: Organization is not specified!";
    return false;
   }
   if (textEditPosition.Text.Length == 0)
   {
    labelError.Text = "Error: Position is not specified!";
    return false;
   }
   if (textEditAddress.Text.Length == 0)
   {
    labelError.Text = "Error: Address is not specified!";
    return false;
   }
   if (textEditCity.Text.Length == 0)
   {
    labelError.Text = "Error: City is not specified!";
    return false;
   }
   if (textEditZIP.Text.Length == 0)
   {
    labelError.Text = "Error: Postal code is not specified!";
    return false;
   }
   if (textEditState.Text.Length == 0)
   {
    labelError.Text = "Error: State is not specified!";
    return false;
   }
   if (textEditCountry.Text.Length == 0)
   {
    labelError.Text = "Error: Country is not specified!";
    return false;
   }
   if (textEditPhone.Text.Length == 0)
   {
    labelError.Text = "Error: Phone is not specified!";
    return false;
   }
  }
  catch (Exception e)
  {
   Debug.Log(e);
  }
  return true;
 }
 
 /// <summary>
 /// Runs three requests in order and returns false at the first failure: a login-availability
 /// query, account creation, and logon. Only after logon has replaced Global.Session does it call
 /// UpdateUser, which sends that session with the remaining profile fields.
 /// </summary>
 private bool CreateUser()
 {
  try
  {
   string sUrl = string.Format("http://www.accounts-tracker.example/tracker/user_exists.ashx?Login={0}", Uri.EscapeDataString(textEditLogin.Text));
   string sResponse = Net.GetWebResult(sUrl);
   // Only the exact reply "Yes" counts as taken; any other reply lets creation go on.
   if (sResponse == "Yes")
   {
    labelError.Text = "Error: User with such login already exists! Please try another name.";
    return false;
   }

   // Each value is escaped with Uri.EscapeDataString so that characters such as & or = in a
   // password cannot split the query; for example "a&b" becomes "a%26b".
   string sQuery = "";
   sQuery += "Login=" + Uri.EscapeDataString(textEditLogin.Text);
   sQuery += "&Password=" + Uri.EscapeDataString(textEditPass.Text);
   sQuery += "&EMail=" + Uri.EscapeDataString(textEditEMail.Text);
   sQuery += "&FirstName=" + Uri.EscapeDataString(textEditFirstName.Text);
   sQuery += "&LastName=" + Uri.EscapeDataString(textEditLastName.Text);
   sQuery += "&AccountStatus=" + Uri.EscapeDataString("StockFusion Studio");
   sResponse = Net.GetWebResult("http://www.accounts-tracker.example/tracker/user_create.ashx", sQuery);
   if (sResponse != "OK")
    return false;
   
   // An empty session string from Global.Logon is treated as failure, and Global.Session is left
   // empty.
   Global.Session = Global.Logon(textEditLogin.Text, textEditPass.Text);
   if (Global.Session.Length == 0)
    return false;
   return UpdateUser();
  }
  catch (Exception e)
  {
   Debug.Log(e);
  }
  return false;
 }
 
 private bool UpdateUser()
 {
  try
  {
   CynoNo.Fusion.Type.UserData user = new CynoNo.Fusion.Type.UserData();
   user.EMail = textEditEMail.Text;
   user.FirstName = textEditFirstName.Text;
   user.LastName = textEditLastName.Text;
   user.CompanyName = textEditOrganization.Text;
   user.Position = textEditPosition.Text;
   user.Address = textEditAddress.Text;
   user.City = textEditCity.Text;
   user.PostalCode = textEditZIP.Text;
   user.Region = textEditState.Text;
   user.Country = textEditCountry.Text;
   user.Phone = textEditPhone.Text;
   user.Fax = textEditPhone.Text;
   user.Type = "StockFusion Studio";
   string SQL = "Session=" + Global.Session;
   FieldInfo[] fields = user.GetType().GetFields();
   foreach(FieldInfo field in fields)
   {
    string val = "";
    object data = field.GetValue(user);
    if (data != null)
      val = data.ToString();
    if (val.Length > 0)
    {
     SQL += "&" + field.Name + "=" ;
     SQL += Uri.EscapeDataString(val);
    }
   }
   // Success means the reply is exactly "OK"; anything else, or an exception, yields false.
   string sResponse = Net.GetWebResult("http://www.accounts-tracker.example/tracker/user_update.ashx", SQL);
   if (sResponse == "OK")
    return true;
  }
  catch (Exception e)
  {
   Debug.Log(e);
  }
  return false;
 }	
 
 /// <summary>
 /// Opens the logon key under the current-user hive, creating it if absent. As a side effect it
 /// copies the stored Login into textEditLogin. The stored Password value is passed through
 /// Crypt.Blowfish with the key path string. A missing value gives an empty string, which callers
 /// treat as not stored.
 /// </summary>
 private string StoredPassword()
 {
  string sPass = "";
  string sReg = "Software\\CynoNo\\StockFusion\\Studio";
  sReg += "\\Logon";
  using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(sReg))
  {
   if (rk != null)
   {
    textEditLogin.Text = Convert.ToString(rk.GetValue("Login"));
    string Password = Convert.ToString(rk.GetValue("Password"));
    if (Password.Length > 0)
     sPass = Crypt.Blowfish(Password, @"Software\CynoNo\StockFusion\Studio", false);
   }
  }
  return sPass;
 }
 
 /// <summary>
 /// Validation runs before any request. On success the form moves to update mode before UpdateForm
 /// runs, since UpdateForm fetches data only when bShowUserCreate is false.
 /// </summary>
 private void buttonCreate_Click(object sender, System.EventArgs e)
 {
  if (ValidateInput())
  {
   bool Result = CreateUser();
   if (Result)
   {
    string sMessage = "You have successfully registered new account. Confirmation mail has been sent to your e-mail. \n";
    sMessage += "Please follow the link in confirmation e-mail to complete registration process and activate your account. \n";
    sMessage += "If you will not receive confirmation e-mail or have any problems logging on, please wrtie to our tech support. \n";
    sMessage += "We invite you to subscribe to our service and have access to all functions after your trial period expires.";
    Global.ShowMessage(this, sMessage, "Registration successfull", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	ShowUserUpdate();
	UpdateForm(EUpdateMode.Initial);
   }
   else
   {
    Global.ShowMessage(this, "Error creating new user. Please contact technical support.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
   }
  }
 }

 /// <summary>
 /// Validation still checks the password boxes, which in update mode hold the fixed string or the
 /// stored password. Both must therefore match and be at least six characters.
 /// </summary>
 private void buttonUpdate_Click(object sender, System.EventArgs e)
 {
  if (ValidateInput())
  {
   bool Result = UpdateUser();
   if (Result)
   {
    Global.ShowMessage(this, "Successfully updated information on your account", "Update successfull", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
   }
   else
   {
    labelError.Text = "Error during account update. Please contact technical support.";
   }
  }
 }

 /// <summary>
 /// Repeats only the password rules of ValidateInput. It then needs a stored current password and a
 /// new one that differs from it; the change takes effect on the next login.
 /// </summary>
 private void buttonSetPass_Click(object sender, System.EventArgs e)
 {
  if (textEditPass.Text != textEditConfirm.Text)
  {
    labelError.Text = "Error: Password does not match confirmation!";
    return;
  }
  if (textEditPass.Text.Length < 6)
  {
    labelError.Text = "Error: Password is too short!";
    return;
  }

  string sOld = StoredPassword();
  if (sOld.Length == 0)
  {
   labelError.Text = "Error: Current password is not stored!";
   return;
  }
  if (textEditPass.Text == sOld)
  {
   labelError.Text = "Error: Password is the same as the current password!";
   return;
  }
  string SQL = "Session=" + Global.Session;
  SQL += "&Old=" + Uri.EscapeDataString(sOld);
  SQL += "&New=" + Uri.EscapeDataString(textEditPass.Text);
  string sResponse = Net.GetWebResult("http://www.accounts-tracker.example/tracker/user_set_pass.ashx", SQL);
  if (sResponse == "OK")
  {
   labelError.Text = "";
   string s = "Successfully changed password on your account. \nNew password will take effect on your next login.";
   Global.ShowMessage(this, s, "Password changed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
  }
  else
   labelError.Text = "Error: Cannot set new password!";
 }
 
 /// <summary>
 /// Ticking the box shows the set-password button, unlocks both password boxes and fills them with
 /// the stored password. Unticking locks them again but leaves whatever text they hold.
 /// </summary>
 private void checkResetPass_CheckedChanged(object sender, System.EventArgs e)
 {
  buttonSetPass.Visible = checkResetPass.Checked;
  textEditPass.Enabled = checkResetPass.Checked;
  textEditConfirm.Enabled = checkResetPass.Checked;
  if (checkResetPass.Checked)
  {
   // StoredPassword also resets textEditLogin from the registry on each call.
   textEditPass.Text = StoredPassword();
   textEditConfirm.Text = StoredPassword();
  }
 }

 /// <summary>
 /// Opens the subscription page in the default browser; any failure to start it is ignored.
 /// </summary>
 private void buttonSubscribe_Click(object sender, System.EventArgs e)
 {
  try
  {
   string sURL = "https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID";
   Process.Start(sURL);
  }
  catch
  {
  }
 }

 /// <summary>
 /// Opens a mail form preset with an activation-request subject as a modal dialog over this form;
 /// exceptions are swallowed.
 /// </summary>
 private void linkAccount_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
 {
  try
  {
   FormMail form = new FormMail();
   form.PrepareMail("Account activation request", "");
   form.ShowDialog(this);
  }
  catch
  {
  }
 }

 private void linkPrivacy_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
 {
  try
  {
   string sURL = "http://www.product-site.example/privacy.html";
   Process.Start(sURL);
  }
  catch
  {
  }
 }

 /// <summary>
 /// Uses the same mail form as the activation link, with a general question subject.
 /// </summary>
 private void buttonChat_Click(object sender, System.EventArgs e)
 {
  try
  {
   FormMail form = new FormMail();
   form.PrepareMail("Question", "");
   form.ShowDialog(this);
  }
  catch
  {
  }
 }

 private void buttonHelp_Click(object sender, System.EventArgs e)
 {
  try
  {
   string sURL = "http://www.product-site.example/sfstudio/sfstudio.html";
   Process.Start(sURL);
  }
  catch
  {
  }
 }
 
 
 // Implementation of IFusionForm interface methods

 public bool SearchForm(string lookup)
 {
  // Each IFusionForm member here returns true without using its argument.
  return true;
 }

 public bool SaveAsWord(string sFile) 
 {
  return true;
 }

 public bool SaveAsExcel(string sFile)
 {
  return true;
 }

 public bool SaveAsText(string sFile)
 {
  return true;
 }

 public bool SaveAsPDF(string sFile)
 {
  return true;
 }

 public bool SaveAsHTML(string sFile)
 {
  return true;
 }

 public bool SaveAsMHT(string sFile)
 {
  return true;
 }

 public bool SaveAsImage(string sFile)
 {
  return true;
 }

	
 /// <summary> 
 /// Clean up any resources being used.
 /// </summary> 
 protected override void Dispose(bool disposing)
 {
  // The component container is disposed only during explicit disposal, before the base class
  // releases the form.
  if (disposing && (components != null))
  {
   components.Dispose();
  }
  base.Dispose(disposing);
 }

	
 /// <summary>
 /// Builds the layout. It creates the controls, nests them in the panels and group boxes, masks the
 /// password boxes, limits ZIP to six characters, and wires the click and check handlers. The login
 /// and password boxes start disabled until ShowUserCreate or the reset check box enables them.
 /// </summary>
 private void InitializeComponent()
 {
  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUser));
  this.textEditFirstName = new DevExpress.XtraEditors.TextEdit();
  this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
  this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
  this.pictureBox1 = new System.Windows.Forms.PictureBox();
  this.buttonCreate = new DevExpress.XtraEditors.SimpleButton();
  this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
  this.textEditPhone = new DevExpress.XtraEditors.TextEdit();
  this.textEditCountry = new DevExpress.XtraEditors.TextEdit();
  this.textEditZIP = new DevExpress.XtraEditors.TextEdit();
  this.textEditCity = new DevExpress.XtraEditors.TextEdit();
  this.textEditAddress = new DevExpress.XtraEditors.TextEdit();
  this.textEditState = new DevExpress.XtraEditors.TextEdit();
  this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
  this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
  this.textEditPosition = new DevExpress.XtraEditors.TextEdit();
  this.textEditOrganization = new DevExpress.XtraEditors.TextEdit();
  this.textEditLastName = new DevExpress.XtraEditors.TextEdit();
  this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
  this.groupUserStatus = new DevExpress.XtraEditors.GroupControl();
  this.labelLicenseStatus = new DevExpress.XtraEditors.LabelControl();
  this.labelLoginDate = new DevExpress.XtraEditors.LabelControl();
  this.labelExpirationDate = new DevExpress.XtraEditors.LabelControl();
  this.labelRegistrationDate = new DevExpress.XtraEditors.LabelControl();
  this.buttonSubscribe = new DevExpress.XtraEditors.SimpleButton();
  this.linkAccount = new System.Windows.Forms.LinkLabel();
  this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
  this.groupUserLogin = new DevExpress.XtraEditors.GroupControl();
  this.buttonSetPass = new DevExpress.XtraEditors.SimpleButton();
  this.checkResetPass = new DevExpress.XtraEditors.CheckEdit();
  this.textEditConfirm = new DevExpress.XtraEditors.TextEdit();
  this.textEditPass = new DevExpress.XtraEditors.TextEdit();
  this.textEditEMail = new DevExpress.XtraEditors.TextEdit();
  this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
  this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
  this.textEditLogin = new DevExpress.XtraEditors.TextEdit();
  this.buttonUpdate = new DevExpress.XtraEditors.SimpleButton();
  this.linkPrivacy = new System.Windows.Forms.LinkLabel();
  this.labelError = new DevExpress.XtraEditors.LabelControl();
  this.panelUser = new DevExpress.XtraEditors.PanelControl();
  this.buttonChat = new DevExpress.XtraEditors.SimpleButton();
  this.buttonHelp = new DevExpress.XtraEditors.SimpleButton();
  ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
  this.panelControl1.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
  this.groupControl2.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)(this.textEditPhone.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditCountry.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditZIP.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditCity.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditAddress.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditState.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
  this.groupControl1.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)(this.textEditPosition.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditOrganization.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.groupUserStatus)).BeginInit();
  this.groupUserStatus.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)(this.groupUserLogin)).BeginInit();
  this.groupUserLogin.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)(this.checkResetPass.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditConfirm.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditPass.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditEMail.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).BeginInit();
  ((System.ComponentModel.ISupportInitialize)(this.panelUser)).BeginInit();
  this.panelUser.SuspendLayout();
  this.SuspendLayout();
  // 
  // textEditFirstName
  // 
  this.textEditFirstName.EditValue = "";
  this.textEditFirstName.Location = new System.Drawing.Point(106, 33);
  this.textEditFirstName.Name = "textEditFirstName";
  this.textEditFirstName.Size = new System.Drawing.Size(285, 20);
  this.textEditFirstName.TabIndex = 14;
  // 
  // panelControl1
  // 
  this.panelControl1.Controls.Add(this.labelControl20);
  this.panelControl1.Controls.Add(this.labelControl1);
  this.panelControl1.Controls.Add(this.pictureBox1);
  this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
  this.panelControl1.Location = new System.Drawing.Point(0, 0);
  this.panelControl1.Name = "panelControl1";
  this.panelControl1.Size = new System.Drawing.Size(898, 78);
  this.panelControl1.TabIndex = 11;
  this.panelControl1.Text = "panelControl1";
  // 
  // labelControl20
  // 
  this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
  this.labelControl20.Appearance.ForeColor = System.Drawing.Color.DarkSlateGray;
  this.labelControl20.Appearance.Options.UseFont = true;
  this.labelControl20.Appearance.Options.UseForeColor = true;
  this.labelControl20.Location = new System.Drawing.Point(76, 47);
  this.labelControl20.Name = "labelControl20";
  this.labelControl20.Size = new System.Drawing.Size(654, 16);
  this.labelControl20.TabIndex = 7;
  this.labelControl20.Text = "Please review and submit your user information. This information is used to acce" +
      "ss your selected system features.";
  // 
  // labelControl1
  // 
  this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
  this.labelControl1.Appearance.ForeColor = System.Drawing.Color.SlateGray;
  this.labelControl1.Appearance.Options.UseFont = true;
  this.labelControl1.Appearance.Options.UseForeColor = true;
  this.labelControl1.Location = new System.Drawing.Point(76, 12);
  this.labelControl1.Name = "labelControl1";
  this.labelControl1.Size = new System.Drawing.Size(177, 25);
  this.labelControl1.TabIndex = 5;
  this.labelControl1.Text = "User information";
  // 
  // pictureBox1
  // 
  this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
  this.pictureBox1.Location = new System.Drawing.Point(12, 15);
  this.pictureBox1.Name = "pictureBox1";
  this.pictureBox1.Size = new System.Drawing.Size(48, 48);
  this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
  this.pictureBox1.TabIndex = 4;
  this.pictureBox1.TabStop = false;
  // 
  // buttonCreate
  // 
  this.buttonCreate.Image = ((System.Drawing.Image)(resources.GetObject("buttonCreate.Image")));
  this.buttonCreate.Location = new System.Drawing.Point(705, 466);
  this.buttonCreate.Name = "buttonCreate";
  this.buttonCreate.Size = new System.Drawing.Size(113, 23);
  this.buttonCreate.TabIndex = 18;
  this.buttonCreate.Text = "Submit";
  this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
  // 
  // groupControl2
  // 
  this.groupControl2.Controls.Add(this.textEditPhone);
  this.groupControl2.Controls.Add(this.textEditCountry);
  this.groupControl2.Controls.Add(this.textEditZIP);
  this.groupControl2.Controls.Add(this.textEditCity);
  this.groupControl2.Controls.Add(this.textEditAddress);
  this.groupControl2.Controls.Add(this.textEditState);
  this.groupControl2.Controls.Add(this.labelControl13);
  this.groupControl2.Controls.Add(this.labelControl12);
  this.groupControl2.Controls.Add(this.labelControl11);
  this.groupControl2.Controls.Add(this.labelControl10);
  this.groupControl2.Controls.Add(this.labelControl9);
  this.groupControl2.Controls.Add(this.labelControl8);
  this.groupControl2.Location = new System.Drawing.Point(410, 208);
  this.groupControl2.Name = "groupControl2";
  this.groupControl2.Size = new System.Drawing.Size(408, 240);
  this.groupControl2.TabIndex = 17;
  this.groupControl2.Text = "Contact information";
  // 
  // textEditPhone
  // 
  this.textEditPhone.EditValue = "";
  this.textEditPhone.Location = new System.Drawing.Point(106, 199);
  this.textEditPhone.Name = "textEditPhone";
  this.textEditPhone.Size = new System.Drawing.Size(285, 20);
  this.textEditPhone.TabIndex = 23;
  // 
  // textEditCountry
  // 
  this.textEditCountry.EditValue = "";
  this.textEditCountry.Location = new System.Drawing.Point(106, 165);
  this.textEditCountry.Name = "textEditCountry";
  this.textEditCountry.Size = new System.Drawing.Size(285, 20);
  this.textEditCountry.TabIndex = 22;
  // 
  // textEditZIP
  // 
  this.textEditZIP.EditValue = "";
  this.textEditZIP.Location = new System.Drawing.Point(106, 131);
  this.textEditZIP.Name = "textEditZIP";
  this.textEditZIP.Properties.Mask.EditMask = "";
  this.textEditZIP.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
  this.textEditZIP.Properties.MaxLength = 6;
  this.textEditZIP.Size = new System.Drawing.Size(96, 20);
  this.textEditZIP.TabIndex = 21;
  // 
  // textEditCity
  // 
  this.textEditCity.EditValue = "";
  this.textEditCity.Location = new System.Drawing.Point(106, 65);
  this.textEditCity.Name = "textEditCity";
  this.textEditCity.Size = new System.Drawing.Size(285, 20);
  this.textEditCity.TabIndex = 20;
  // 
  // textEditAddress
  // 
  this.textEditAddress.EditValue = "";
  this.textEditAddress.Location = new System.Drawing.Point(106, 33);
  this.textEditAddress.Name = "textEditAddress";
  this.textEditAddress.Size = new System.Drawing.Size(285, 20);
  this.textEditAddress.TabIndex = 19;
  // 
  // textEditState
  // 
  this.textEditState.EditValue = "";
  this.textEditState.Location = new System.Drawing.Point(106, 98);
  this.textEditState.Name = "textEditState";
  this.textEditState.Size = new System.Drawing.Size(285, 20);
  this.textEditState.TabIndex = 18;
  // 
  // labelControl13
  // 
  this.labelControl13.Location = new System.Drawing.Point(14, 202);
  this.labelControl13.Name = "labelControl13";
  this.labelControl13.Size = new System.Drawing.Size(54, 13);
  this.labelControl13.TabIndex = 17;
  this.labelControl13.Text = "Telephone:";
  // 
  // labelControl12
  // 
  this.labelControl12.Location = new System.Drawing.Point(13, 168);
  this.labelControl12.Name = "labelControl12";
  this.labelControl12.Size = new System.Drawing.Size(43, 13);
  this.labelControl12.TabIndex = 16;
  this.labelControl12.Text = "Country:";
  // 
  // labelControl11
  // 
  this.labelControl11.Location = new System.Drawing.Point(13, 134);
  this.labelControl11.Name = "labelControl11";
  this.labelControl11.Size = new System.Drawing.Size(86, 13);
  this.labelControl11.TabIndex = 15;
  this.labelControl11.Text = "Postal code (ZIP):";
  // 
  // labelControl10
  // 
  this.labelControl10.Location = new System.Drawing.Point(13, 101);
  this.labelControl10.Name = "labelControl10";
  this.labelControl10.Size = new System.Drawing.Size(87, 13);
  this.labelControl10.TabIndex = 14;
  this.labelControl10.Text = "State or province:";
  // 
  // labelControl9
  // 
  this.labelControl9.Location = new System.Drawing.Point(14, 68);
  this.labelControl9.Name = "labelControl9";
  this.labelControl9.Size = new System.Drawing.Size(23, 13);
  this.labelControl9.TabIndex = 13;
  this.labelControl9.Text = "City:";
  // 
  // labelControl8
  // 
  this.labelControl8.Location = new System.Drawing.Point(14, 36);
  this.labelControl8.Name = "labelControl8";
  this.labelControl8.Size = new System.Drawing.Size(43, 13);
  this.labelControl8.TabIndex = 12;
  this.labelControl8.Text = "Address:";
  // 
  // groupControl1
  // 
  this.groupControl1.Controls.Add(this.textEditPosition);
  this.groupControl1.Controls.Add(this.textEditOrganization);
  this.groupControl1.Controls.Add(this.textEditLastName);
  this.groupControl1.Controls.Add(this.textEditFirstName);
  this.groupControl1.Controls.Add(this.labelControl15);
  this.groupControl1.Controls.Add(this.labelControl14);
  this.groupControl1.Controls.Add(this.labelControl7);
  this.groupControl1.Controls.Add(this.labelControl6);
  this.groupControl1.Location = new System.Drawing.Point(410, 21);
  this.groupControl1.Name = "groupControl1";
  this.groupControl1.Size = new System.Drawing.Size(408, 168);
  this.groupControl1.TabIndex = 16;
  this.groupControl1.Text = "User details";
  // 
  // textEditPosition
  // 
  this.textEditPosition.EditValue = "";
  this.textEditPosition.Location = new System.Drawing.Point(106, 130);
  this.textEditPosition.Name = "textEditPosition";
  this.textEditPosition.Size = new System.Drawing.Size(285, 20);
  this.textEditPosition.TabIndex = 17;
  // 
  // textEditOrganization
  // 
  this.textEditOrganization.EditValue = "";
  this.textEditOrganization.Location = new System.Drawing.Point(106, 98);
  this.textEditOrganization.Name = "textEditOrganization";
  this.textEditOrganization.Size = new System.Drawing.Size(285, 20);
  this.textEditOrganization.TabIndex = 16;
  // 
  // textEditLastName
  // 
  this.textEditLastName.EditValue = "";
  this.textEditLastName.Location = new System.Drawing.Point(106, 66);
  this.textEditLastName.Name = "textEditLastName";
  this.textEditLastName.Size = new System.Drawing.Size(285, 20);
  this.textEditLastName.TabIndex = 15;
  // 
  // labelControl15
  // 
  this.labelControl15.Location = new System.Drawing.Point(18, 133);
  this.labelControl15.Name = "labelControl15";
  this.labelControl15.Size = new System.Drawing.Size(41, 13);
  this.labelControl15.TabIndex = 13;
  this.labelControl15.Text = "Position:";
  // 
  // labelControl14
  // 
  this.labelControl14.Location = new System.Drawing.Point(18, 101);
  this.labelControl14.Name = "labelControl14";
  this.labelControl14.Size = new System.Drawing.Size(65, 13);
  this.labelControl14.TabIndex = 12;
  this.labelControl14.Text = "Organization:";
  // 
  // labelControl7
  // 
  this.labelControl7.Location = new System.Drawing.Point(19, 69);
  this.labelControl7.Name = "labelControl7";
  this.labelControl7.Size = new System.Drawing.Size(53, 13);
  this.labelControl7.TabIndex = 5;
  this.labelControl7.Text = "Last name:";
  // 
  // labelControl6
  // 
  this.labelControl6.Location = new System.Drawing.Point(19, 36);
  this.labelControl6.Name = "labelControl6";
  this.labelControl6.Size = new System.Drawing.Size(54, 13);
  this.labelControl6.TabIndex = 4;
  this.labelControl6.Text = "First name:";
  // 
  // groupUserStatus
  // 
  this.groupUserStatus.Appearance.BackColor = System.Drawing.Color.Transparent;
  this.groupUserStatus.Appearance.Options.UseBackColor = true;
  this.groupUserStatus.Controls.Add(this.labelLicenseStatus);
  this.groupUserStatus.Controls.Add(this.labelLoginDate);
  this.groupUserStatus.Controls.Add(this.labelExpirationDate);
  this.groupUserStatus.Controls.Add(this.labelRegistrationDate);
  this.groupUserStatus.Controls.Add(this.buttonSubscribe);
  this.groupUserStatus.Controls.Add(this.linkAccount);
  this.groupUserStatus.Controls.Add(this.labelControl19);
  this.groupUserStatus.Controls.Add(this.labelControl18);
  this.groupUserStatus.Controls.Add(this.labelControl17);
  this.groupUserStatus.Controls.Add(this.labelControl16);
  this.groupUserStatus.Location = new System.Drawing.Point(15, 244);
  this.groupUserStatus.Name = "groupUserStatus";
  this.groupUserStatus.Size = new System.Drawing.Size(378, 204);
  this.groupUserStatus.TabIndex = 15;
  this.groupUserStatus.Text = "Account status";
  // 
  // labelLicenseStatus
  // 
  this.labelLicenseStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
  this.labelLicenseStatus.Appearance.Options.UseFont = true;
  this.labelLicenseStatus.Location = new System.Drawing.Point(107, 132);
  this.labelLicenseStatus.Name = "labelLicenseStatus";
  this.labelLicenseStatus.Size = new System.Drawing.Size(62, 13);
  this.labelLicenseStatus.TabIndex = 34;
  this.labelLicenseStatus.Text = "Suspended";
  // 
  // labelLoginDate
  // 
  this.labelLoginDate.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
  this.labelLoginDate.Appearance.Options.UseFont = true;
  this.labelLoginDate.Location = new System.Drawing.Point(107, 101);
  this.labelLoginDate.Name = "labelLoginDate";
  this.labelLoginDate.Size = new System.Drawing.Size(52, 13);
  this.labelLoginDate.TabIndex = 33;
  this.labelLoginDate.Text = "Unknown";
  // 
  // labelExpirationDate
  // 
  this.labelExpirationDate.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
  this.labelExpirationDate.Appearance.Options.UseFont = true;
  this.labelExpirationDate.Location = new System.Drawing.Point(107, 68);
  this.labelExpirationDate.Name = "labelExpirationDate";
  this.labelExpirationDate.Size = new System.Drawing.Size(33, 13);
  this.labelExpirationDate.TabIndex = 32;
  this.labelExpirationDate.Text = "Never";
  // 
  // labelRegistrationDate
  // 
  this.labelRegistrationDate.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
  this.labelRegistrationDate.Appearance.Options.UseFont = true;
  this.labelRegistrationDate.Location = new System.Drawing.Point(107, 36);
  this.labelRegistrationDate.Name = "labelRegistrationDate";
  this.labelRegistrationDate.Size = new System.Drawing.Size(28, 13);
  this.labelRegistrationDate.TabIndex = 31;
  this.labelRegistrationDate.Text = "None";
  // 
  // buttonSubscribe
  // 
  this.buttonSubscribe.Image = ((System.Drawing.Image)(resources.GetObject("buttonSubscribe.Image")));
  this.buttonSubscribe.Location = new System.Drawing.Point(226, 126);
  this.buttonSubscribe.Name = "buttonSubscribe";
  this.buttonSubscribe.Size = new System.Drawing.Size(136, 23);
  this.buttonSubscribe.TabIndex = 30;
  this.buttonSubscribe.Text = "Subscribe";
  this.buttonSubscribe.Click += new System.EventHandler(this.buttonSubscribe_Click);
  // 
  // linkAccount
  // 
  this.linkAccount.AutoSize = true;
  this.linkAccount.Location = new System.Drawing.Point(11, 168);
  this.linkAccount.Name = "linkAccount";
  this.linkAccount.Size = new System.Drawing.Size(287, 13);
  this.linkAccount.TabIndex = 12;
  this.linkAccount.TabStop = true;
  this.linkAccount.Text = "Please contact technical support to activate your account.";
  this.linkAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAccount_LinkClicked);
  // 
  // labelControl19
  // 
  this.labelControl19.Location = new System.Drawing.Point(14, 132);
  this.labelControl19.Name = "labelControl19";
  this.labelControl19.Size = new System.Drawing.Size(79, 13);
  this.labelControl19.TabIndex = 7;
  this.labelControl19.Text = "Acoount access:";
  // 
  // labelControl18
  // 
  this.labelControl18.Location = new System.Drawing.Point(14, 101);
  this.labelControl18.Name = "labelControl18";
  this.labelControl18.Size = new System.Drawing.Size(49, 13);
  this.labelControl18.TabIndex = 6;
  this.labelControl18.Text = "Last login:";
  // 
  // labelControl17
  // 
  this.labelControl17.Location = new System.Drawing.Point(14, 68);
  this.labelControl17.Name = "labelControl17";
  this.labelControl17.Size = new System.Drawing.Size(54, 13);
  this.labelControl17.TabIndex = 5;
  this.labelControl17.Text = "Expires on:";
  // 
  // labelControl16
  // 
  this.labelControl16.Location = new System.Drawing.Point(14, 36);
  this.labelControl16.Name = "labelControl16";
  this.labelControl16.Size = new System.Drawing.Size(87, 13);
  this.labelControl16.TabIndex = 4;
  this.labelControl16.Text = "Registration date:";
  // 
  // groupUserLogin
  // 
  this.groupUserLogin.Controls.Add(this.buttonSetPass);
  this.groupUserLogin.Controls.Add(this.checkResetPass);
  this.groupUserLogin.Controls.Add(this.textEditConfirm);
  this.groupUserLogin.Controls.Add(this.textEditPass);
  this.groupUserLogin.Controls.Add(this.textEditEMail);
  this.groupUserLogin.Controls.Add(this.labelControl5);
  this.groupUserLogin.Controls.Add(this.labelControl4);
  this.groupUserLogin.Controls.Add(this.labelControl3);
  this.groupUserLogin.Controls.Add(this.labelControl2);
  this.groupUserLogin.Controls.Add(this.textEditLogin);
  this.groupUserLogin.Location = new System.Drawing.Point(15, 21);
  this.groupUserLogin.Name = "groupUserLogin";
  this.groupUserLogin.Size = new System.Drawing.Size(378, 204);
  this.groupUserLogin.TabIndex = 14;
  this.groupUserLogin.Text = "Login data";
  // 
  // buttonSetPass
  // 
  this.buttonSetPass.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetPass.Image")));
  this.buttonSetPass.Location = new System.Drawing.Point(226, 162);
  this.buttonSetPass.Name = "buttonSetPass";
  this.buttonSetPass.Size = new System.Drawing.Size(136, 23);
  this.buttonSetPass.TabIndex = 12;
  this.buttonSetPass.Text = "Set password";
  this.buttonSetPass.Click += new System.EventHandler(this.buttonSetPass_Click);
  // 
  // checkResetPass
  // 
  this.checkResetPass.Location = new System.Drawing.Point(107, 165);
  this.checkResetPass.Name = "checkResetPass";
  this.checkResetPass.Properties.Caption = "Reset password";
  this.checkResetPass.Size = new System.Drawing.Size(134, 19);
  this.checkResetPass.TabIndex = 11;
  this.checkResetPass.CheckedChanged += new System.EventHandler(this.checkResetPass_CheckedChanged);
  // 
  // textEditConfirm
  // 
  this.textEditConfirm.EditValue = "";
  this.textEditConfirm.Enabled = false;
  this.textEditConfirm.Location = new System.Drawing.Point(107, 130);
  this.textEditConfirm.Name = "textEditConfirm";
  this.textEditConfirm.Properties.PasswordChar = '*';
  this.textEditConfirm.Size = new System.Drawing.Size(255, 20);
  this.textEditConfirm.TabIndex = 9;
  // 
  // textEditPass
  // 
  this.textEditPass.EditValue = "";
  this.textEditPass.Enabled = false;
  this.textEditPass.Location = new System.Drawing.Point(107, 98);
  this.textEditPass.Name = "textEditPass";
  this.textEditPass.Properties.PasswordChar = '*';
  this.textEditPass.Size = new System.Drawing.Size(255, 20);
  this.textEditPass.TabIndex = 8;
  // 
  // textEditEMail
  // 
  this.textEditEMail.EditValue = "";
  this.textEditEMail.Location = new System.Drawing.Point(107, 66);
  this.textEditEMail.Name = "textEditEMail";
  this.textEditEMail.Size = new System.Drawing.Size(255, 20);
  this.textEditEMail.TabIndex = 7;
  // 
  // labelControl5
  // 
  this.labelControl5.Location = new System.Drawing.Point(14, 133);
  this.labelControl5.Name = "labelControl5";
  this.labelControl5.Size = new System.Drawing.Size(79, 13);
  this.labelControl5.TabIndex = 6;
  this.labelControl5.Text = "Password again:";
  // 
  // labelControl4
  // 
  this.labelControl4.Location = new System.Drawing.Point(14, 101);
  this.labelControl4.Name = "labelControl4";
  this.labelControl4.Size = new System.Drawing.Size(50, 13);
  this.labelControl4.TabIndex = 5;
  this.labelControl4.Text = "Password:";
  // 
  // labelControl3
  // 
  this.labelControl3.Location = new System.Drawing.Point(14, 69);
  this.labelControl3.Name = "labelControl3";
  this.labelControl3.Size = new System.Drawing.Size(32, 13);
  this.labelControl3.TabIndex = 4;
  this.labelControl3.Text = "E-Mail:";
  // 
  // labelControl2
  // 
  this.labelControl2.Location = new System.Drawing.Point(14, 36);
  this.labelControl2.Name = "labelControl2";
  this.labelControl2.Size = new System.Drawing.Size(29, 13);
  this.labelControl2.TabIndex = 3;
  this.labelControl2.Text = "Login:";
  // 
  // textEditLogin
  // 
  this.textEditLogin.EditValue = "";
  this.textEditLogin.Enabled = false;
  this.textEditLogin.Location = new System.Drawing.Point(107, 33);
  this.textEditLogin.Name = "textEditLogin";
  this.textEditLogin.Size = new System.Drawing.Size(255, 20);
  this.textEditLogin.TabIndex = 2;
  // 
  // buttonUpdate
  // 
  this.buttonUpdate.Image = ((System.Drawing.Image)(resources.GetObject("buttonUpdate.Image")));
  this.buttonUpdate.Location = new System.Drawing.Point(15, 466);
  this.buttonUpdate.Name = "buttonUpdate";
  this.buttonUpdate.Size = new System.Drawing.Size(113, 23);
  this.buttonUpdate.TabIndex = 13;
  this.buttonUpdate.Text = "Update";
  this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
  // 
  // linkPrivacy
  // 
  this.linkPrivacy.AutoSize = true;
  this.linkPrivacy.Location = new System.Drawing.Point(405, 474);
  this.linkPrivacy.Name = "linkPrivacy";
  this.linkPrivacy.Size = new System.Drawing.Size(94, 13);
  this.linkPrivacy.TabIndex = 29;
  this.linkPrivacy.TabStop = true;
  this.linkPrivacy.Text = "Privacy statement";
  this.linkPrivacy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPrivacy_LinkClicked);
  // 
  // labelError
  // 
  this.labelError.Appearance.ForeColor = System.Drawing.Color.Red;
  this.labelError.Appearance.Options.UseForeColor = true;
  this.labelError.Appearance.Options.UseTextOptions = true;
  this.labelError.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
  this.labelError.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
  this.labelError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
  this.labelError.Location = new System.Drawing.Point(15, 506);
  this.labelError.Name = "labelError";
  this.labelError.Size = new System.Drawing.Size(803, 17);
  this.labelError.TabIndex = 34;
  this.labelError.Text = "Error";
  // 
  // panelUser
  // 
  this.panelUser.Anchor = System.Windows.Forms.AnchorStyles.None;
  this.panelUser.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  this.panelUser.Controls.Add(this.groupUserLogin);
  this.panelUser.Controls.Add(this.labelError);
  this.panelUser.Controls.Add(this.groupControl1);
  this.panelUser.Controls.Add(this.linkPrivacy);
  this.panelUser.Controls.Add(this.groupUserStatus);
  this.panelUser.Controls.Add(this.buttonCreate);
  this.panelUser.Controls.Add(this.groupControl2);
  this.panelUser.Controls.Add(this.buttonUpdate);
  this.panelUser.Location = new System.Drawing.Point(33, 141);
  this.panelUser.Name = "panelUser";
  this.panelUser.Size = new System.Drawing.Size(832, 541);
  this.panelUser.TabIndex = 35;
  this.panelUser.Text = "panelUser";
  // 
  // buttonChat
  // 
  this.buttonChat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
  this.buttonChat.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
  this.buttonChat.Appearance.ForeColor = System.Drawing.Color.SlateGray;
  this.buttonChat.Appearance.Options.UseFont = true;
  this.buttonChat.Appearance.Options.UseForeColor = true;
  this.buttonChat.Image = global::CynoNo.Fusion.Studio.Properties.Resources.question_and_answer;
  this.buttonChat.Location = new System.Drawing.Point(12, 718);
  this.buttonChat.Name = "buttonChat";
  this.buttonChat.RightToLeft = System.Windows.Forms.RightToLeft.No;
  this.buttonChat.Size = new System.Drawing.Size(48, 47);
  this.buttonChat.TabIndex = 38;
  this.buttonChat.ToolTip = "Message board";
  this.buttonChat.Click += new System.EventHandler(this.buttonChat_Click);
  // 
  // buttonHelp
  // 
  this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
  this.buttonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
  this.buttonHelp.Appearance.ForeColor = System.Drawing.Color.SlateGray;
  this.buttonHelp.Appearance.Options.UseFont = true;
  this.buttonHelp.Appearance.Options.UseForeColor = true;
  this.buttonHelp.Image = global::CynoNo.Fusion.Studio.Properties.Resources.help2;
  this.buttonHelp.Location = new System.Drawing.Point(839, 718);
  this.buttonHelp.Name = "buttonHelp";
  this.buttonHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
  this.buttonHelp.Size = new System.Drawing.Size(47, 47);
  this.buttonHelp.TabIndex = 39;
  this.buttonHelp.ToolTip = "Help";
  this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
  // 
  // FormUser
  // 
  this.ClientSize = new System.Drawing.Size(898, 777);
  this.Controls.Add(this.buttonHelp);
  this.Controls.Add(this.buttonChat);
  this.Controls.Add(this.panelUser);
  this.Controls.Add(this.panelControl1);
  this.Name = "FormUser";
  this.Text = "User information";
  ((System.ComponentModel.ISupportInitialize)(this.textEditFirstName.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
  this.panelControl1.ResumeLayout(false);
  this.panelControl1.PerformLayout();
  ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
  this.groupControl2.ResumeLayout(false);
  this.groupControl2.PerformLayout();
  ((System.ComponentModel.ISupportInitialize)(this.textEditPhone.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditCountry.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditZIP.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditCity.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditAddress.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditState.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
  this.groupControl1.ResumeLayout(false);
  this.groupControl1.PerformLayout();
  ((System.ComponentModel.ISupportInitialize)(this.textEditPosition.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditOrganization.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditLastName.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.groupUserStatus)).EndInit();
  this.groupUserStatus.ResumeLayout(false);
  this.groupUserStatus.PerformLayout();
  ((System.ComponentModel.ISupportInitialize)(this.groupUserLogin)).EndInit();
  this.groupUserLogin.ResumeLayout(false);
  this.groupUserLogin.PerformLayout();
  ((System.ComponentModel.ISupportInitialize)(this.checkResetPass.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditConfirm.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditPass.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditEMail.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).EndInit();
  ((System.ComponentModel.ISupportInitialize)(this.panelUser)).EndInit();
  this.panelUser.ResumeLayout(false);
  this.panelUser.PerformLayout();
  this.ResumeLayout(false);

 }
 
}

}
