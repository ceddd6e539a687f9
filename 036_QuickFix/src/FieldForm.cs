/*
 * Designer-built dialog for entering a FIX field: text boxes for tag name and tag number, a
 * drop-down-only combo box for the data type, Apply, OK and Cancel buttons, and an ErrorProvider
 * bound to the form for validation messages. Each control lives in a private field behind an
 * internal virtual property whose synchronized setter just stores the value. The buttons are
 * internal and no click handlers are attached in this form. With ControlBox off, the title bar
 * shows no close, minimize or maximize buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace QuickFix
{
  public class FieldForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// AccessedThroughProperty names the property that wraps this field, and every control below
    /// follows the same pattern.
    /// </summary>
    [AccessedThroughProperty("Label3")]
    private System.Windows.Forms.Label _Label3;
    [AccessedThroughProperty("Label2")]
    private System.Windows.Forms.Label _Label2;
    [AccessedThroughProperty("Label1")]
    private System.Windows.Forms.Label _Label1;
    [AccessedThroughProperty("btnCancel")]
    private System.Windows.Forms.Button _btnCancel;
    [AccessedThroughProperty("btnOK")]
    private System.Windows.Forms.Button _btnOK;
    [AccessedThroughProperty("btnApply")]
    private System.Windows.Forms.Button _btnApply;
    [AccessedThroughProperty("cbxDataType")]
    private System.Windows.Forms.ComboBox _cbxDataType;
    [AccessedThroughProperty("txtTagNumber")]
    private System.Windows.Forms.TextBox _txtTagNumber;
    [AccessedThroughProperty("txtTagName")]
    private System.Windows.Forms.TextBox _txtTagName;
    [AccessedThroughProperty("ErrorProvider1")]
    private System.Windows.Forms.ErrorProvider _ErrorProvider1;

    #region Auto-generated Code

    /// <summary>
    /// All controls stay null until InitializeComponent has run here.
    /// </summary>
    public FieldForm()
    {

      //This call is required by the Windows Form Designer.
      InitializeComponent();

    }

    //Form overrides dispose to clean up the component list.
    protected override void
    Dispose(bool disposing)
    {
      // Components are disposed only on an explicit dispose, when disposing is true; the base call
      // runs in both cases.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    internal virtual System.Windows.Forms.Label Label3
    {
      get
      {
        return _Label3;
      }
      // Synchronized makes each set take a lock on this form instance.
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_Label3 != null)
        {
        }
        _Label3 = value;
        if (_Label3 != null)
        {
        }
      }
    }

    internal virtual System.Windows.Forms.Label Label2
    {
      get
      {
        return _Label2;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_Label2 != null)
        {
        }
        _Label2 = value;
        if (_Label2 != null)
        {
        }
      }
    }

    internal virtual System.Windows.Forms.Label Label1
    {
      get
      {
        return _Label1;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_Label1 != null)
        {
        }
        _Label1 = value;
        if (_Label1 != null)
        {
        }
      }
    }

    internal virtual System.Windows.Forms.Button btnCancel
    {
      get
      {
        return _btnCancel;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_btnCancel != null)
        {
        }
        _btnCancel = value;
        if (_btnCancel != null)
        {
        }
      }
    }

    internal virtual System.Windows.Forms.Button btnOK
    {
      get
      {
        return _btnOK;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_btnOK != null)
        {
        }
        _btnOK = value;
        if (_btnOK != null)
        {
        }
      }
    }

    internal virtual System.Windows.Forms.Button btnApply
    {
      get
      {
        return _btnApply;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_btnApply != null)
        {
        }
        _btnApply = value;
        if (_btnApply != null)
        {
        }
      }
    }

    /// <summary>
    /// DropDownList lets the user pick only from the list items, and InitializeComponent adds none,
    /// so the list starts empty.
    /// </summary>
    internal virtual System.Windows.Forms.ComboBox cbxDataType
    {
      get
      {
        return _cbxDataType;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_cbxDataType != null)
        {
        }
        _cbxDataType = value;
        if (_cbxDataType != null)
        {
        }
      }
    }

    internal virtual System.Windows.Forms.TextBox txtTagNumber
    {
      get
      {
        return _txtTagNumber;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_txtTagNumber != null)
        {
        }
        _txtTagNumber = value;
        if (_txtTagNumber != null)
        {
        }
      }
    }

    internal virtual System.Windows.Forms.TextBox txtTagName
    {
      get
      {
        return _txtTagName;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_txtTagName != null)
        {
        }
        _txtTagName = value;
        if (_txtTagName != null)
        {
        }
      }
    }

    /// <summary>
    /// InitializeComponent sets ContainerControl to this form, so the error icons appear next to
    /// this form's controls.
    /// </summary>
    internal virtual System.Windows.Forms.ErrorProvider ErrorProvider1
    {
      get
      {
        return _ErrorProvider1;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        if (_ErrorProvider1 != null)
        {
        }
        _ErrorProvider1 = value;
        if (_ErrorProvider1 != null)
        {
        }
      }
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FieldForm));
      this.Label3 = new System.Windows.Forms.Label();
      this.cbxDataType = new System.Windows.Forms.ComboBox();
      this.Label2 = new System.Windows.Forms.Label();
      this.txtTagNumber = new System.Windows.Forms.TextBox();
      this.Label1 = new System.Windows.Forms.Label();
      this.txtTagName = new System.Windows.Forms.TextBox();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnApply = new System.Windows.Forms.Button();
      this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider();
      this.SuspendLayout();
      // 
      // Label3
      // 
      this.Label3.Location = new System.Drawing.Point(16, 64);
      this.Label3.Name = "Label3";
      this.Label3.TabIndex = 21;
      this.Label3.Text = "Data Type:";
      // 
      // cbxDataType
      // 
      this.cbxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxDataType.Location = new System.Drawing.Point(128, 64);
      this.cbxDataType.Name = "cbxDataType";
      this.cbxDataType.Size = new System.Drawing.Size(240, 24);
      this.cbxDataType.TabIndex = 18;
      // 
      // Label2
      // 
      this.Label2.Location = new System.Drawing.Point(16, 40);
      this.Label2.Name = "Label2";
      this.Label2.TabIndex = 20;
      this.Label2.Text = "Tag Number:";
      // 
      // txtTagNumber
      // 
      this.txtTagNumber.Location = new System.Drawing.Point(128, 40);
      this.txtTagNumber.Name = "txtTagNumber";
      this.txtTagNumber.Size = new System.Drawing.Size(240, 22);
      this.txtTagNumber.TabIndex = 17;
      this.txtTagNumber.Text = "";
      // 
      // Label1
      // 
      this.Label1.Location = new System.Drawing.Point(16, 16);
      this.Label1.Name = "Label1";
      this.Label1.TabIndex = 19;
      this.Label1.Text = "Tag Name:";
      // 
      // txtTagName
      // 
      this.txtTagName.Location = new System.Drawing.Point(128, 16);
      this.txtTagName.Name = "txtTagName";
      this.txtTagName.Size = new System.Drawing.Size(240, 22);
      this.txtTagName.TabIndex = 16;
      this.txtTagName.Text = "";
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(296, 104);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.TabIndex = 47;
      this.btnCancel.Text = "Cancel";
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(216, 104);
      this.btnOK.Name = "btnOK";
      this.btnOK.TabIndex = 46;
      this.btnOK.Text = "OK";
      // 
      // btnApply
      // 
      this.btnApply.Location = new System.Drawing.Point(136, 104);
      this.btnApply.Name = "btnApply";
      this.btnApply.TabIndex = 45;
      this.btnApply.Text = "Apply";
      // 
      // ErrorProvider1
      // 
      this.ErrorProvider1.ContainerControl = this;
      // 
      // FieldForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(384, 144);
      this.ControlBox = false;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnApply);
      this.Controls.Add(this.Label3);
      this.Controls.Add(this.cbxDataType);
      this.Controls.Add(this.Label2);
      this.Controls.Add(this.txtTagNumber);
      this.Controls.Add(this.Label1);
      this.Controls.Add(this.txtTagName);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FieldForm";
      this.Text = "FIX Field";
      this.ResumeLayout(false);

    }

    #endregion

  }
}
