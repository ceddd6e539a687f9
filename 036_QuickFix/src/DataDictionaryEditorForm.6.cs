/*
 * Keeps the editor's list views and description box in step with the XML data dictionary held in
 * xmlDoc. The field and value lists, and the description box, read nodes through the query helpers
 * below. Most helpers take the first header, trailer, messages, components or fields element by
 * tag name and then search its children by name or number. Description editing runs on shared
 * state in oldDesc, newDesc and descChanged: entering the text box creates newDesc, typing marks
 * it changed, and leaving or loading another node commits through ChangeDescription. The rename
 * and remove helpers walk every matching element in the whole document, not just one section.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace QuickFix
{
	public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
	{
		#region Field-Table

		/// <summary>
		/// Stores the column in sortColumn, installs a CompareByTag comparer and sorts. EndUpdate
		/// sits after the try block, so the list is redrawn whether or not sorting throws.
		/// </summary>
		private void SortOnColumn(int column)
		{
			try
			{
				sortColumn = column;
				lvFields.BeginUpdate();
				lvFields.ListViewItemSorter = new CompareByTag(column);
				lvFields.Sort();
				// Stripe colours depend on row position, so they must be reapplied after every
				// sort; otherwise the stripes would move with the items.
				AlternateListViewRowColour(lvFields);
			}
			catch (Exception ex)
			{
			}

			lvFields.EndUpdate();
		}

		/// <summary>
		/// Rebuilds lvValues from the value children of the named field in the fields section, one
		/// row per value with its description. If the field is not found, the list is left empty.
		/// On an exception the message goes to the status bar and EndUpdate is still called.
		/// </summary>
		private void UpdateValueListView(string fieldName)
		{
			XmlNode node, subNode;
			XmlNodeList nodeList;
			ListViewItem item;
			ValueElement elem;

			string nodeName;

			try
			{
				lvValues.BeginUpdate();
				lvValues.Items.Clear();

				node = GetField(fieldName);
				if (node != null)
				{
					nodeList = node.SelectNodes("value");

					foreach (XmlNode tempLoopVar_subNode in nodeList)
					{
						subNode = tempLoopVar_subNode;
						nodeName = subNode.Name;

						// The third argument false makes the comparison case-sensitive.
						if (string.Compare(nodeName, "value", false) == 0)
						{
							elem = new ValueElement(subNode);
							item = lvValues.Items.Add(elem.Value);
							item.SubItems.Add(elem.Description);
						}
					}

					// A width of -2 makes WinForms size each column to fit both its header and its
					// contents.
					chDescription.Width = -2;
					chValue.Width = -2;
					AlternateListViewRowColour(lvValues);
				}

				lvValues.EndUpdate();

			}
			catch (Exception ex)
			{
				stbDictionaryStatus.Text = "Failed to update Values view:" + ex.Message;
				lvValues.EndUpdate();
			}
		}
		#endregion

		#region Value Control

		private void lvValues_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				InitializeValueForm();
				frmValue.ShowDialog();
                frmValue.Activate();
			}
			catch (Exception ex)
			{

			}
        }
        #endregion




        #region Description-Events

        private void UpdateDescriptionTextBox(XmlNode parentNode)
		{
			XmlNode desc;

			// check if description was changed (could be that it was not entered...)
			ChangeDescription();

			if (parentNode != null)
			{
				desc = GetDescription(parentNode);
				if (desc != null)
				{
					oldDesc = new DescriptionElement(desc);
					txtDescription.Text = oldDesc.Description;
				}
				else
				{
					oldDesc = new DescriptionElement(parentNode, string.Empty);
					txtDescription.Text = string.Empty;
				}
			}
		}

        // when clicking on a value, the description is selected by the name of the value (like whean entering messages)
		private void UpdateDescriptionTextBox(string parentFieldName)
		{
			MessagePart parentName;

			// The selected tree node must be non-null, since its Text is read straight away. The
			// switch below picks the parent section in the same way as the MessagePart overload.
			// ADMIN and APPLICATION have no XML node, so for them nothing is loaded.
			TreeNode selectedNode = tvDictionary.SelectedNode;
			string parentNodeName = selectedNode.Text;
			parentName = GetMessagePartFromSelectedTreeNode(selectedNode);

			XmlNode parentNode;
			switch (parentName)
			{
				case MessagePart.HEADER:
					parentNode = GetHeader();
					break;
				case MessagePart.TRAILER:
					parentNode = GetTrailer();
					break;
				case MessagePart.MESSAGE:
					parentNode = GetMessage(parentNodeName);
					break;
				case MessagePart.COMPONENT:
					parentNode = GetComponent(parentNodeName);
					break;
				case MessagePart.GROUP:
					parentNode = GetGroup(parentNodeName);
					break;
				case MessagePart.ADMIN:
					parentNode = null;
					break;
				case MessagePart.APPLICATION:
					parentNode = null;
					break;
				case MessagePart.COMPONENTS:
					parentNode = GetComponents();
					break;
				case MessagePart.FIELDS:
					parentNode = GetFieldsNode();
					break;
				case MessagePart.VERSION:
					parentNode = GetVersion();
					break;
				default:
					parentNode = null;
					break;
			}

			if (parentNode != null)
			{
				// GetFields(parentNode) returns every child node, so the name search runs over all
				// direct children. When no child matches, null is passed on: the pending edit is
				// still committed, but nothing new is loaded.
				XmlNode parentFieldNode = GetField(GetFields(parentNode), parentFieldName);
				UpdateDescriptionTextBox(parentFieldNode);
			}
		}

		// when clicking in the treeview, the description is selected by node name
		private void UpdateDescriptionTextBox(MessagePart part, string parentNodeName)
		{
			XmlNode parentNode;

			// For MESSAGE and COMPONENT, parentNodeName is the lookup key. For GROUP, GetGroup
			// also walks the selected tree path.
			switch (part)
			{
				case MessagePart.HEADER:
					parentNode = GetHeader();
					break;
				case MessagePart.TRAILER:
					parentNode = GetTrailer();
					break;
				case MessagePart.MESSAGE:
					parentNode = GetMessage(parentNodeName);
					break;
				case MessagePart.COMPONENT:
					parentNode = GetComponent(parentNodeName);
					break;
				case MessagePart.GROUP:
					parentNode = GetGroup(parentNodeName);
					break;
				case MessagePart.ADMIN:
					parentNode = null;
					break;
				case MessagePart.APPLICATION:
					parentNode = null;
					break;
				case MessagePart.COMPONENTS:
					parentNode = GetComponents();
					break;
				case MessagePart.FIELDS:
					parentNode = GetFieldsNode();
					break;
				case MessagePart.VERSION:
					parentNode = GetVersion();
					break;
				default:
					parentNode = null;
					break;
			}

			// This call is made even when parentNode is null, so any pending description edit is
			// still committed.
			UpdateDescriptionTextBox(parentNode);
		}

		/// <summary>
		/// Commits a pending edit in one of three ways. Example: the parent had no description and
		/// "abc" was typed, so the text is inserted. An existing description cleared to "" is
		/// removed. Any other edit replaces the old node. oldDesc is dereferenced here, which is
		/// valid because newDesc is only created from oldDesc.Parent. The state is always reset
		/// afterwards, so an edit is applied once only.
		/// </summary>
		private void ChangeDescription()
		{
			if (descChanged && newDesc != null)
			{
				if (oldDesc.Node == null)
				{
					if (!newDesc.Description.Equals(string.Empty))
					{
						// Insertion happens only for non-empty text, so entering and leaving the
						// box without typing adds no empty description element.
						newDesc.InsertBeforeSiblingNode(null);
					}
				}
				else if (newDesc.Description.Equals(string.Empty))
				{
					oldDesc.RemoveNode();
				}
				else
				{
					oldDesc.ReplaceNode(newDesc.Node);
				}
			}

			newDesc = null;
			oldDesc = null;
			descChanged = false;
		}

		private void txtDescription_Enter(System.Object sender, System.EventArgs e)
		{
			try
			{
				// If no node has been loaded, oldDesc is null and this throws. newDesc then stays
				// null, so TextChanged and Leave do nothing.
				newDesc = new DescriptionElement(oldDesc.Parent, txtDescription.Text);
			}
			catch (Exception ex)
			{
            }
		}

		private void txtDescription_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				// UpdateDescriptionTextBox sets the text while newDesc is null, because
				// ChangeDescription has just cleared it. That way, loading a description is not
				// counted as an edit.
				if (newDesc != null)
				{
					descChanged = true;
					newDesc.Description = txtDescription.Text;
				}
			}
			catch (Exception ex)
			{
            }
		}

		private void txtDescription_Leave(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (newDesc != null)
				{
					// The parent is captured first because ChangeDescription sets oldDesc to null.
					// Reloading afterwards points oldDesc at the node that was just committed.
					XmlNode parent = oldDesc.Parent;
					ChangeDescription();
					UpdateDescriptionTextBox(parent);
				}
			}
			catch (Exception ex)
			{
            }
		}
		#endregion

		/// <summary>
		/// Even indices get light gray and odd ones white, so row 0 is gray and row 1 is white.
		/// Each subitem is given the row colour so the stripe spans every column.
		/// </summary>
		private void AlternateListViewRowColour(ListView lv)
		{
			foreach (ListViewItem lvi in lv.Items)
			{
				if (lvi.Index % 2 == 0)
				{
					lvi.BackColor = Color.LightGray;
				}
				else
				{
					lvi.BackColor = Color.White;
				}

				foreach (ListViewItem.ListViewSubItem subItem in lvi.SubItems)
				{
					subItem.BackColor = lvi.BackColor;
				}
			}
		}

		#region Query-Helper

		/// <summary>
		/// Finds the value child of the named field whose enum attribute equals valueName,
		/// returning null if there is none. The field must exist, because its node is dereferenced
		/// without a check.
		/// </summary>
		private XmlNode GetValue(string fieldName, string valueName)
		{
			XmlNode field = GetField(fieldName);

			foreach (XmlNode node in field.SelectNodes("value"))
			{
				XmlNode value = node.Attributes.GetNamedItem("enum");
				if (value != null && valueName.Equals(value.Value))
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// The foreach that returns on its first pass yields the first match or null. The section
		/// getters below use the same pattern.
		/// </summary>
		private XmlNode GetDescription(XmlNode XmlNode)
		{
			foreach (XmlNode node in XmlNode.SelectNodes("description"))
			{
				return node;
			}
			return null;
		}

		public XmlNode GetVersion()
		{
			foreach (XmlNode node in xmlDoc.GetElementsByTagName("fix"))
			{
				return node;
			}
			return null;
		}

		public XmlNode GetFieldsNode()
		{
			foreach (XmlNode node in xmlDoc.GetElementsByTagName("fields"))
			{
				return node;
			}
			return null;
		}

		/// <summary>
		/// Returns the field children of the first fields element. It returns null, and writes the
		/// error to the status bar, if the lookup fails; with no fields element it returns null
		/// silently.
		/// </summary>
		private XmlNodeList GetFields()
		{
			try
			{
				foreach (XmlNode n in xmlDoc.GetElementsByTagName("fields"))
				{
					XmlNodeList nodeList = n.SelectNodes("field");
					return nodeList;
				}
			}
			catch (Exception ex)
			{
				stbDictionaryStatus.Text = "failed to get fields:" + ex.Message;
			}

			return null;
		}

		/// <summary>
		/// Returns all child nodes, not only field elements. GetFieldsOnly is the filtered variant.
		/// </summary>
		private XmlNodeList GetFields(XmlNode node)
		{
			XmlNodeList elemList = node.ChildNodes;
			return elemList;
		}

		private XmlNodeList GetFieldsOnly(XmlNode node)
		{
			XmlNodeList nodeList = node.SelectNodes("field");
			return nodeList;
		}

		/// <summary>
		/// Searches only the first fields section, matching by FieldElement.Name.
		/// </summary>
		private XmlNode GetField(string fieldName)
		{
			foreach (XmlNode n in xmlDoc.GetElementsByTagName("fields"))
			{
				XmlNodeList nodeList = n.SelectNodes("field");
				return GetField(nodeList, fieldName);
			}

			return null;
		}

		private XmlNode GetField(int tagNum)
		{
			foreach (XmlNode n in xmlDoc.GetElementsByTagName("fields"))
			{
				XmlNodeList nodeList = n.SelectNodes("field");
				return GetField(nodeList, tagNum);
			}

			return null;
		}

		/// <summary>
		/// The comparison is ordinal and case-sensitive, and the first match wins.
		/// </summary>
		private XmlNode GetField(XmlNodeList nodeList, string fieldName)
		{
			foreach (XmlNode node in nodeList)
			{
				FieldElement field = new FieldElement(node);
				if (fieldName.Equals(field.Name))
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// The number is compared as a string. For example, tagNum 35 becomes "35", which would not
		/// match a stored "035". Non-field nodes are skipped because callers may pass mixed child
		/// lists.
		/// </summary>
		private XmlNode GetField(XmlNodeList nodeList, int tagNum)
		{
			string num = tagNum.ToString();
			foreach (XmlNode node in nodeList)
			{
				if (node.Name.Equals("field"))
				{
					FieldElement field = new FieldElement(node);
					if (num.Equals(field.Number))
					{
						return node;
					}
				}
			}
			return null;
		}


		public XmlNode GetHeader()
		{
			foreach (XmlNode node in xmlDoc.GetElementsByTagName("header"))
			{
				return node;
			}
			return null;
		}

		public XmlNode GetTrailer()
		{
			foreach (XmlNode node in xmlDoc.GetElementsByTagName("trailer"))
			{
				return node;
			}
			return null;
		}

		private XmlNode GetMessages()
		{
			foreach (XmlNode node in xmlDoc.GetElementsByTagName("messages"))
			{
				return node;
			}
			return null;
		}

		/// <summary>
		/// The messages section must exist, because its node is used without a null check.
		/// </summary>
		public XmlNode GetMessage(string msgName)
		{
			XmlNode node = GetMessages();
			XmlNodeList msgList = node.SelectNodes("message");
			foreach (XmlNode message in msgList)
			{
				XmlNode name = message.Attributes.GetNamedItem("name");
				if (name != null && msgName.Equals(name.Value))
				{
					return message;
				}
			}
			return null;
		}

		/// <summary>
		/// A missing msgtype is reported as an empty string rather than null.
		/// </summary>
		private string GetMessageType(string msgName)
		{
			MessageElement elem = new MessageElement(GetMessage(msgName));
			string msgType = elem.MsgType;
			if (msgType == null)
			{
				return "";
			}
			else
			{
				return msgType;
			}
		}

		/// <summary>
		/// Rejects a null or empty name, or one already used by a message. Every message element
		/// named oldName anywhere in the document is renamed. It returns true even if nothing
		/// matched. Example: renaming A to B while B already exists returns false and changes
		/// nothing.
		/// </summary>
		private bool SetMessageName(string oldName, string newName)
		{
			// prevent double names
			if (newName == null)
			{
				return false;
			}
			if (newName.Equals(""))
			{
				return false;
			}
			if (GetMessage(newName) == null)
			{
				foreach (XmlNode node in xmlDoc.GetElementsByTagName("message"))
				{
					MessageElement msg = new MessageElement(node);

					if (oldName.Equals(msg.Name))
					{
						msg.Name = newName;
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}


		public XmlNode GetComponents()
		{
			foreach (XmlNode node in xmlDoc.GetElementsByTagName("components"))
			{
				return node;
			}
			return null;
		}

		private XmlNodeList GetComponents(XmlNode node)
		{
			XmlNodeList compList = node.SelectNodes("component");
			return compList;
		}

		private XmlNode GetComponent(string compName)
		{
			XmlNode node = GetComponents();
			if (node != null)
			{
				XmlNodeList compList = node.SelectNodes("component");
				return GetComponent(compList, compName);
			}
			return null;
		}

		/// <summary>
		/// Each candidate is wrapped with the components section as its parent. The element's Node
		/// is returned rather than the raw list entry.
		/// </summary>
		private XmlNode GetComponent(XmlNodeList compList, string compName)
		{
			if (compList != null)
			{
				foreach (XmlNode node in compList)
				{
					if (node.Name.Equals("component"))
					{
                        ComponentElement comp = new ComponentElement(GetComponents(), node);
						if (compName.Equals(comp.Name))
						{
							return comp.Node;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Same checks as SetMessageName. Because GetElementsByTagName covers the whole document,
		/// component elements named oldName outside the components section are renamed as well.
		/// </summary>
		private bool SetComponentName(string oldName, string newName)
		{
			// prevent double names
			if (newName == null)
			{
				return false;
			}
			if (newName.Equals(""))
			{
				return false;
			}
			if (GetComponent(newName) == null)
			{
				foreach (XmlNode node in xmlDoc.GetElementsByTagName("component"))
				{
					ComponentElement comp = new ComponentElement(GetComponents(), node);

					if (oldName.Equals(comp.Name))
					{
						comp.Name = newName;
					}
				}
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Matches are collected first and removed afterwards, because GetElementsByTagName returns
		/// a live list that would shift during removal. Group elements carrying the same name are
		/// removed as well.
		/// </summary>
		private bool RemoveFieldName(string name)
		{
			if (name == null)
			{
				return false;
			}
			if (name.Equals(string.Empty))
			{
				return false;
			}

			System.Collections.ArrayList refList = new System.Collections.ArrayList();

			foreach (XmlNode node in xmlDoc.GetElementsByTagName("field"))
			{
				FieldElement elem = new FieldElement(node);
				if (name.Equals(elem.Name))
				{
					refList.Add(elem);
				}
			}

			foreach (object obj in refList)
			{
				FieldElement elem = (FieldElement)obj;
				elem.RemoveNode();
			}

			refList.Clear();

			foreach (XmlNode node in xmlDoc.GetElementsByTagName("group"))
			{
				GroupElement elem = new GroupElement(node);
				if (name.Equals(elem.Name))
				{
					refList.Add(elem);
				}
			}

			foreach (object obj in refList)
			{
				GroupElement elem = (GroupElement)obj;
				elem.RemoveNode();
			}
			return true;
		}

		/// <summary>
		/// Uses the same collect-then-remove pass over every component element in the document.
		/// </summary>
		private bool RemoveComponentName(string name)
		{
			if (name == null)
			{
				return false;
			}
			if (name.Equals(string.Empty))
			{
				return false;
			}

			bool bFlag = false;
			System.Collections.ArrayList refList = new System.Collections.ArrayList();

			foreach (XmlNode node in xmlDoc.GetElementsByTagName("component"))
			{
				ComponentElement elem = new ComponentElement(GetComponents(), node);
				if (name.Equals(elem.Name))
				{
					refList.Add(elem);
				}
			}

			foreach (object obj in refList)
			{
				ComponentElement elem = (ComponentElement)obj;
				elem.RemoveNode();
			}
			return bFlag;
		}

		/// <summary>
		/// Renames every field and group element named oldName. Only a null or empty new name is
		/// refused.
		/// </summary>
		private bool SetFieldName(string oldName, string newName)
		{
			// prevent double names
			if (newName == null)
			{
				return false;
			}
			if (newName.Equals(string.Empty))
			{
				return false;
			}

			foreach (XmlNode node in xmlDoc.GetElementsByTagName("field"))
			{
				FieldElement elem = new FieldElement(node);
				if (oldName.Equals(elem.Name))
				{
					elem.Name = newName;
				}
			}

			foreach (XmlNode node in xmlDoc.GetElementsByTagName("group"))
			{
				GroupElement elem = new GroupElement(node);
				if (oldName.Equals(elem.Name))
				{
					elem.Name = newName;
				}
			}
			return true;
		}

		/// <summary>
		/// Only group nodes are considered, and the first one whose name matches is returned.
		/// </summary>
		private XmlNode GetGroup(XmlNodeList nodeList, string grpName)
		{
			if (nodeList != null)
			{
				foreach (XmlNode node in nodeList)
				{
					if (node.Name.Equals("group"))
					{
						GroupElement group = new GroupElement(node);
						if (grpName.Equals(group.Name))
						{
							return group.Node;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The first entry of the selected tree path, converted to MessagePart, picks the section,
		/// and the remaining entries form the path into it. With an empty path the enum keeps its
		/// default value, and any root other than the four listed returns null.
		/// </summary>
		private XmlNode GetGroup(string grpName)
		{
			System.Collections.ArrayList treePathElements = GetTreePathArray(tvDictionary.SelectedNode);
			MessagePart rootElem = default(MessagePart);
			if (treePathElements.Count > 0)
			{
				rootElem = (MessagePart)Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(treePathElements[0]);
				treePathElements.RemoveAt(0);
			}

			switch (rootElem)
			{
				case MessagePart.HEADER:
					return GetGroupFromHeader(treePathElements, grpName);
				case MessagePart.TRAILER:
					return GetGroupFromTrailer(treePathElements, grpName);
				case MessagePart.MESSAGE:
					return GetGroupFromMessage(treePathElements, grpName);
				case MessagePart.COMPONENT:
					return GetGroupFromComponent(treePathElements, grpName);
				default:
					return null;
			}
		}

		/// <summary>
		/// Scans the header's direct children for a field, group or component named elemArr[0]. If
		/// the path is empty, currElem stays "". A match on a group descends into that group, a
		/// match on a component defers to GetGroupFromComponent with the same path, and a match on
		/// a field returns null. Each candidate must carry a name attribute.
		/// </summary>
		private XmlNode GetGroupFromHeader(System.Collections.ArrayList elemArr, string grpName)
		{
			string currElem = "";

            foreach (XmlNode n in xmlDoc.GetElementsByTagName("header"))
			{
				XmlNodeList nodeList = n.ChildNodes;
				foreach (XmlNode node in nodeList)
				{
					string nodeName = node.Name;
					if (string.Compare(nodeName, "field", false) == 0 || string.Compare(nodeName, "group", false) == 0 || string.Compare(nodeName, "component", false) == 0)
					{
						string name = node.Attributes["name"].Value;
						if (elemArr.Count > 0)
						{
							currElem = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(elemArr[0]);
						}
						if (!name.Equals(currElem))
						{
							continue;
                        }

						nodeName = node.Name;
						if (string.Compare(nodeName, "group", false) == 0)
						{
							return GetGroupFromGroup(elemArr, grpName, node);
						}
						else if (string.Compare(nodeName, "component", false) == 0)
						{
							return GetGroupFromComponent(elemArr, grpName);
						}
						else
						{
							return null;
						}
					}
				}
            }
			return null;
		}
	}
	#endregion
}
