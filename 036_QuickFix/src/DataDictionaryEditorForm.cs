/*
 * Holds the state and control wiring for a form that edits an XML data dictionary. The form keeps
 * an XmlDocument with its file name, a set of tree nodes for the dictionary display, a modified
 * flag, and old and new element references for each kind of edit dialog. The constructor sets
 * those defaults, calls InitializeComponent, merges three context menus into the Edit menu and
 * hooks column clicks on the field list. Properties expose the controls. Setters tied to events
 * detach the handler from the previous control before attaching it to the new one, so each control
 * instance stays subscribed at most once through these setters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;

namespace QuickFix
{
	public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
	{
		#region Member Variables
		/// <summary>
		/// Created empty in the constructor before InitializeComponent runs, so it exists before
		/// any control is set up.
		/// </summary>
		private Hashtable tags;
		/// <summary>
		/// Disposed in Dispose(bool) only when it is non-null and disposal is explicit.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private string dictFileName;			// current dictionary file name
		/// <summary>
		/// Created once in the constructor and never reassigned in the code shown here.
		/// </summary>
		private System.Xml.XmlImplementation xmlImp;
		private System.Xml.XmlDocument xmlDoc;	// current xml dictionary
		private string currFieldName;
		/// <summary>
		/// Starts as "None" until a dictionary supplies a version.
		/// </summary>
		private string currFixVersion;
		private TreeNode rootTreeNode;
		private TreeNode headerTreeNode;
		private TreeNode trailerTreeNode;
		private TreeNode adminMsgTreeNode;
		private TreeNode appMsgTreeNode;
		private TreeNode compTreeNode;
		private TreeNode fieldTreeNode;		// currently selected field
		/// <summary>
		/// Starts at -1, which matches no column index, so it means no field-list column has been
		/// clicked yet. Clicks reach OnColumnClick.
		/// </summary>
		private int sortColumn;
		/// <summary>
		/// Starts false in the constructor.
		/// </summary>
		bool modified;

		// object references for message maintenance activities
		DescriptionElement oldDesc, newDesc;
		bool descChanged;
		/// <summary>
		/// Each dialog below has its own set of new and old elements and tree nodes, so edits of
		/// different kinds keep separate state.
		/// </summary>
		private ComponentForm frmStd;
		private XmlNode newStd;
		private XmlNode oldStd;
		private TreeNode newStdTreeNode;
		private TreeNode oldStdTreeNode;
		private MessageForm frmMsg;
		private MessageElement newMsg;
		private MessageElement oldMsg;
		private TreeNode newMsgTreeNode;
		private TreeNode oldMsgTreeNode;
		private ComponentForm frmComp;
		private ComponentElement newComp;
		private ComponentElement oldComp;
		private TreeNode newCompTreeNode;
		private TreeNode oldCompTreeNode;

		private GroupForm frmGrp;
		private GroupElement newGrp;
		private GroupElement oldGrp;
		/// <summary>
		/// Keeps the XmlNode parent of the group being changed, separate from the group element
		/// itself.
		/// </summary>
		private XmlNode oldGrpParent;
		private TreeNode newGrpTreeNode;
		private TreeNode oldGrpTreeNode;
		private VersionForm frmVer;
		private FixVersionElement newVer;
		private FieldForm frmField;
		private FieldElement newField;
		private FieldElement oldField;
		/// <summary>
		/// The tree node the current operation works on, separate from fieldTreeNode.
		/// </summary>
		private TreeNode currTreeNode;
		private ValueForm frmValue;
		private ValueElement newValue;
		private ValueElement oldValue;
		private MenuItem _cmDictChangeMessage;
		private MenuItem _cmDictChangeTrailer;
		private Splitter _Splitter2;
		private MenuItem _cmDictCreate;
		private MenuItem _cmDictCreateMessage;
		private MenuItem _cmDictCreateComponent;
		private MenuItem _cmDictCreateGroup;
		private MenuItem _cmDictCreateField;
		private MenuItem _cmDictChange;
		private MenuItem _cmDictDelete;
		private ContextMenu _DictMenuTree;
		private ContextMenu _FieldMenuTree;
		private ContextMenu _ValueMenuTree;
		private MenuItem _MenuItem4;
		private MenuItem _cmFieldChangeField;
		private MenuItem _cmFieldCreateValue;
		private MenuItem _miFileSaveAs;
		private MenuItem _cmDictChangeGroup;
		private MenuItem _cmFieldMarkAsRequired;
		private MenuItem _cmValueChangeValue;
		private MenuItem _cmValueDeleteValue;
		private MenuItem _cmFieldDeleteField;
		private MenuItem _MenuItem1;
		private Splitter _Splitter3;
		private TextBox _txtType;
		private TextBox _txtName;
		private Panel _Panel1;
		private TextBox _txtDescription;
		private ColumnHeader _chImplemented;
		private MenuItem _cmFieldMarkAsImplemented;
		private MainMenu _MainMenu1;
		private ColumnHeader _chRequired;
		private ListView _lvValues;
		private ColumnHeader _chDataType;
		private ColumnHeader _chFieldNumber;
		private Splitter _Splitter1;
		private MenuItem _miFile;
		private StatusBar _stbDictionaryStatus;
		private OpenFileDialog _OpenFileDialog1;
		private SaveFileDialog _SaveFileDialog1;
		private ColumnHeader _chValue;
		private MenuItem _miFileOpen;
		private MenuItem _MenuItem12;
		private ColumnHeader _chFieldName;
		private ColumnHeader _chDescription;
		private ImageList _ImageList1;
		private MenuItem _MenuItem3;
		private MenuItem _MenuItem5;
		private MenuItem _MenuItem11;
		private ListView _lvFields;
		private MenuItem _cmDictChangeVersion;
		private MenuItem _miFileClose;
		private MenuItem _miExit;
		private MenuItem _cmDictChangeComponent;
		private MenuItem _MenuItem9;
		private TreeView _tvDictionary;
		private MenuItem _cmDictInsertMessageTemplate;
		private MenuItem _MenuItem8;
		private MenuItem _cmDictChangeHeader;
		private MenuItem _cmDictInsertReqTags;
		private MenuItem _miFileSave;
		private MenuItem _cmDictInsertImpTags;
		private MenuItem _cmDictInsert;
		private MenuItem _miEdit;

		#endregion

		#region Constructors and Destructors
		/// <summary>
		/// The field defaults are set before InitializeComponent so they already hold values if
		/// control setup triggers any event handler.
		/// </summary>
		public DataDictionaryEditorForm()
		{
			tags = new Hashtable();
			xmlImp = new System.Xml.XmlImplementation();
			currFixVersion = "None";
			sortColumn = -1;
			modified = false;

			// Must come before the MergeMenu calls and the ColumnClick hookup, because those lines
			// use miEdit, the three context menus and lvFields.
			InitializeComponent();

			// move dictionary pop-up menu options to main menu
			this.miEdit.MergeMenu(DictMenuTree);
			this.miEdit.MergeMenu(FieldMenuTree);
			this.miEdit.MergeMenu(ValueMenuTree);

			// set up attributes for field list view
			lvFields.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// disposing is true for an explicit Dispose call, and only then are the managed
			// components released. base.Dispose runs in both cases.
			if ( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Menu and Event Processing
		#region DictMenuTree Event Routines ===================
		/// <summary>
		/// Plain accessors like this one only store and return the backing field. No events are
		/// attached.
		/// </summary>
		internal virtual MainMenu MainMenu1
		{
			get
			{
				return _MainMenu1;
			}
			set
			{
				_MainMenu1 = value;
			}
		}

		internal virtual MenuItem miFile
		{
			get
			{
				return _miFile;
			}
			set
			{
				_miFile = value;
			}
		}

		internal virtual MenuItem miFileOpen
		{
			get
			{
				return _miFileOpen;
			}
			// The -= works with a new delegate instance because delegates compare equal when their
			// target and method match. The handler added earlier is therefore removed.
			set
			{
				// On the first assignment the old value is null and nothing is detached. Assigning
				// null detaches the handler and leaves no control hooked.
				if ( _miFileOpen != null )
				{
					_miFileOpen.Click -= new EventHandler(this.miFileOpen_Click);
				}
				_miFileOpen = value;
				// Attaching only after the backing field is updated means the handler always goes
				// to the control this property now returns.
				if ( _miFileOpen != null )
				{
					_miFileOpen.Click += new EventHandler(this.miFileOpen_Click);
				}
			}
		}

		internal virtual MenuItem miFileClose
		{
			get
			{
				return _miFileClose;
			}
			set
			{
				if ( _miFileClose != null )
				{
					_miFileClose.Click -= new EventHandler(this.miFileClose_Click);
				}
				// Follows the same pattern as miFileOpen: detach from the old item, store the new
				// one, then attach miFileClose_Click.
				_miFileClose = value;
				if ( _miFileClose != null )
				{
					_miFileClose.Click += new EventHandler(this.miFileClose_Click);
				}
			}
		}

		internal virtual MenuItem MenuItem8
		{
			get
			{
				return _MenuItem8;
			}
			set
			{
				_MenuItem8 = value;
			}
		}

		internal virtual MenuItem miFileSave
		{
			get
			{
				return _miFileSave;
			}
			set
			{
				if ( _miFileSave != null )
				{
					_miFileSave.Click -= new EventHandler(this.miFileSave_Click);
				}
				// Save and Save As have their own setters and handlers. Each one moves only its
				// own Click subscription.
				_miFileSave = value;
				if ( _miFileSave != null )
				{
					_miFileSave.Click += new EventHandler(this.miFileSave_Click);
				}
			}
		}

		internal virtual MenuItem miFileSaveAs
		{
			get
			{
				return _miFileSaveAs;
			}
			set
			{
				if ( _miFileSaveAs != null )
				{
					_miFileSaveAs.Click -= new EventHandler(this.miFileSaveAs_Click);
				}
				_miFileSaveAs = value;
				if ( _miFileSaveAs != null )
				{
					_miFileSaveAs.Click += new EventHandler(this.miFileSaveAs_Click);
				}
			}
		}

		internal virtual MenuItem MenuItem9
		{
			get
			{
				return _MenuItem9;
			}
			set
			{
				_MenuItem9 = value;
			}
		}

		internal virtual MenuItem miExit
		{
			get
			{
				return _miExit;
			}
			set
			{
				if ( _miExit != null )
				{
					_miExit.Click -= new EventHandler(this.miExit_Click);
				}
				// Follows the same detach, store and attach steps for miExit_Click.
				_miExit = value;
				if ( _miExit != null )
				{
					_miExit.Click += new EventHandler(this.miExit_Click);
				}
			}
		}

		internal virtual MenuItem MenuItem11
		{
			get
			{
				return _MenuItem11;
			}
			set
			{
				_MenuItem11 = value;
			}
		}

		internal virtual MenuItem MenuItem12
		{
			get
			{
				return _MenuItem12;
			}
			set
			{
				_MenuItem12 = value;
			}
		}

		/// <summary>
		/// The dialogs and the status bar are stored without any event hookup.
		/// </summary>
		internal virtual SaveFileDialog SaveFileDialog1
		{
			get
			{
				return _SaveFileDialog1;
			}
			set
			{
				_SaveFileDialog1 = value;
			}
		}

		internal virtual OpenFileDialog OpenFileDialog1
		{
			get
			{
				return _OpenFileDialog1;
			}
			set
			{
				_OpenFileDialog1 = value;
			}
		}

		internal virtual StatusBar stbDictionaryStatus
		{
			get
			{
				return _stbDictionaryStatus;
			}
			set
			{
				_stbDictionaryStatus = value;
			}
		}
		#endregion
		#region Data Dictionary Tree Test and Display Controls ======
		internal virtual Splitter Splitter1
		{
			get
			{
				return _Splitter1;
			}
			set
			{
				_Splitter1 = value;
			}
		}
		internal virtual ListView lvFields
		{
			get
			{
				return _lvFields;
			}
			// All three handlers are removed from the old list view before the swap. If one were
			// left attached, the old control would still call into this form.
			set
			{
				if ( _lvFields != null )
				{
					// Each -= line must name the same handler as its += line below. Otherwise the
					// old subscription stays in place.
					_lvFields.DoubleClick -= new EventHandler(this.lvFields_DoubleClick);
					_lvFields.Enter -= new EventHandler(this.lvFields_Enter);
					_lvFields.SelectedIndexChanged -= new EventHandler(this.lvFields_SelectedIndexChanged);
				}
				_lvFields = value;
				if ( _lvFields != null )
				{
					// Double-click, focus entry and selection change on the field list all go to
					// this form's handlers. ColumnClick is wired separately in the constructor.
					_lvFields.DoubleClick += new EventHandler(this.lvFields_DoubleClick);
					_lvFields.Enter += new EventHandler(this.lvFields_Enter);
					_lvFields.SelectedIndexChanged += new EventHandler(this.lvFields_SelectedIndexChanged);
				}
			}
		}

		internal virtual ColumnHeader chFieldName
		{
			get
			{
				return _chFieldName;
			}
			set
			{
				_chFieldName = value;
			}
		}

		internal virtual ColumnHeader chFieldNumber
		{
			get
			{
				return _chFieldNumber;
			}
			set
			{
				_chFieldNumber = value;
			}
		}

		internal virtual ColumnHeader chDataType
		{
			get
			{
				return _chDataType;
			}
			set
			{
				_chDataType = value;
			}
		}

		internal virtual ColumnHeader chRequired
		{
			get
			{
				return _chRequired;
			}
			set
			{
				_chRequired = value;
			}
		}
        #endregion
		#region Dictionary Status StatusBar =========================
		/// <summary>
		/// Only DoubleClick is moved when the values list view is replaced. No other event is
		/// hooked through this setter.
		/// </summary>
		internal virtual ListView lvValues
		{
			get
			{
				return _lvValues;
			}
			set
			{
				if ( _lvValues != null )
				{
					_lvValues.DoubleClick -= new EventHandler(this.lvValues_DoubleClick);
				}
				_lvValues = value;
				if ( _lvValues != null )
				{
					_lvValues.DoubleClick += new EventHandler(this.lvValues_DoubleClick);
				}
			}
		}

		internal virtual ColumnHeader chValue
		{
			get
			{
				return _chValue;
			}
			set
			{
				_chValue = value;
			}
		}

		internal virtual ColumnHeader chDescription
		{
			get
			{
				return _chDescription;
			}
			set
			{
				_chDescription = value;
			}
		}

		#endregion
		#region Tree view Image List ==============================

		internal virtual ImageList ImageList1
		{
			get
			{
				return _ImageList1;
			}
			set
			{
				_ImageList1 = value;
			}
		}

	

		#endregion



	

		internal virtual MenuItem MenuItem5
		{
			get
			{
				return _MenuItem5;
			}
			set
			{
				_MenuItem5 = value;
			}
		}

		/// <summary>
		/// Each context-menu command with an action follows the same detach, store and attach
		/// pattern for its own Click handler.
		/// </summary>
		internal virtual MenuItem cmDictChangeVersion
		{
			get
			{
				return _cmDictChangeVersion;
			}
			set
			{
				if ( _cmDictChangeVersion != null )
				{
					_cmDictChangeVersion.Click -= new EventHandler(this.cmDictChangeVersion_Click);
				}
				_cmDictChangeVersion = value;
				if ( _cmDictChangeVersion != null )
				{
					_cmDictChangeVersion.Click += new EventHandler(this.cmDictChangeVersion_Click);
				}
			}
		}

		/// <summary>
		/// Holds the Click subscription for cmDictChangeMessage_Click.
		/// </summary>
		internal virtual MenuItem cmDictChangeMessage
		{
			get
			{
				return _cmDictChangeMessage;
			}
			set
			{
				if ( _cmDictChangeMessage != null )
				{
					_cmDictChangeMessage.Click -= new EventHandler(this.cmDictChangeMessage_Click);
				}
				_cmDictChangeMessage = value;
				if ( _cmDictChangeMessage != null )
				{
					_cmDictChangeMessage.Click += new EventHandler(this.cmDictChangeMessage_Click);
				}
			}
		}

		internal virtual MenuItem cmDictChangeComponent
		{
			get
			{
				return _cmDictChangeComponent;
			}
			set
			{
				if ( _cmDictChangeComponent != null )
				{
					_cmDictChangeComponent.Click -= new EventHandler(this.cmDictChangeComponent_Click);
				}
				_cmDictChangeComponent = value;
				if ( _cmDictChangeComponent != null )
				{
					_cmDictChangeComponent.Click += new EventHandler(this.cmDictChangeComponent_Click);
				}
			}
		}

		internal virtual MenuItem cmDictChangeGroup
		{
			get
			{
				return _cmDictChangeGroup;
			}
			set
			{
				if ( _cmDictChangeGroup != null )
				{
					_cmDictChangeGroup.Click -= new EventHandler(this.cmDictChangeGroup_Click);
				}
				_cmDictChangeGroup = value;
				if ( _cmDictChangeGroup != null )
				{
					_cmDictChangeGroup.Click += new EventHandler(this.cmDictChangeGroup_Click);
				}
			}
		}

		/// <summary>
		/// No Click handler is attached through this setter, unlike the change commands around it.
		/// </summary>
		internal virtual MenuItem cmDictInsert
		{
			get
			{
				return _cmDictInsert;
			}
			set
			{
				_cmDictInsert = value;
			}
		}

		internal virtual MenuItem MenuItem3
		{
			get
			{
				return _MenuItem3;
			}
			set
			{
				_MenuItem3 = value;
			}
		}



		/// <summary>
		/// Header and trailer changes have separate menu items and separate handlers.
		/// </summary>
		internal virtual MenuItem cmDictChangeHeader
		{
			get
			{
				return _cmDictChangeHeader;
			}
			set
			{
				if ( _cmDictChangeHeader != null )
				{
					_cmDictChangeHeader.Click -= new EventHandler(this.cmDictChangeHeader_Click);
				}
				_cmDictChangeHeader = value;
				if ( _cmDictChangeHeader != null )
				{
					_cmDictChangeHeader.Click += new EventHandler(this.cmDictChangeHeader_Click);
				}
			}
		}

		internal virtual MenuItem cmDictChangeTrailer
		{
			get
			{
				return _cmDictChangeTrailer;
			}
			set
			{
				if ( _cmDictChangeTrailer != null )
				{
					_cmDictChangeTrailer.Click -= new EventHandler(this.cmDictChangeTrailer_Click);
				}
				_cmDictChangeTrailer = value;
				if ( _cmDictChangeTrailer != null )
				{
					_cmDictChangeTrailer.Click += new EventHandler(this.cmDictChangeTrailer_Click);
				}
			}
		}

		internal virtual Splitter Splitter2
		{
			get
			{
				return _Splitter2;
			}
			set
			{
				_Splitter2 = value;
			}
		}

		/// <summary>
		/// cmDictCreate gets no handler here, while cmDictCreateMessage below does.
		/// </summary>
		internal virtual MenuItem cmDictCreate
		{
			get
			{
				return _cmDictCreate;
			}
			set
			{
				_cmDictCreate = value;
			}
		}

		/// <summary>
		/// The last wired setter here follows the same steps for cmDictCreateMessage_Click.
		/// Assigning null leaves it unhooked.
		/// </summary>
		internal virtual MenuItem cmDictCreateMessage
		{
			get
			{
				return _cmDictCreateMessage;
			}
			set
			{
				if ( _cmDictCreateMessage != null )
				{
					_cmDictCreateMessage.Click -= new EventHandler(this.cmDictCreateMessage_Click);
				}
				_cmDictCreateMessage = value;
				if ( _cmDictCreateMessage != null )
				{
					_cmDictCreateMessage.Click += new EventHandler(this.cmDictCreateMessage_Click);
				}
			}
		}
		#endregion
	}
}
