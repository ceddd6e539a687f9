/*
 * A borderless form with two panes. The top list receives log rows from Logger. The lower panel
 * shows one tag=value message as raw text above a table of component, tag name, tag number and
 * value. ChangeDataView parses the text with a DataDictionary and walks every tag in the
 * FieldDictionary held in Dictionary. It files each set field as header, repeating group, body or
 * trailer, and the two AddGroupItem overloads expand groups recursively. Rows are then sorted by
 * CompareByTag and striped; clicking a column header re-sorts and restripes them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuickFix
{
	public class LoggerForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Internal so Logger can insert rows directly; the column order Date, Type, Description
		/// matches the item text and two sub-items that SetAddMessage adds.
		/// </summary>
		internal System.Windows.Forms.ListView lvLog;
		internal System.Windows.Forms.ColumnHeader chDateTime;
		internal System.Windows.Forms.ColumnHeader chType;
		internal System.Windows.Forms.ColumnHeader chDescription;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.ListView ListView1;
		internal System.Windows.Forms.ColumnHeader ColumnHeader4;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.ColumnHeader ColumnHeader2;
		internal System.Windows.Forms.ColumnHeader ColumnHeader3;
		internal System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Splitter splitter2;
	
		/// <summary>
		/// Supplies tag names, numbers, value descriptions and group delimiters; it must be set
		/// before ChangeDataView, which otherwise ends in its message box.
		/// </summary>
		private FieldDictionary fieldDict;
		private System.ComponentModel.Container components = null;
		public LoggerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lvLog = new System.Windows.Forms.ListView();
            this.chDateTime = new System.Windows.Forms.ColumnHeader();
            this.chType = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.ListView1 = new System.Windows.Forms.ListView();
            this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvLog
            // 
            this.lvLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDateTime,
            this.chType,
            this.chDescription});
            this.lvLog.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvLog.FullRowSelect = true;
            this.lvLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvLog.Location = new System.Drawing.Point(0, 0);
            this.lvLog.Name = "lvLog";
            this.lvLog.Size = new System.Drawing.Size(768, 272);
            this.lvLog.TabIndex = 1;
            this.lvLog.View = System.Windows.Forms.View.Details;
            // 
            // chDateTime
            // 
            this.chDateTime.Text = "Date";
            this.chDateTime.Width = 157;
            // 
            // chType
            // 
            this.chType.Text = "Type";
            this.chType.Width = 113;
            // 
            // chDescription
            // 
            this.chDescription.Text = "Description";
            this.chDescription.Width = 498;
            // 
            // splitter1
            // 
            this.splitter1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 272);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(768, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.ListView1);
            this.panel1.Controls.Add(this.txtMessage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 275);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(768, 349);
            this.panel1.TabIndex = 3;
            // 
            // splitter2
            // 
            this.splitter2.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 64);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(768, 3);
            this.splitter2.TabIndex = 74;
            this.splitter2.TabStop = false;
            // 
            // ListView1
            // 
            this.ListView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader4,
            this.ColumnHeader1,
            this.ColumnHeader2,
            this.ColumnHeader3});
            this.ListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView1.FullRowSelect = true;
            this.ListView1.GridLines = true;
            this.ListView1.Location = new System.Drawing.Point(0, 64);
            this.ListView1.Name = "ListView1";
            this.ListView1.Size = new System.Drawing.Size(768, 285);
            this.ListView1.TabIndex = 72;
            this.ListView1.View = System.Windows.Forms.View.Details;
            this.ListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListView1_ColumnClick);
            // 
            // ColumnHeader4
            // 
            this.ColumnHeader4.Text = "Component";
            this.ColumnHeader4.Width = 150;
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "Tag Name";
            this.ColumnHeader1.Width = 200;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "Tag No.";
            this.ColumnHeader2.Width = 65;
            // 
            // ColumnHeader3
            // 
            this.ColumnHeader3.Text = "Value";
            this.ColumnHeader3.Width = 500;
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMessage.Location = new System.Drawing.Point(0, 0);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtMessage.Size = new System.Drawing.Size(768, 64);
            this.txtMessage.TabIndex = 73;
            this.txtMessage.Text = "";
            // 
            // LoggerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(768, 624);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.lvLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LoggerForm";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Orders rows by their component column first and, on ties, by tag name (column 1) or
		/// numerically by tag number (column 2).
		/// </summary>
		private class CompareByTag : IComparer
		{
			int col;
			public CompareByTag()
			{
				col = 1;
			}
			/// <summary>
			/// Only a click on the Tag No. column selects numeric ordering; every other column,
			/// including Component and Value, falls back to tag name.
			/// </summary>
			public CompareByTag(int column)
			{
				try
				{
					switch(column)
					{
						case 0 : col = 1;
							break;
						case 1 : col = 1;
							break;
						case 2 : col = 2;
							break;
						case 3 : col = 1;
							break;
						default : col = 1;
							break;
					}
				}catch
				{
					col = 1;
				}
			}
	
			public int Compare(object x, object y)
			{
				ListViewItem first = (ListViewItem) x;
				ListViewItem second = (ListViewItem) y;
			
				// The three fixed component names are swapped for single-character keys before
				// comparing, so they sort by those keys and not by their words. Group rows such as
				// "->Name group-1" compare by their own text.
				string val1 = GetComponentValue(first.Text);
				string val2 = GetComponentValue(second.Text);
				int result = 0;
			
				try
				{	
					result = string.Compare(val1, val2);
				
					if(result == 0)
					{
						switch(col)
						{
							case 1:
							{
								string str1 = first.SubItems[col].Text;
								string str2 = second.SubItems[col].Text;
								result = string.Compare(str1, str2);
							}
								break;
							case 2:
								// Numeric so that tag 8 sorts before tag 35, where a text compare
								// would put "35" first. If a value fails to convert, the catch
								// returns the 0 already in result and the rows count as equal.
								int number1 = Convert.ToInt32(first.SubItems[col].Text);
								int number2 = Convert.ToInt32(second.SubItems[col].Text);
								if ( number1 < number2 ) 
									result = -1;
								else 
									if ( number1 > number2 ) 
										result = 1;
									else 
									    result = 0;
								break;
						}
					}
				}catch
				{
				}
			
				return result;
			}
		
			private string GetComponentValue(string component)
			{
				string comp;
				switch(component)
				{
					case "Standard Header" : comp = "("; 
						break;
					case "Body" : comp = ")";
						break;
					case "Standard Trailer" : comp = "Z";
						break;
					default : comp = component;
						break;
				}
				return comp;
			}
		}
	
		public FieldDictionary Dictionary
		{
			get
			{
				return fieldDict;
			}
			set
			{
				fieldDict = value;
			}
		}
		
		/// <summary>
		/// Adds one row with only the component column filled.
		/// </summary>
		public void AddTestRow()
		{
			this.ListView1.Items.Add("Hello World");
		}
		
		public void ChangeDataView(string msgStr, DataDictionary dict)
		{	
			try
			{
				// If this fails, the method returns before the rest of the method, including
				// EndUpdate, runs.
				ListView1.BeginUpdate();
				ListView1.Items.Clear();
			}catch
			{
				return;
			}
			try
			{
				this.txtMessage.Text = msgStr;
				Message msg = new Message(msgStr, dict);
				// Tag 35 of the header is read as the message type and becomes the first part of
				// every group key.
				string msgType = msg.getHeader().getField(35);
				string msgName = Dictionary.GetMessage(msgType);
				if(msgName == null)
					msgName = "MsgType [" + msgType + "] not found in selected dictionary";
				// Each dictionary tag is tested against header, repeating group, body and trailer
				// in that order, and lands only in the first place it is found. Row order follows
				// the dictionary until the sort.
				foreach( string tag in Dictionary.GetTags)
				{
					string tagNum = Dictionary.GetTagNumber(tag);
					if(msg.getHeader().isSetField(Convert.ToInt32(tagNum))) 
					{
						ListViewItem item = ListView1.Items.Add("Standard Header");
						item.SubItems.Add(tag);
						item.SubItems.Add(tagNum);
						string val = msg.getHeader().getField(Convert.ToInt32(tagNum));
						val = Dictionary.GetValueDescription(tag, val);
						item.SubItems.Add(val);
					}else if(msg.hasGroup(Convert.ToInt32(tagNum)))
					{
						ListViewItem item = ListView1.Items.Add("->"+tag);
						item.SubItems.Add(tag);
						item.SubItems.Add(tagNum);
						string val = msg.getField(Convert.ToInt32(tagNum));
						val = Dictionary.GetValueDescription(tag, val);
						item.SubItems.Add(val);
						string grpKey = msgType + "-" + tagNum;
						string grpDelims = Dictionary.GetGroupDelimiter(grpKey);
						if(grpDelims != null)
						{
							Group grp = new Group(Convert.ToInt32(tagNum), Convert.ToInt32(grpDelims));
							// The count passed on is the value after GetValueDescription, so it
							// must still read as a number for the Int16 conversion in
							// AddGroupItem.
							AddGroupItem(msg, tag, tagNum, grp, val, msgType);
						}
					}else if(msg.isSetField(Convert.ToInt32(tagNum)))
					{
						ListViewItem item = ListView1.Items.Add("Body");
						item.SubItems.Add(tag);
						item.SubItems.Add(tagNum);
						string val = msg.getField(Convert.ToInt32(tagNum));
						val = Dictionary.GetValueDescription(tag, val);
						item.SubItems.Add(val);
					}else if(msg.getTrailer().isSetField(Convert.ToInt32(tagNum)))
					{
						ListViewItem item = ListView1.Items.Add("Standard Trailer");
						item.SubItems.Add(tag);
						item.SubItems.Add(tagNum);
						string val = msg.getTrailer().getField(Convert.ToInt32(tagNum));
						val = Dictionary.GetValueDescription(tag, val);
						item.SubItems.Add(val);
					}
				}
			
				//I know ... nasty
				ListView1.ListViewItemSorter = new CompareByTag();
				ListView1.Sort();
				AlternateListViewRowColour();
				// A width of -1 makes the Value column fit its longest entry.
				this.ColumnHeader3.Width = -1;
			}catch(Exception ex)
			{
				// Any failure in parsing or lookup is shown in a message box, and rows added
				// before it stay.
				MessageBox.Show(this, ex.Message);
			}
			ListView1.EndUpdate();
		}
		
		private void AddGroupItem(Message msg, string tagName, string tagNum, Group grp, string grpCount, string rootGrpKey)
		{
			try
			{
				// Instances are numbered from 1. Each getGroup call reloads the same Group object
				// with instance i before every dictionary tag is checked against it.
				int length = Convert.ToInt16(grpCount);
				for(int i = 1;i<=length;i++)
				{
					uint index = Convert.ToUInt32(i);
					msg.getGroup(index, grp);
					foreach(string tag in Dictionary.GetTags)
					{
						string num = Dictionary.GetTagNumber(tag); 
						// Rows of instance i are labelled like "->Name group-2", which also keeps
						// instances apart when sorting by component.
						string rootComponentName = "->" + tagName + " group-" + i;
						if(grp.hasGroup(Convert.ToInt32(num))  )
						{
							// The key grows by one tag per nesting level, e.g. message type X,
							// outer group 100 and inner group 200 give "X-100-200" in the nested
							// overload.
							string nextGrpKey = rootGrpKey + "-" + tagNum;				
							AddGroupItem(grp, num, tag, rootComponentName, nextGrpKey);
						}else if(grp.isSetField(Convert.ToInt32(num)))
						{
							ListViewItem item = ListView1.Items.Add(rootComponentName);
							item.SubItems.Add(tag);
							item.SubItems.Add(num);
							string val = grp.getField(Convert.ToInt32(num));
							val = Dictionary.GetValueDescription(tag, val);
							item.SubItems.Add(val);
						}
					}
				}
			}catch(Exception ex)
			{
				//show the error as a row so the remaining fields can still be listed
				ListViewItem errItem = ListView1.Items.Add("->" + tagName);
				errItem.SubItems.Add(tagName);
				errItem.SubItems.Add(tagNum);
				errItem.SubItems.Add(ex.Message);
			}
		}
		
		/// <summary>
		/// Adds the count row for a group nested in rootGrp. If the dictionary has a delimiter for
		/// the extended key, it then adds the rows of each instance and recurses for deeper groups,
		/// with labels building up as "-&gt;Outer group-1-&gt;Inner group-2".
		/// </summary>
		private void AddGroupItem(Group rootGrp, string tagNum, string tagName, string rootComponentName, string rootGrpKey)
		{
			try
			{
				string grpKey = rootGrpKey + "-" + tagNum;
				ListViewItem item = ListView1.Items.Add(rootComponentName + "->" +tagName);
				item.SubItems.Add(tagName);
				item.SubItems.Add(tagNum);
				string grpCount = rootGrp.getField(Convert.ToInt32(tagNum));
				// The described count is converted again on every loop test, so a non-numeric
				// value ends the expansion in the catch below, which adds no error row.
				grpCount = Dictionary.GetValueDescription(tagName, grpCount);
				item.SubItems.Add(grpCount);
				string grpDelims = Dictionary.GetGroupDelimiter(grpKey);
				if(grpDelims != null)
				{
					Group grp = new Group(Convert.ToInt32(tagNum), Convert.ToInt32(grpDelims));
					for(int i = 1;i<=Convert.ToInt16(grpCount);i++)
					{
						uint index = Convert.ToUInt32(i);
						rootGrp.getGroup(index, grp);
						foreach(string tag in Dictionary.GetTags)
						{
							string num = Dictionary.GetTagNumber(tag);
							string newRootComponentName = rootComponentName + "->" + tagName + " group-" + i;
						
							if(grp.hasGroup(Convert.ToInt32(num)))
							{
								AddGroupItem(grp, num, tag, newRootComponentName, grpKey);
							}else if(grp.isSetField(Convert.ToInt32(num)))
							{
								ListViewItem childItem = ListView1.Items.Add(newRootComponentName);
								childItem.SubItems.Add(tag);
								childItem.SubItems.Add(num);
								string val = grp.getField(Convert.ToInt32(num));
								val = Dictionary.GetValueDescription(tag, val);
								childItem.SubItems.Add(val);
							}
						}
					}
				}
			}catch
			{
				//quick catch to get rid of exceptions / doesn't work any other way!
			}
		}
		
		public void AlternateListViewRowColour()
		{
			foreach(ListViewItem i in ListView1.Items)
			{
				// Stripes by position, so it has to rerun after each sort; every sub-item is given
				// the row's colour too.
				if(i.Index % 2 == 0)
					i.BackColor = Color.LightGray ;
				else
					i.BackColor = Color.White;

				foreach(ListViewItem.ListViewSubItem j in i.SubItems)
					j.BackColor = i.BackColor;
			}
		}

		private void ListView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ListView1.BeginUpdate();
			// A new comparer is built on each click, then the rows are reordered and the stripes
			// redone for their new positions.
			ListView1.ListViewItemSorter = new CompareByTag(e.Column);
			ListView1.Sort();
			AlternateListViewRowColour();
			ListView1.EndUpdate();
		}
	}
}
