/*
 * Drives the message and component editing dialogs of a dictionary editor that keeps its
 * dictionary in an XML document and shows it in a tree view. Each dialog edits a working copy
 * (newMsg or newComp, with its tree node newMsgTreeNode or newCompTreeNode), and oldMsg or oldComp
 * records whether the edit changes an existing entry or creates one. The order, add and remove
 * handlers update that copy's XML node and the dialog's list views together, matching list items
 * to XML nodes by their text. The Commit methods validate the copy, write it into the document and
 * tree, and then select it again by name. List item colours mark the kind of entry: blue for a
 * group, red for a component, and the default colour for a field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using QuickFix;
using System.Windows.Forms;
using System.Xml;
namespace QuickFix
{
	public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Checks for a name and a MsgType and copies each one into newMsg. It keeps checking after
		/// the first failure, so every error is shown at once, and returns false if any check
		/// failed.
		/// </summary>
		private bool ValidateNewMessage()
		{
			XmlNode msgNd;
			XmlNodeList msgNdLst;
			XmlNode msgsNd;
			bool isValidated = true;
			ResetMessageValidationErrors();
			if (StringType.StrCmp(frmMsg.cbxMessageName.Text, "", false) == 0)
			{
				frmMsg.ErrorProvider1.SetError(frmMsg.cbxMessageName, "Must Enter a Name");
				isValidated = false;
			}
			else
			{
				newMsg.Name = frmMsg.cbxMessageName.Text;
			}
			if (StringType.StrCmp(frmMsg.txtMsgType.Text, "", false) == 0)
			{
				frmMsg.ErrorProvider1.SetError(frmMsg.txtMsgType, "Must Enter a MsgType");
				isValidated = false;
			}
			else
			{
				newMsg.MsgType = frmMsg.txtMsgType.Text;
			}
			msgsNd = GetMessages();
			msgNdLst = msgsNd.SelectNodes("message");
			// Rejects a MsgType that another message already uses. With "Logon" using "A",
			// entering name "Foo" with MsgType "A" fails with "MsgType already used for 'Logon'",
			// but keeping "Logon" with "A" passes, so an existing message can be saved unchanged.
			foreach (XmlNode tmpLoopVar0 in msgNdLst)
			{
				msgNd = tmpLoopVar0;
				var msgTypeAtt = msgNd.Attributes.GetNamedItem("msgtype");
				if ((msgTypeAtt != null) && msgTypeAtt.Value.Equals(frmMsg.txtMsgType.Text))
				{
					var nameMsgAtt = msgNd.Attributes.GetNamedItem("name");
					if (!nameMsgAtt.Value.Equals(frmMsg.cbxMessageName.Text))
					{
						frmMsg.ErrorProvider1.SetError(frmMsg.txtMsgType, "MsgType already used for '" + nameMsgAtt.Value + "'");
						isValidated = false;
					}
				}
			}

			return isValidated;
		}

		/// <summary>
		/// Puts an underscore before each uppercase letter, uppercases the result and drops a
		/// leading underscore. "NewOrderSingle" gives "_New_Order_Single", which becomes
		/// "NEW_ORDER_SINGLE". Runs of capitals are split letter by letter, so "IOI" becomes
		/// "I_O_I".
		/// </summary>
		private string GetMsgTypeDescription(string msgName)
		{
			char ch;
			string desc = default(string);
			foreach (char tmpLoopVar0 in msgName)
			{
				ch = tmpLoopVar0;
				if (char.IsUpper(ch))
				{
					desc = desc + "_" + StringType.FromChar(ch);
				}
				else
				{
					desc += StringType.FromChar(ch);
				}
			}
			return desc.StartsWith("_") ? desc.ToUpper().Remove(0, 1) : desc.ToUpper();
		}

		/// <summary>
		/// Writes the working message into the document only if validation passes, and returns true
		/// only after a successful write. A null oldMsg means a new message: its node is inserted
		/// and its tree node is added. Otherwise the document node is replaced by the edited copy.
		/// </summary>
		bool CommitNewMessage()
		{
			bool returnVal = default(bool);
			if (ValidateNewMessage())
			{
				int index = 0;
				XmlNode fieldNd;
				XmlNode valueNode;

				try
				{
					index = 0;
					tvDictionary.BeginUpdate();
					if (oldMsg == null)
					{
						var valueElement = newMsg.InsertAfterSiblingNode(null);
						fieldNd = GetField("MsgType");
						// A MsgType value is added only when the MsgType field already lists
						// enumerated values. The message box only informs the user, and its result
						// is not used.
						if (fieldNd.SelectNodes("value").Count > 0)
						{
							string description = GetMsgTypeDescription(newMsg.Name);
							MsgBoxStyle buttons = MsgBoxStyle.Exclamation;
							MsgBoxResult result = Interaction.MsgBox("Adding MsgType Value:  '" + newMsg.MsgType + ":" + description + "'       ", buttons, null);
							ValueElement valNd = new ValueElement(fieldNd, newMsg.MsgType, description);
							valueNode = valNd.InsertAfterSiblingNode(null);
						}
						// The category picks the parent tree node. For any other category no tree
						// node is added, but the selection is still set.
						switch (newMsg.Category)
						{
							case MessageElement.MessageCategory.ADMIN:
								index = adminMsgTreeNode.Nodes.Add(newMsgTreeNode);
								break;
							case MessageElement.MessageCategory.APP:
								index = appMsgTreeNode.Nodes.Add(newMsgTreeNode);
								break;
						}
						tvDictionary.SelectedNode = newMsgTreeNode;
					}
					else
					{
						// ReplaceTreeNode searches from the root for the tree node to swap, so the
						// message's position in the tree does not have to be known here.
						var oldNode = oldMsg.ReplaceNode(newMsg.Node);
						ReplaceTreeNode(rootTreeNode, newMsgTreeNode);
					}
					// Selecting the committed message by name makes the form continue from the
					// message now stored in the document.
					SelectMessageToChange(newMsg.Name);
					tvDictionary.EndUpdate();
					modified = true;
					returnVal = true;
				}
				catch (Exception exception)
				{
					ProjectData.SetProjectError(exception);
					Exception e = exception;
					tvDictionary.EndUpdate();
					Interaction.MsgBox(e.Message, MsgBoxStyle.OkOnly, null);
					ProjectData.ClearProjectError();
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Hides the dialog only when the commit succeeds, so the user can correct validation
		/// errors. Apply commits and leaves the dialog open.
		/// </summary>
		private void OnMessageFormOK(object sender, EventArgs e)
		{
			bool isOk = CommitNewMessage();
			if (isOk)
			{
				frmMsg.Hide();
			}
		}

		private void OnMessageFormCancel(object sender, EventArgs e)
		{
			frmMsg.Hide();
		}

		private void OnMessageFormApply(object sender, EventArgs e)
		{
			bool isOk = CommitNewMessage();
		}

		/// <summary>
		/// Moves each selected item one place up, both in the XML (before its prior sibling) and in
		/// the list view. An item already at index 0 stays where it is. Items whose text matches no
		/// XML node are left unchanged.
		/// </summary>
		private void OnMessageFormOrderUp(object sender, EventArgs e)
		{
			ListViewItem item;
			XmlNode currentNode;
			XmlNode priorNode;
			XmlNodeList nl;
			int index;
			ListViewItem priorItem;
			FieldElement currentFld;
			FieldElement priorFld;
			foreach (ListViewItem tmpLoopVar0 in frmMsg.lvMessageTags.SelectedItems)
			{
				item = tmpLoopVar0;
				index = item.Index - 1;
				if (index >= 0)
				{
					priorItem = frmMsg.lvMessageTags.Items[index];
					nl = GetFields(newMsg.Node);
					currentNode = GetField(nl, item.Text);
					if (currentNode != null)
					{
						currentFld = new FieldElement(currentNode);
						priorNode = GetField(nl, priorItem.Text);
						if (priorNode != null)
						{
							priorFld = new FieldElement(priorNode);
							currentFld.InsertBeforeSiblingNode(priorFld.Node);
							item.Remove();
							frmMsg.lvMessageTags.Items.Insert(index, item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves each selected item one place down. It walks the selection from last to first, and
		/// an item already at the last index (n - 1) stays put. n can be read once because removing
		/// and reinserting an item keeps the count the same.
		/// </summary>
		private void OnMessageFormOrderDown(object sender, EventArgs e)
		{
			ListViewItem item;
			int n = frmMsg.lvMessageTags.Items.Count;
			XmlNode currentNode;
			XmlNode nextNode;
			XmlNodeList nl;
			int numSel = frmMsg.lvMessageTags.SelectedItems.Count;
			for (int i = numSel - 1; i >= 0; i += -1)
			{
				item = frmMsg.lvMessageTags.SelectedItems[i];
				var index = item.Index + 1;
				if (index <= n - 1)
				{
					ListViewItem nextItem = frmMsg.lvMessageTags.Items[index];
					nl = GetFields(newMsg.Node);
					currentNode = GetField(nl, item.Text);
					if (currentNode != null)
					{
						FieldElement currentFld = new FieldElement(currentNode);
						nextNode = GetField(nl, nextItem.Text);
						if (nextNode != null)
						{
							FieldElement nextFld = new FieldElement(nextNode);
							currentFld.InsertAfterSiblingNode(nextFld.Node);
							item.Remove();
							frmMsg.lvMessageTags.Items.Insert(index, item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds each selected tag from the full list to the message. Red items are components: a
		/// reference is added and the component's tree node is cloned under the message's tree
		/// node. Any other item is added as a field. The item is then copied into the message's
		/// list and the "missing" list is rebuilt.
		/// </summary>
		private void OnMessageFormAddTag(object sender, EventArgs e)
		{
			ListViewItem item;
			TreeNode compTreeNd;
			try
			{
				foreach (ListViewItem tmpLoopVar0 in frmMsg.lvAllTags.SelectedItems)
				{
					item = tmpLoopVar0;
					if (item.ForeColor.Equals(Color.Red))
					{
						AddComponent(newMsg.Node, item.Text);
						compTreeNd = GetComponentTreeNode(item.Text);
						// Items.Add is called through late binding, with the cloned node passed as
						// an object.
						LateBinding.LateCall(newMsgTreeNode.Nodes, null, "Add", new object[] {RuntimeHelpers.GetObjectValue(compTreeNd.Clone())}, null, null);
					}
					else
					{
						AddField(newMsg.Node, item.Text);
					}
					LateBinding.LateCall(frmMsg.lvMessageTags.Items, null, "Add", new object[] {RuntimeHelpers.GetObjectValue(item.Clone())}, null, null);
					UpdateListViewTagsMissing(frmMsg.lvAllTags, newMsg.Node, newMsg.Name);
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception err = exception;
				Interaction.MsgBox(err.Message, MsgBoxStyle.OkOnly, null);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Removes the selected tags from the message. A blue group is removed only after the user
		/// confirms, through DeleteGroupTag. A red component loses its XML reference and its child
		/// tree nodes. Any other item is removed as a field.
		/// </summary>
		private void OnMessageFormRemoveTag(object sender, EventArgs e)
		{
			foreach (ListViewItem lvItem in frmMsg.lvMessageTags.SelectedItems)
			{
				XmlNode node;
				XmlNodeList nl = GetFields(newMsg.Node);
				node = GetField(nl, lvItem.Text);

				if (lvItem.ForeColor.Equals(Color.Blue))
				{
					var buttons = MsgBoxStyle.YesNo | MsgBoxStyle.Question;
					if (Interaction.MsgBox("Do you want to delete this group?", buttons, null) == MsgBoxResult.Yes && node != null)
						DeleteGroupTag(node, newMsgTreeNode, lvItem, frmMsg.lvAllTags, newMsg.Node, newMsg.Name);
				}
				else
				{
					if (lvItem.ForeColor.Equals(Color.Red))
					{
						ComponentElement comp = new ComponentElement(GetComponents(), node);
						comp.RemoveNode();
						// Walks backwards so that removing a node does not shift the indexes still
						// to be visited.
						for (int i = newMsgTreeNode.Nodes.Count - 1; i >= 0; i--)
						{
							TreeNode tnode = newMsgTreeNode.Nodes[i];
							if (tnode.Text.Equals(lvItem.Text))
							{
								tnode.Remove();
							}
						}
					}
					else
					{
						FieldElement fld = new FieldElement(node);
						fld.RemoveNode();
					}
					// The list item is removed and the missing list refreshed only when a matching
					// XML node was found.
					if (node != null)
					{
						lvItem.Remove();
						UpdateListViewTagsMissing(frmMsg.lvAllTags, newMsg.Node, newMsg.Name);
					}
				}
			}
		}

		/// <summary>
		/// Refills the name box from the document's message elements each time it opens, skipping
		/// messages that have no name attribute. The list is sorted.
		/// </summary>
		private void OncbxMessageName_DropDown(object sender, EventArgs e)
		{
			XmlNode messageNd;
			XmlNodeList msgNdLst;
			XmlNode msgsNd;
			XmlNode nameAtt;
			var tmpBoxVar0 = this.frmMsg.cbxMessageName;
			tmpBoxVar0.BeginUpdate();
			var tmpBoxVar1 = tmpBoxVar0.Items;
			tmpBoxVar1.Clear();
			msgsNd = GetMessages();
			msgNdLst = msgsNd.SelectNodes("message");
			foreach (XmlNode tmpLoopVar0 in msgNdLst)
			{
				messageNd = tmpLoopVar0;
				nameAtt = messageNd.Attributes.GetNamedItem("name");
				if (nameAtt != null)
				{
					frmMsg.cbxMessageName.Items.Add(nameAtt.Value);
				}
			}
			tmpBoxVar1 = null;
			tmpBoxVar0.Sorted = true;
			tmpBoxVar0.EndUpdate();
			tmpBoxVar0 = null;
		}

		/// <summary>
		/// Loads the chosen name as the message under edit, or starts a new one, then refreshes the
		/// form's lists.
		/// </summary>
		private void OncbxMessageName_SelectedValueChanged(object sender, EventArgs e)
		{
			SelectMessageToChange(frmMsg.cbxMessageName.Text);
			UpdateMessageForm();
		}

		/// <summary>
		/// Keeps the working message's MsgType in step with the text box on every change.
		/// </summary>
		private void OntxtMsgType_TextChanged(object sender, EventArgs e)
		{
			newMsg.MsgType = frmMsg.txtMsgType.Text;
		}

		/// <summary>
		/// Sets the category from whichever radio button is checked. If neither is checked, the
		/// category is left as it was.
		/// </summary>
		private void OnrdoAppMsg_CheckedChanged(object sender, EventArgs e)
		{
			if (frmMsg.rdoAdminMsg.Checked)
			{
				newMsg.Category = MessageElement.MessageCategory.ADMIN;
			}
			else if (frmMsg.rdoAppMsg.Checked)
			{
				newMsg.Category = MessageElement.MessageCategory.APP;
			}
		}

		/// <summary>
		/// Opens the component dialog modally for the selected tree node's text. Any exception,
		/// such as when no node is selected, is caught and dropped without a message.
		/// </summary>
		private void cmDictChangeComponent_Click(object sender, EventArgs e)
		{
			try
			{
				InitializeComponentForm();
				ResetComponentValidationErrors();
				var nd = tvDictionary.SelectedNode;
				var name = nd.Text;
				frmComp.cbxComponentName.Text = nd.Text;
				SelectComponentToChange(frmComp.cbxComponentName.Text);
				UpdateComponentForm();
				frmComp.ShowDialog();
				frmComp.Activate();
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception e1 = exception;
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Opens the dialog for a new component with an empty name, but only if a components
		/// element exists or the user agrees to create one.
		/// </summary>
		private void cmDictCreateComponent_Click(object sender, EventArgs e)
		{
			try
			{
				if (ComponentsElementExists())
				{
					InitializeComponentForm();
					ResetComponentValidationErrors();
					frmComp.cbxComponentName.Text = "";
					SelectComponentToChange(frmComp.cbxComponentName.Text);
					UpdateComponentForm();
					frmComp.ShowDialog();
					frmComp.Activate();
				}
			}
			catch (Exception exception)
			{
				ProjectData.SetProjectError(exception);
				Exception e1 = exception;
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Returns true when a components element is present. If it is missing, the user is asked:
		/// Cancel returns false, otherwise an empty components element is appended under the
		/// document's "fix" element.
		/// </summary>
		private bool ComponentsElementExists()
		{
			XmlNode msgs;
			msgs = GetComponents();
			if (msgs == null)
			{
				var buttons = MsgBoxStyle.OkCancel | MsgBoxStyle.Exclamation;
				MsgBoxResult result = Interaction.MsgBox("Creating New components element", buttons, null);
				if (result == MsgBoxResult.Cancel)
				{
					return false;
				}
				XmlElement newNode = xmlDoc.CreateElement("components");
				msgs = xmlDoc.SelectSingleNode("fix");
				msgs.AppendChild(newNode);
			}
			return true;
		}

		/// <summary>
		/// Creates the dialog only once, so its handlers are attached a single time. TextChanged
		/// also runs the selection handler, so every keystroke selects the component by the typed
		/// name, loading it if it exists or starting a new one.
		/// </summary>
		private void InitializeComponentForm()
		{
			if (frmComp == null)
			{
				frmComp = new ComponentForm();
				frmComp.btnOK.Click += OnComponentFormOK;
				frmComp.btnCancel.Click += OnComponentFormCancel;
				frmComp.btnApply.Click += OnComponentFormApply;
				frmComp.btnOrderUp.Click += OnComponentFormOrderUp;
				frmComp.btnOrderDown.Click += OnComponentFormOrderDown;
				frmComp.btnAddTag.Click += OnComponentFormAddTag;
				frmComp.btnRemoveTag.Click += OnComponentFormRemoveTag;
				frmComp.cbxComponentName.DropDown += OncbxComponentName_DropDown;
				frmComp.cbxComponentName.SelectedValueChanged += OncbxComponentName_SelectedValueChanged;
				frmComp.cbxComponentName.TextChanged += OncbxComponentName_SelectedValueChanged;
			}
		}

		/// <summary>
		/// Prepares the working component and sets the dialog title. An unknown name clears oldComp
		/// and builds a new element and tree node. A known name keeps the document node in oldComp
		/// and gives newComp a clone, so edits reach the document only on commit.
		/// </summary>
		private void SelectComponentToChange(string name)
		{
			XmlNode nd = GetComponent(name);
			if (frmComp != null)
			{
				if (nd == null)
				{
					frmComp.Text = "Edit Component Structure - Create component";
				}
				else
				{
					frmComp.Text = "Edit Component Structure - Change component";
				}
			}
			if (nd == null)
			{
				XmlNode components = GetComponents();
				oldComp = null;
				newComp = new ComponentElement(GetComponents(), components, name);
				newCompTreeNode = new TreeNode();
				newCompTreeNode.Text = name;
			}
			else
			{
				oldComp = new ComponentElement(GetComponents(), nd);
				var tmpClone = nd.Clone();
				newComp = new ComponentElement(GetComponents(), tmpClone);
				oldCompTreeNode = GetComponentTreeNode(name);
				newCompTreeNode = (TreeNode)oldCompTreeNode.Clone();
			}
		}
		
		/// <summary>
		/// Rebuilds the sorted component names on each opening. If there is no components element,
		/// the list is left empty.
		/// </summary>
		private void OncbxComponentName_DropDown(object sender, EventArgs e)
		{
			XmlNode compsNd;
			XmlNode componentNd;
			XmlNodeList compNdLst;
			XmlNode nameAtt;
			var tmpBoxVar0 = this.frmComp.cbxComponentName;
			tmpBoxVar0.BeginUpdate();
			var tmpBoxVar1 = tmpBoxVar0.Items;
			tmpBoxVar1.Clear();
			compsNd = GetComponents();
			if (compsNd != null)
			{
				compNdLst = compsNd.SelectNodes("component");
				foreach (XmlNode tmpLoopVar0 in compNdLst)
				{
					componentNd = tmpLoopVar0;
					nameAtt = componentNd.Attributes.GetNamedItem("name");
					if (nameAtt != null)
					{
						frmComp.cbxComponentName.Items.Add(nameAtt.Value);
					}
				}
			}
			tmpBoxVar1 = null;
			tmpBoxVar0.Sorted = true;
			tmpBoxVar0.EndUpdate();
			tmpBoxVar0 = null;
		}

		private void OncbxComponentName_SelectedValueChanged(object sender, EventArgs e)
		{
			SelectComponentToChange(frmComp.cbxComponentName.Text);
			UpdateComponentForm();
		}

		/// <summary>
		/// Refreshes both lists from the working copy: the tags it holds and the tags still
		/// available to add.
		/// </summary>
		private void UpdateComponentForm()
		{
			UpdateListViewTagsPresent(frmComp.lvGroupTags, GetFields(newComp.Node));
			UpdateListViewTagsMissing(frmComp.lvAllTags, newComp.Node, newComp.Name);
		}

		/// <summary>
		/// Lists the child entries of the node and skips description elements. The second column
		/// comes from this form's string indexer. Groups are coloured blue and components red; the
		/// add and remove handlers rely on these colours.
		/// </summary>
		private void UpdateListViewTagsPresent(ListView lv, XmlNodeList nl)
		{
			lv.BeginUpdate();
			lv.Items.Clear();
			XmlNode nd;
			ListViewItem item;
			foreach (XmlNode tmpLoopVar0 in nl)
			{
				nd = tmpLoopVar0;
				if (!nd.Name.Equals("description"))
				{
					FieldElement fld = new FieldElement(nd);
					var desc = this[fld.Name];
					item = lv.Items.Add(fld.Name);
					item.SubItems.Add(desc);
					if (nd.Name.Equals("group"))
					{
						item.ForeColor = Color.Blue;
					}
					else if (nd.Name.Equals("component"))
					{
						item.ForeColor = Color.Red;
					}
				}
			}
			lv.EndUpdate();
		}

		// Deletes a group tag from the form's message, component or group: its node, its tree nodes and its list item.
		private void DeleteGroupTag(XmlNode node, TreeNode parentTreeNode, ListViewItem lvItem, ListView lvAllTags, XmlNode parent, string name)
		{
			// Removes the group from whichever parent node holds it, whether a message, a
			// component or a group.
			node.ParentNode.RemoveChild(node);
			for (int i = parentTreeNode.Nodes.Count - 1; i >= 0; i--)
			{
				if (parentTreeNode.Nodes[i].Text.Equals(lvItem.Text))
					parentTreeNode.Nodes[i].Remove();
			}
			lvItem.Remove();
			UpdateListViewTagsMissing(lvAllTags, parent, name);
		}

		/// <summary>
		/// Lists every dictionary field with its number, except description entries and fields
		/// already in the header, the trailer or node n. Components are then appended by
		/// UpdateListViewComponentsMissing. If n has no field list, no field is excluded on n's
		/// account.
		/// </summary>
		private void UpdateListViewTagsMissing(ListView lv, XmlNode n, string name)
		{
			lv.BeginUpdate();
			lv.Items.Clear();
			bool isCompField;
			XmlNodeList nl;
			XmlNodeList curMsgNl = GetFields(n);
			XmlNode nd;
			XmlNodeList allFldsNl = GetFields();
			nl = GetHeader().SelectNodes("field");
			XmlNodeList trailFldsNl = GetTrailer().SelectNodes("field");
			XmlNode headNode;
			FieldElement fld;
			XmlNode trailNode;
			XmlNode define = default(XmlNode);
			ListViewItem item;
			foreach (XmlNode tmpLoopVar0 in allFldsNl)
			{
				nd = tmpLoopVar0;
				if (!nd.Name.Equals("description"))
				{
					fld = new FieldElement(nd);
					isCompField = false;
					headNode = GetField(nl, fld.Name);
					if (headNode == null)
					{
						trailNode = GetField(trailFldsNl, fld.Name);
						if (trailNode == null)
						{
							if (curMsgNl != null)
							{
								define = GetField(curMsgNl, fld.Name);
							}
							if (define == null)
							{
								item = lv.Items.Add(fld.Name);
								item.SubItems.Add(fld.Number);
							}
						}
					}
				}
			}
			lv.EndUpdate();
			UpdateListViewComponentsMissing(lv, curMsgNl, name);
		}

		/// <summary>
		/// Appends, in red, each component that node list nl does not already reference. The
		/// component named name is skipped, so a component is never offered as a part of itself.
		/// Nothing is appended when the document has no components element.
		/// </summary>
		private void UpdateListViewComponentsMissing(ListView lv, XmlNodeList nl, string name)
		{
			lv.BeginUpdate();
			XmlNode componentNd;
			XmlNodeList componentNdLst;
			ComponentElement cmpNd;
			XmlNode define;
			ListViewItem item;
			var compsNd = GetComponents();
			if (compsNd != null)
			{
				componentNdLst = compsNd.SelectNodes("component");
				foreach (XmlNode tmpLoopVar0 in componentNdLst)
				{
					componentNd = tmpLoopVar0;
					if (!componentNd.Name.Equals("description"))
					{
						cmpNd = new ComponentElement(GetComponents(), componentNd);
						if (!cmpNd.Name.Equals(name))
						{
							define = GetField(nl, cmpNd.Name);
							if (define == null)
							{
								item = lv.Items.Add(cmpNd.Name);
								item.ForeColor = Color.Red;
							}
						}
					}
				}
			}
			lv.EndUpdate();
		}

		void ResetComponentValidationErrors()
		{
			frmComp.ErrorProvider1.SetError(frmComp.cbxComponentName, "");
		}

		/// <summary>
		/// The only rule checked is that the component has a name.
		/// </summary>
		bool ValidateNewComponent()
		{
			bool isValidated = true;
			ResetComponentValidationErrors();
			if (StringType.StrCmp(frmComp.cbxComponentName.Text, "", false) == 0)
			{
				frmComp.ErrorProvider1.SetError(frmComp.cbxComponentName, "Must Enter a Name");
				isValidated = false;
			}
			return isValidated;
		}

		/// <summary>
		/// Writes the working component into the document if validation passes. A new component is
		/// inserted and gets a red tree node under the components node, and that node is selected.
		/// A changed component replaces its old node. Selecting by name afterwards finds the stored
		/// node, so oldComp is set and a second Apply replaces the component instead of inserting
		/// it again.
		/// </summary>
		bool CommitNewComponent()
		{
			bool returnVal = default(bool);
			if (ValidateNewComponent())
			{
				try
				{
					tvDictionary.BeginUpdate();
					if (oldComp == null)
					{
						var newNode = newComp.InsertAfterSiblingNode(null);
						newCompTreeNode.ForeColor = Color.Red;
						compTreeNode.Nodes.Add(newCompTreeNode);
						tvDictionary.SelectedNode = newCompTreeNode;
					}
					else
					{
						var oldNode = oldComp.ReplaceNode(newComp.Node);
						ReplaceTreeNode(rootTreeNode, newCompTreeNode);
					}
					SelectComponentToChange(newComp.Name);
					tvDictionary.EndUpdate();
					modified = true;
					returnVal = true;
				}
				catch (Exception exception)
				{
					ProjectData.SetProjectError(exception);
					Exception e = exception;
					tvDictionary.EndUpdate();
					Interaction.MsgBox(e.Message, MsgBoxStyle.OkOnly, null);
					ProjectData.ClearProjectError();
				}
			}
			return returnVal;
		}

		private void OnComponentFormOK(object sender, EventArgs e)
		{
			bool isOk = CommitNewComponent();
			if (isOk)
			{
				frmComp.Hide();
			}
		}

		private void OnComponentFormCancel(object sender, EventArgs e)
		{
			frmComp.Hide();
		}

		private void OnComponentFormApply(object sender, EventArgs e)
		{
			bool isOk = CommitNewComponent();
		}

		/// <summary>
		/// Works like the message version, but on the component's tag list and XML node.
		/// </summary>
		private void OnComponentFormOrderUp(object sender, EventArgs e)
		{
			ListViewItem item;
			XmlNode currentNode;
			XmlNode priorNode;
			ListViewItem priorItem;
			FieldElement currentFld;
			FieldElement priorFld;
			foreach (ListViewItem tmpLoopVar0 in frmComp.lvGroupTags.SelectedItems)
			{
				item = tmpLoopVar0;
				var index = item.Index - 1;
				if (index >= 0)
				{
					priorItem = frmComp.lvGroupTags.Items[index];
					var nl = GetFields(newComp.Node);
					currentNode = GetField(nl, item.Text);
					if (currentNode != null)
					{
						currentFld = new FieldElement(currentNode);
						priorNode = GetField(nl, priorItem.Text);
						if (priorNode != null)
						{
							priorFld = new FieldElement(priorNode);
							currentFld.InsertBeforeSiblingNode(priorFld.Node);
							item.Remove();
							frmComp.lvGroupTags.Items.Insert(index, item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks the selection from last to first; the last list item cannot move down.
		/// </summary>
		private void OnComponentFormOrderDown(object sender, EventArgs e)
		{
			ListViewItem item;
			int n = frmComp.lvGroupTags.Items.Count;
			XmlNode currentNode;
			XmlNode nextNode;
			int numSel = frmComp.lvGroupTags.SelectedItems.Count;
			for (int i = numSel - 1; i >= 0; i += -1)
			{
				item = frmComp.lvGroupTags.SelectedItems[i];
				var index = item.Index + 1;
				if (index <= n - 1)
				{
					ListViewItem nextItem = frmComp.lvGroupTags.Items[index];
					var nl = GetFields(newComp.Node);
					currentNode = GetField(nl, item.Text);
					if (currentNode != null)
					{
						FieldElement currentFld = new FieldElement(currentNode);
						nextNode = GetField(nl, nextItem.Text);
						if (nextNode != null)
						{
							FieldElement nextFld = new FieldElement(nextNode);
							currentFld.InsertAfterSiblingNode(nextFld.Node);
							item.Remove();
							frmComp.lvGroupTags.Items.Insert(index, item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds the selected tags to the component in the same way as the message version.
		/// Exceptions here are not caught and pass out of the click handler.
		/// </summary>
		private void OnComponentFormAddTag(object sender, EventArgs e)
		{
			ListViewItem item;
			TreeNode compNd;
			foreach (ListViewItem tmpLoopVar0 in frmComp.lvAllTags.SelectedItems)
			{
				item = tmpLoopVar0;
				if (item.ForeColor.Equals(Color.Red))
				{
					AddComponent(newComp.Node, item.Text);
					compNd = GetComponentTreeNode(item.Text);
					LateBinding.LateCall(newCompTreeNode.Nodes, null, "Add", new object[] {RuntimeHelpers.GetObjectValue(compNd.Clone())}, null, null);
				}
				else
				{
					AddField(newComp.Node, item.Text);
				}
				LateBinding.LateCall(frmComp.lvGroupTags.Items, null, "Add", new object[] {RuntimeHelpers.GetObjectValue(item.Clone())}, null, null);
				UpdateListViewTagsMissing(frmComp.lvAllTags, newComp.Node, newComp.Name);
			}
		}

		/// <summary>
		/// Builds a reference to component compName inside node and inserts it with no sibling
		/// given.
		/// </summary>
		void AddComponent(XmlNode node, string compName)
		{
			ComponentElement comp = new ComponentElement(GetComponents(), node, compName, false);
			comp.InsertAfterSiblingNode(null);
		}

		/// <summary>
		/// Builds a reference to field fieldName inside node and inserts it with no sibling given.
		/// </summary>
		void AddField(XmlNode node, string fieldName)
		{
			FieldElement comp = new FieldElement(node, fieldName, false);
			comp.InsertAfterSiblingNode(null);
		}

	}
}
