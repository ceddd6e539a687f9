/*
 * Finds group definitions in the loaded XML dictionary by following a path of element names
 * through the trailer, messages, components and nested groups, and runs the header/trailer and
 * message editing dialogs. The lookup methods share one ArrayList path and remove names from its
 * front as they descend, so each recursive call sees only the remaining names and the caller's
 * list is shortened too. The header/trailer editing follows a fixed sequence: create the dialog
 * and wire its buttons once, pick the XML node and tree node to change, deep-clone both into
 * working copies, let the dialog edit the copies, then swap the copies in on OK or Apply. Delete
 * commands ask for confirmation in a message box before removing nodes and setting the modified
 * flag.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;

namespace QuickFix
{
	public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Scans the children of each trailer element for the one named by the head of the path and
		/// hands off to the group or component walker. The head is not removed here;
		/// GetGroupFromGroup or GetGroupFromComponent removes it. Example: path [G1] with grpName
		/// G1 and a trailer child group named G1 goes to GetGroupFromGroup, which removes G1, finds
		/// the path empty and returns that group node.
		/// </summary>
		private XmlNode GetGroupFromTrailer(ArrayList elemArr, string grpName)
		{
			string currentFieldName = "";
			
			foreach (XmlNode currDefNode in xmlDoc.GetElementsByTagName("trailer"))
			{
				foreach (XmlNode currNode in currDefNode.ChildNodes)
				{
					switch (currNode.Name)
					{
						case "field":
						case "group":
						case "component":
								string tagName = (string)currNode.Attributes["name"].Value;
								// The path is not changed inside this loop, so this keeps the
								// comparison target equal to the head on every pass.
								if (elemArr.Count > 0)
								{
									currentFieldName = (string) elemArr[0];
								}
								// This break leaves the outer switch only, so the loop moves on to
								// the next sibling.
								if(!tagName.Equals(currentFieldName))
									break;
							
								// The first child whose name matches decides the result; a
								// matching plain field ends the search with null because a field
								// cannot hold a group.
								switch (currNode.Name)
								{
									case "group":
										return GetGroupFromGroup(elemArr, grpName, currNode);
										
									case "component":
										return GetGroupFromComponent(elemArr, grpName);

									default:
										return null;
								}

						case "description":
								break;

						default:
							break;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The head of the path is the message name and is removed before searching. The next name
		/// then selects which child of that message to descend into.
		/// </summary>
		private XmlNode GetGroupFromMessage(ArrayList elemArr, string grpName)
		{
			string currentFieldName = "";
			if (elemArr.Count > 0)
			{
				currentFieldName = (string) elemArr[0];
				elemArr.RemoveAt(0);
			}
			foreach (XmlNode currDefNode in xmlDoc.GetElementsByTagName("messages"))
			{
				foreach (XmlNode currMsgDefNode in currDefNode.SelectNodes("message"))
				{
					string tmpMsg = (string)currMsgDefNode.Attributes["name"].Value;
					// Only the message whose name attribute equals the removed head is searched.
					if (tmpMsg.Equals(currentFieldName))
					{
						foreach (XmlNode currNode in currMsgDefNode.ChildNodes)
						{
							switch (currNode.Name)
							{
								case "field":
								case "group":
								case "component":
									string tagName = (string)currNode.Attributes["name"].Value;
									// After the removal above, the head is now the second name of
									// the path the caller passed in.
									if (elemArr.Count > 0)
									{
										currentFieldName = (string) elemArr[0];
									}
									if(!tagName.Equals(currentFieldName))
										break;
							
									switch (currNode.Name)
									{
										case "group":
											return GetGroupFromGroup(elemArr, grpName, currNode);
										
										case "component":
											return GetGroupFromComponent(elemArr, grpName);

										default:
											return null;
									}

								case "description":
									break;

								default:
									break;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Looks up the component definition by name in the components section, not the inline
		/// reference where it was met, then searches its children for the next name. The head,
		/// which is the component's name, is removed first.
		/// </summary>
		private XmlNode GetGroupFromComponent(ArrayList elemArr, string grpName)
		{
			string currentFieldName = "";
			if (elemArr.Count > 0)
			{
				currentFieldName = (string) elemArr[0];
				elemArr.RemoveAt(0);
			}
			foreach (XmlNode currDefNode in xmlDoc.GetElementsByTagName("components"))
			{
				foreach (XmlNode currComDefNode in currDefNode.SelectNodes("component"))
				{
					string tmpComp = (string)currComDefNode.Attributes["name"].Value;
					if (tmpComp.Equals(currentFieldName))
					{
						foreach (XmlNode currNode in currComDefNode.ChildNodes)
						{
							switch (currNode.Name)
							{
								case "field":
								case "group":
								case "component":
									string tagName = (string)currNode.Attributes["name"].Value;
									if (elemArr.Count > 0)
									{
										currentFieldName = (string) elemArr[0];
									}
									if(!tagName.Equals(currentFieldName))
										break;
							
									switch (currNode.Name)
									{
										case "group":
											return GetGroupFromGroup(elemArr, grpName, currNode);
										
										case "component":
											// A nested component reference recurses without
											// removing the head, so the recursive call removes it
											// as that component's name.
											return GetGroupFromComponent(elemArr, grpName);

										default:
											return null;
									}

								case "description":
									break;

								default:
									break;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The head is this group's own name and is removed. If nothing remains, this group is the
		/// target only if that removed name equals grpName. Otherwise its children are searched for
		/// the next name. Example: path [G1, G2] with grpName G2 removes G1, matches child group
		/// G2, and the recursion removes G2, finds the path empty and returns the G2 node.
		/// </summary>
		private XmlNode GetGroupFromGroup(ArrayList elemArr, string grpName, XmlNode grpNode)
		{
			string currentFieldName;

			XmlNodeList fieldList = grpNode.ChildNodes;
			
			currentFieldName = "";
			if (elemArr.Count > 0)
			{
				currentFieldName = (string) elemArr[0];
				elemArr.RemoveAt(0);
			}

			if(elemArr.Count == 0)
			{
				// Compares the removed path entry, not the node's name attribute; callers have
				// already matched the two.
				if( grpName.Equals(currentFieldName) )
					return grpNode;
				else
					return null;
			}
			// Peeked but not removed; the recursive call removes it.
			currentFieldName = (string) elemArr[0];

			foreach (XmlNode currNode in fieldList)
			{
				switch (currNode.Name)
				{
					case "field":
					case "group":
					case "component":
						string tagName = (string)currNode.Attributes["name"].Value;
						if(!tagName.Equals(currentFieldName))
							break;
							
						switch (currNode.Name)
						{
							case "group":
								return GetGroupFromGroup(elemArr, grpName, currNode);
										
							case "component":
								return GetGroupFromComponent(elemArr, grpName);

							default:
								return null;
						}

					case "description":
						break;

					default:
						break;
				}
			}
			return null;
		}

		/// <summary>
		/// Same sequence as the trailer command; SelectStandardToChange decides between header and
		/// trailer from the selected tree node's text. The form must exist before that call sets
		/// its caption and name box, and UpdateStandardForm reads the newStd it sets.
		/// </summary>
		private void cmDictChangeHeader_Click(object sender, System.EventArgs e)
		{
			InitializeStandardForm();
			ResetStandardValidationErrors();
			SelectStandardToChange();
			UpdateStandardForm();
			// Blocks until the OK or Cancel handler hides the form; the form object is kept and
			// reused.
			frmStd.ShowDialog();
			frmStd.Activate();
		}

		private void cmDictChangeTrailer_Click(object sender, System.EventArgs e)
		{
			InitializeStandardForm();
			ResetStandardValidationErrors();
			SelectStandardToChange();
			UpdateStandardForm();
			frmStd.ShowDialog();
			frmStd.Activate();
		}

		/// <summary>
		/// Handlers are attached only when the form is first created, so reopening it does not
		/// subscribe them twice. The name box is disabled because the section being edited follows
		/// from the selected tree node.
		/// </summary>
		private void InitializeStandardForm()
		{
			if (frmStd == null)
			{
				frmStd = new ComponentForm();
				frmStd.btnOK.Click += OnStandardFormOK;
				frmStd.btnCancel.Click += OnStandardFormCancel;
				frmStd.btnApply.Click += OnStandardFormApply;
				frmStd.btnOrderUp.Click += OnStandardFormOrderUp;
				frmStd.btnOrderDown.Click += OnStandardFormOrderDown;
				frmStd.btnAddTag.Click += OnStandardFormAddTag;
				frmStd.btnRemoveTag.Click += OnStandardFormRemoveTag;
				frmStd.cbxComponentName.Enabled = false;
			}
		}

		private void UpdateStandardForm()
		{
			// The present-tags list comes from the working copy; the missing-tags list is keyed by
			// the name box text set to header or trailer.
			UpdateListViewTagsPresent(frmStd.lvGroupTags, GetFields(newStd));
			UpdateListViewTagsMissing(frmStd.lvAllTags, newStd, frmStd.cbxComponentName.Text);
		}

		/// <summary>
		/// Either branch sets the caption, the working XML copy and a cloned working tree node, and
		/// remembers the original tree node so the commit can remove it. Any exception, such as
		/// having no selected node, returns false with the fields left as set so far.
		/// </summary>
		private bool SelectStandardToChange()
		{
			try
			{
				TreeNode tn = tvDictionary.SelectedNode;
				string tagName = tn.Text;

				if (tagName == "Header")
				{
					frmStd.Text = "Edit Header Structure";
					frmStd.cbxComponentName.Text = "header";
					oldStd = GetHeader();
					newStdTreeNode = (TreeNode) headerTreeNode.Clone();
					oldStdTreeNode = headerTreeNode;
				}
				else if (tagName == "Trailer")
				{
					frmStd.Text = "Edit Trailer Structure";
					frmStd.cbxComponentName.Text = "trailer";
					oldStd = GetTrailer();
					newStdTreeNode = (TreeNode) trailerTreeNode.Clone();
					oldStdTreeNode = trailerTreeNode;
				}
				// XmlNode.Clone is a deep copy, so dialog edits touch only newStd until the
				// commit.
				newStd = (XmlNode) oldStd.Clone();
				return true;
			}
			catch (Exception e)
			{
				return false;
			}
		}

		private void ResetStandardValidationErrors()
		{
			frmStd.ErrorProvider1.SetError(frmStd.cbxComponentName, "");
		}

		/// <summary>
		/// Only an empty name box fails, since that box is filled in code with header or trailer.
		/// </summary>
		private bool ValidateNewStandard()
		{
			bool ok = true;
			ResetStandardValidationErrors();
			if (frmStd.cbxComponentName.Text == string.Empty)
			{
				frmStd.ErrorProvider1.SetError(frmStd.cbxComponentName, "Must Select a Header or Trailer");
				ok = false;
			}
			return ok;
		}

		/// <summary>
		/// Replaces the original XML node with the working copy in the same parent and swaps the
		/// tree node, updating the header or trailer tree field. It then reselects the node and
		/// calls SelectStandardToChange, so oldStd becomes the committed node and newStd a fresh
		/// clone, which lets editing continue after Apply. Returns true only when every step
		/// succeeded.
		/// </summary>
		private bool CommitNewStandard()
		{
			bool m = false;
			TreeNode t =  tvDictionary.SelectedNode;

			if (ValidateNewStandard())
			{
				try
				{
					tvDictionary.BeginUpdate();
					XmlNode parent = oldStd.ParentNode;
					parent.ReplaceChild(newStd, oldStd);
					oldStdTreeNode.Remove();
					// The new node is added at the end of the root's children, so its position
					// among the root nodes can change.
					rootTreeNode.Nodes.Add(newStdTreeNode);
					if ((newStdTreeNode.Text).Equals("Header"))
					{
						headerTreeNode = newStdTreeNode;
					}
					else if ((newStdTreeNode.Text).Equals("Trailer"))
					{
						trailerTreeNode = newStdTreeNode;
					}
					tvDictionary.SelectedNode = newStdTreeNode;
					// SelectedNode is set first because SelectStandardToChange reads its text.
					SelectStandardToChange();
					tvDictionary.EndUpdate();
					modified = true;
					m = true;
				}
				catch(Exception e)
				{
					// EndUpdate is also called here so the tree redraws after a failure.
					Interaction.MsgBox(e.Message, MsgBoxStyle.OkOnly, (string) null);
					tvDictionary.EndUpdate();
				}
			}

			return m;
		}

		/// <summary>
		/// The dialog stays open when validation or the commit fails so the user can correct it.
		/// </summary>
		private void OnStandardFormOK(Object sender, EventArgs e)
		{
			bool m = CommitNewStandard();
			if (m)
			{
				frmStd.Hide();
			}
		}

		private void OnStandardFormCancel(Object sender, EventArgs e)
		{
			frmStd.Hide();
		}

		private void OnStandardFormApply(Object sender, EventArgs e)
		{
			bool m = CommitNewStandard();
		}

		/// <summary>
		/// For each selected item, moves its field before the one above it in the working XML, then
		/// moves the list item up, keeping list and XML order aligned; nothing moves unless both
		/// names resolve to nodes. Example: [A,B,C] with B selected gives index 0, B's node goes
		/// before A's, and the list becomes [B,A,C]; a selected top item gives -1 and is skipped.
		/// </summary>
		private void OnStandardFormOrderUp(Object sender, EventArgs e)
		{
			foreach (ListViewItem lv in frmStd.lvGroupTags.SelectedItems)
			{
				checked{
				int index = lv.Index - 1;
				if (index >= 0)
				{
					ListViewItem lvup = frmStd.lvGroupTags.Items[index];

					// Fetched again on each pass because earlier moves change the order.
					XmlNodeList fldList = GetFields(newStd);
					XmlNode node1 = GetField(fldList, lv.Text);
					if (node1 != null)
					{

						FieldElement fld1 = new FieldElement(node1);
						XmlNode node2 = GetField(fldList, lvup.Text);
						if (node2 != null)
						{
							FieldElement fld2 = new FieldElement(node2);
							fld1.InsertBeforeSiblingNode(fld2.Node);
							lv.Remove();
							frmStd.lvGroupTags.Items.Insert(index, lv);
						}
					}
				}
			}
			}
		}

		/// <summary>
		/// Walks the selection from last to first so a lower selected item moves before the one
		/// above it. Example: [A,B,C] with A and B selected: B passes C giving [A,C,B], then A
		/// passes C giving [C,A,B]; going forward would swap A with B instead. The checked block
		/// makes index arithmetic throw on overflow.
		/// </summary>
		private void OnStandardFormOrderDown(Object sender, EventArgs e)
		{
			int len = frmStd.lvGroupTags.Items.Count;
			checked{
			int n = frmStd.lvGroupTags.SelectedItems.Count;
			for(int i = n - 1; i >= 0; i--)
			{
				ListViewItem lv = frmStd.lvGroupTags.SelectedItems[i];
				int index = lv.Index + 1;
				// The last item has nothing below it and is skipped.
				if (index <= (len - 1))
				{
					ListViewItem lvdn = frmStd.lvGroupTags.Items[index];

					XmlNodeList fldList = GetFields(newStd);
					XmlNode node1 = GetField(fldList, lv.Text);
					if (node1 != null)
					{
						FieldElement fld1 = new FieldElement(node1);
						XmlNode node2 = GetField(fldList, lvdn.Text);
						if (node2 != null)
						{
							FieldElement fld2 = new FieldElement(node2);
							fld1.InsertAfterSiblingNode(fld2.Node);
							lv.Remove();
							frmStd.lvGroupTags.Items.Insert(index, lv);
						}
					}
				}
			}
			}
		}

		/// <summary>
		/// Red items are added as component references, with a copy of the component's tree node
		/// placed under the working tree node; other items are added as fields. The missing-tags
		/// list is rebuilt after each addition.
		/// </summary>
		private void OnStandardFormAddTag(Object sender, EventArgs e)
		{
			foreach (ListViewItem lv in frmStd.lvAllTags.SelectedItems)
			{
				if (lv.ForeColor.Equals(Color.Red))
				{
					AddComponent(newStd, lv.Text);
					TreeNode tagNode = GetComponentTreeNode(lv.Text);
					newStdTreeNode.Nodes.Add((TreeNode) tagNode.Clone());
				}
				else
				{
					AddField(newStd, lv.Text);
				}
				frmStd.lvGroupTags.Items.Add((ListViewItem) lv.Clone());
				UpdateListViewTagsMissing(frmStd.lvAllTags, newStd, frmStd.cbxComponentName.Text);
			}
		}

		/// <summary>
		/// Item colour chooses the action: blue means a group, deleted only after a yes answer, red
		/// a component, anything else a field. The list item is removed only when its node was
		/// found in the working copy.
		/// </summary>
		private void OnStandardFormRemoveTag(Object sender, EventArgs e)
		{
			foreach (ListViewItem lv in frmStd.lvGroupTags.SelectedItems)
			{
				XmlNode fldNode;

				XmlNodeList fldList = GetFields(newStd);
				fldNode = GetField(fldList, lv.Text);

				if (lv.ForeColor.Equals(Color.Blue))
				{
					MsgBoxStyle style = (MsgBoxStyle) (Constants.vbYesNo
					                                   | Constants.vbQuestion);
					if (Interaction.MsgBox("Do you want to delete this group?", style, (string) null) == MsgBoxResult.Yes && fldNode != null)
						DeleteGroupTag(fldNode, newStdTreeNode, lv, frmStd.lvAllTags, newStd, frmStd.cbxComponentName.Text);
				}
				else
				{
					if (lv.ForeColor.Equals(Color.Red))
					{
						ComponentElement compelem = new ComponentElement(GetComponents(), fldNode);
						compelem.RemoveNode();
						// Iterates backwards so removing a child does not shift the ones still to
						// check.
						for (int i = newStdTreeNode.Nodes.Count - 1; i >= 0; i--)
						{
							if (newStdTreeNode.Nodes[i].Text.Equals(lv.Text))
								newStdTreeNode.Nodes[i].Remove();
						}
					}
					else
					{
						FieldElement fldelem = new FieldElement(fldNode);
						fldelem.RemoveNode();
					}
					if (fldNode != null)
					{
						lv.Remove();
						UpdateListViewTagsMissing(frmStd.lvAllTags, newStd, frmStd.cbxComponentName.Text);
					}
				}
			}
		}

		/// <summary>
		/// The name box is filled from the selected tree node's text before the message is loaded;
		/// change handlers are also attached to that box. Any exception is shown in a message box.
		/// </summary>
		private void cmDictChangeMessage_Click(object sender, System.EventArgs e)
		{
			try
			{
				InitializeMessageForm();
				ResetMessageValidationErrors();
				
				TreeNode tn = tvDictionary.SelectedNode;
				string msgName = tn.Text;
				
				frmMsg.cbxMessageName.Text = tn.Text;
				SelectMessageToChange(frmMsg.cbxMessageName.Text);
				UpdateMessageForm();
				frmMsg.ShowDialog();
				frmMsg.Activate();
			}
			catch(Exception ex)
			{
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, (string) null);
			}
		}

		private void cmDictCreateMessage_Click(object sender, System.EventArgs e)
		{
			try
			{
				InitializeMessageForm();
				ResetMessageValidationErrors();
				
				// Both boxes are cleared, and SelectMessageToChange is then called with the
				// cleared name.
				frmMsg.cbxMessageName.Text = string.Empty;
				frmMsg.txtMsgType.Text = string.Empty;
				SelectMessageToChange(frmMsg.cbxMessageName.Text);
				UpdateMessageForm();
				frmMsg.ShowDialog();
				frmMsg.Activate();
			}
			catch(Exception ex)
			{
				Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, (string) null);
			}
		}

		private void cmDictDelete_Click(object sender, System.EventArgs e)
		{
			TreeNode tn = tvDictionary.SelectedNode;
			MessagePart msgPart = GetMessagePartFromSelectedTreeNode(tn);
			// Only components, messages and groups are deleted; the other parts fall through with
			// no action.
			switch (msgPart)
			{
				case DataDictionaryEditorForm.MessagePart.ADMIN:
					break;
				case DataDictionaryEditorForm.MessagePart.APPLICATION:
					break;
				case DataDictionaryEditorForm.MessagePart.COMPONENTS:
					break;
				case DataDictionaryEditorForm.MessagePart.FIELDS:
					break;
				case DataDictionaryEditorForm.MessagePart.VERSION:
					break;
				case DataDictionaryEditorForm.MessagePart.TRAILER:
					break;
				case DataDictionaryEditorForm.MessagePart.HEADER:
					break;
				case DataDictionaryEditorForm.MessagePart.COMPONENT:
					DeleteComponent(tn);
					break;
				case DataDictionaryEditorForm.MessagePart.MESSAGE:
					DeleteMessage(tn);
					break;
				case DataDictionaryEditorForm.MessagePart.GROUP:
					DeleteGroup(tn);
					break;
			}

		}

		/// <summary>
		/// After confirmation, SelectComponentToChange loads oldComp by name; the definition is
		/// removed, its name is dropped, and tree labels with the same text and colour are removed
		/// from the root through RemoveTreeNodeLabel.
		/// </summary>
		private bool DeleteComponent(TreeNode tn)
		{
			MsgBoxStyle style = (MsgBoxStyle) (Constants.vbOKCancel
			                                   | Constants.vbExclamation);
			bool flag = false;

			MsgBoxResult button = Interaction.MsgBox("The '" + tn.Text + "' component will be deleted from all messages", style, (string) null);
			if (button == MsgBoxResult.Ok && tn != null)
			{
				SelectComponentToChange(tn.Text);
				if (oldComp != null)
				{
					oldComp.RemoveNode();
					RemoveComponentName(tn.Text);
					RemoveTreeNodeLabel(rootTreeNode, tn.Text, tn.ForeColor);
					modified = true;
				}
			}

			return flag;
		}

		/// <summary>
		/// Asks twice: once for the message node, and again for its MsgType value entry, found with
		/// GetValue. The second prompt reads oldMsg, which SelectMessageToChange sets.
		/// </summary>
		private bool DeleteMessage(TreeNode tn)
		{
			MsgBoxStyle style = (MsgBoxStyle) (Constants.vbOKCancel
			                                   | Constants.vbExclamation);
			bool flag = false;

			MsgBoxResult button = Interaction.MsgBox("The '" + tn.Text + "' message will be deleted from the dictionary", style, (string) null);
			if (button == MsgBoxResult.Ok)
			{
				if (tn != null)
				{
					SelectMessageToChange(tn.Text);
					if (oldMsg != null)
					{
						oldMsg.RemoveNode();
						RemoveTreeNodeLabel(rootTreeNode, tn.Text, tn.ForeColor);
					}
				}
				button = Interaction.MsgBox("Deleting MsgType Value:  '" + oldMsg.MsgType + "'       ", style, (string) null);
				if (button == MsgBoxResult.Ok)
				{
					XmlNode valNode = GetValue("MsgType", oldMsg.MsgType);
					if (valNode != null)
					{
						XmlNode delVal;
						ValueElement valElem = new ValueElement(valNode);
						delVal = valElem.RemoveNode();
					}
				}
				modified = true;
			}

			return flag;
		}

		/// <summary>
		/// SelectGroupToChange takes no argument and works from the current tree selection; the
		/// tree node is then removed directly.
		/// </summary>
		private bool DeleteGroup(TreeNode tn)
		{
			MsgBoxStyle style = (MsgBoxStyle) (Constants.vbOKCancel
			                                   | Constants.vbExclamation);
			bool flag = false;

			MsgBoxResult button = Interaction.MsgBox("The '" + tn.Text + "' group will be deleted", style, (string) null);
			if ((button == MsgBoxResult.Ok) && tn != null)
			{
				SelectGroupToChange();
				if (oldGrp != null)
				{
					oldGrp.RemoveNode();
					tn.Remove();
					modified = true;
				}
			}

			return flag;
		}

		#region Message Form
		/// <summary>
		/// Same one-time wiring as the header/trailer form; the name box's TextChanged and
		/// SelectedValueChanged share one handler.
		/// </summary>
		private void InitializeMessageForm()
		{
			if (frmMsg == null)
			{
				frmMsg = new MessageForm();
				frmMsg.btnOK.Click += OnMessageFormOK;
				frmMsg.btnCancel.Click += OnMessageFormCancel;
				frmMsg.btnApply.Click += OnMessageFormApply;
				frmMsg.btnOrderUp.Click += OnMessageFormOrderUp;
				frmMsg.btnOrderDown.Click += OnMessageFormOrderDown;
				frmMsg.btnAddTag.Click += OnMessageFormAddTag;
				frmMsg.btnRemoveTag.Click += OnMessageFormRemoveTag;
				frmMsg.cbxMessageName.DropDown += OncbxMessageName_DropDown;
				frmMsg.cbxMessageName.SelectedValueChanged += OncbxMessageName_SelectedValueChanged;
				frmMsg.cbxMessageName.TextChanged += OncbxMessageName_SelectedValueChanged;
				frmMsg.rdoAppMsg.CheckedChanged += OnrdoAppMsg_CheckedChanged;
				frmMsg.txtMsgType.TextChanged += OntxtMsgType_TextChanged;
			}
		}

		/// <summary>
		/// For an existing message, oldMsg wraps the live node while newMsg wraps a deep clone and
		/// the tree node is cloned. Otherwise oldMsg is null, which marks create mode, and a new
		/// Application message with a null type is built under the messages root with a bare tree
		/// node. The caption is set only when the form exists, because DeleteMessage also calls
		/// this.
		/// </summary>
		private void SelectMessageToChange(string name)
		{
			XmlNode msgNode = GetMessage(name);
			if (frmMsg != null)
			{
				if (msgNode == null)
					frmMsg.Text = "Edit Message Structure - Create message";
				else
					frmMsg.Text = "Edit Message Structure - Change message";
			}

			if (msgNode == null)
			{
				XmlNode msgRoot = GetMessages();
				oldMsg = null;
				newMsg = new MessageElement(msgRoot, name, (string) null, MessageElement.MessageCategory.Application);

				newMsgTreeNode = new TreeNode();
				newMsgTreeNode.Text = name;
			}
			else
			{
				oldMsg = new MessageElement(msgNode);
				
				XmlNode cloneNode = (XmlNode) msgNode.Clone();
				newMsg = new MessageElement(cloneNode);
				oldMsgTreeNode = GetMessageTreeNode(name);
				newMsgTreeNode = (TreeNode) oldMsgTreeNode.Clone();
			}
		}

		private void UpdateMessageForm()
		{
			// Any category other than Admin checks the application button.
			switch (newMsg.Category)
			{
				case QuickFix.MessageElement.MessageCategory.Admin:
					frmMsg.rdoAdminMsg.Checked = true;
					frmMsg.rdoAppMsg.Checked = false;
					break;

				case QuickFix.MessageElement.MessageCategory.Application:
					frmMsg.rdoAdminMsg.Checked = false;
					frmMsg.rdoAppMsg.Checked = true;
					break;

				default:
					frmMsg.rdoAdminMsg.Checked = false;
					frmMsg.rdoAppMsg.Checked = true;
					break;
			}

			// MsgType is editable only when creating a message, that is when oldMsg is null.
			if (oldMsg == null)
			{
				frmMsg.txtMsgType.ReadOnly = false;
			}
			else
			{
				frmMsg.txtMsgType.ReadOnly = true;
			}

			// A null type leaves the box unchanged.
			if (newMsg.MsgType != null)
			{
				frmMsg.txtMsgType.Text = newMsg.MsgType;
			}

			UpdateListViewTagsPresent(frmMsg.lvMessageTags, GetFields(newMsg.Node));
			UpdateListViewTagsMissing(frmMsg.lvAllTags, newMsg.Node, newMsg.Name);
		}

		private void ResetMessageValidationErrors()
		{
			frmMsg.ErrorProvider1.SetError(frmMsg.cbxMessageName, "");
			frmMsg.ErrorProvider1.SetError(frmMsg.txtMsgType, "");
		}
		#endregion
	}
}
