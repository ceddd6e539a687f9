/*
 * Runs the value-editing dialog of the data dictionary editor and defines the enums and list
 * sorter it uses. InitializeValueForm creates the ValueForm once, wires its OK, Cancel and Apply
 * buttons, and fills oldValue and newValue from the field and value selected in the list views.
 * SelectValueToChange points oldValue at the existing XML node, or sets it to null, and gives
 * newValue either a clone of that node or a fresh element, so edits happen on a copy.
 * CommitNewValue runs ValidateNewValue, copies the text boxes into newValue, inserts it or swaps
 * it in for the old node, then refreshes the value list and sets modified. CompareByTag sorts list
 * view items by a chosen column.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QuickFix;
using System.Xml;

namespace QuickFix
{
  /// <summary>
  /// Quickfix Data Dictonary Editor... allows you to create/edit/delete fix data dictionaries 
  /// </summary>
  public partial class DataDictionaryEditorForm : System.Windows.Forms.Form
  {
    #region Designer Code

    public enum EditAction : int
    {
      ADD,
      REMOVE,
      CREATE,
      CHANGE,
      DELETE,
      INSERT
    }

    public enum FIX40DataType : int
    {
      DT_INT,
      DT_CHAR,
      DT_DATA,
      DT_FLOAT,
      DT_DATE,
      DT_TIME
    }

    public enum FIX41DataType : int
    {
      DT_INT,
      DT_CHAR,
      DT_DATA,
      DT_FLOAT,
      DT_DATE,
      DT_TIME,
      DT_MONTHYEAR,
      DT_DAYOFMONTH
    }

    public enum FIX42DataType : int
    {
      DT_AMT,
      DT_BOOLEAN,
      DT_CHAR,
      DT_CURRENCY,
      DT_DATA,
      DT_EXCHANGE,
      DT_FLOAT,
      DT_INT,
      DT_LOCALMKTDATE,
      DT_MONTHYEAR,
      DT_DAYOFMONTH,
      DT_MULTIPLEVALUESTRING,
      DT_PRICE,
      DT_PRICEOFFSET,
      DT_QTY,
      DT_STRING,
      DT_UTCDATE,
      DT_UTCTIMEONLY,
      DT_UTCTIMESTAMP
    }

    public enum FIX43DataType : int
    {
      DT_AMT,
      DT_BOOLEAN,
      DT_CHAR,
      DT_COMPONENT,
      DT_CURRENCY,
      DT_DATA,
      DT_EXCHANGE,
      DT_FLOAT,
      DT_INT,
      DT_LENGTH,
      DT_LOCALMKTDATE,
      DT_MONTHYEAR,
      DT_DAYOFMONTH,
      DT_NUMINGROUP,
      DT_PERCENTAGE,
      DT_PRICE,
      DT_PRICEOFFSET,
      DT_QTY,
      DT_SEQNUM,
      DT_TAGNUM,
      DT_STRING,
      DT_MULTIPLEVALUESTRING,
      DT_UTCDATE,
      DT_UTCTIMEONLY,
      DT_UTCTIMESTAMP
    }

    public enum FIX44DataType : int
    {
      DT_AMT,
      DT_BOOLEAN,
      DT_CHAR,
      DT_COUNTRY,
      DT_COMPONENT,
      DT_CURRENCY,
      DT_DATA,
      DT_EXCHANGE,
      DT_FLOAT,
      DT_INT,
      DT_LENGTH,
      DT_LOCALMKTDATE,
      DT_MONTHYEAR,
      DT_DAYOFMONTH,
      DT_NUMINGROUP,
      DT_PERCENTAGE,
      DT_PRICE,
      DT_PRICEOFFSET,
      DT_QTY,
      DT_SEQNUM,
      DT_TAGNUM,
      DT_STRING,
      DT_MULTIPLEVALUESTRING,
      DT_UTCDATEONLY,
      DT_UTCTIMEONLY,
      DT_UTCTIMESTAMP
    }

    public enum MessagePart : int
    {
      /// <summary>
      /// VERSION starts at 1, so the following members count up from there: APPLICATION is 2 and
      /// FIELDS is 10.
      /// </summary>
      VERSION = 1,
      APPLICATION,
      ADMIN,
      COMPONENTS,
      MESSAGE,
      HEADER,
      TRAILER,
      COMPONENT,
      GROUP,
      FIELDS
    }

    #endregion
    #region Value Code

    private void InitializeValueForm()
    {
      // The form is built and its handlers attached only on the first call, so later calls reuse
      // it without adding the same handler twice.
      if (frmValue == null)
      {
        frmValue = new ValueForm();
        frmValue.btnOK.Click += new System.EventHandler(OnValueFormOK);
        frmValue.btnCancel.Click += new System.EventHandler(OnValueFormCancel);
        frmValue.btnApply.Click += new System.EventHandler(OnValueFormApply);
      }
      ListViewItem field = GetFirstSelectedListItem(this.lvFields);
      // With no field selected nothing is reset, and the form keeps the text and the
      // oldValue/newValue it had before.
      if (field != null)
      {
        ListViewItem value = GetFirstSelectedListItem(this.lvValues);
        if (value != null)
        {
          // This must run before newValue is read below, because it replaces newValue with a copy
          // of the selected value's node.
          SelectValueToChange(field.Text, value.Text);
          SelectFieldToChange(field.Text);
          frmValue.Text = "Change value for " + field.Text;
          frmValue.txtTagValue.Text = (newValue.Value);
          frmValue.txtValueDescription.Text = (newValue.Description);
        }
        else
        {
          // A null value makes SelectValueToChange build a new element with no existing node, so a
          // later commit inserts instead of replacing.
          SelectValueToChange(field.Text, null);
          SelectFieldToChange(field.Text);
          frmValue.Text = "Create value for " + field.Text;
          frmValue.txtTagValue.Text = (String.Empty);
          frmValue.txtValueDescription.Text = (String.Empty);
        }
      }
    }

    // select an existing Value or create one if non-existant
    private void SelectValueToChange(string fieldName, string value)
    {
      XmlNode field = GetField(fieldName);
      XmlNode node = null;
      if (value != null)
      {
        node = GetValue(fieldName, value);
      }
      // node stays null when value is null or when no node came back, and that leads to the create
      // branch.
      if (node != null)
      {
        oldValue = new ValueElement(node);
        // Editing a clone leaves the dictionary unchanged until CommitNewValue swaps the clone in
        // with ReplaceNode; Cancel only hides the form and the clone is dropped.
        XmlNode clone = node.Clone();
        newValue = new ValueElement(clone);
      }
      else
      {
        // A null oldValue tells ValidateNewValue and CommitNewValue that this is a new value
        // rather than a change.
        oldValue = null;
        newValue = new ValueElement(field, value, null); ;
      }
    }

    private void ResetValueValidationErrors()
    {
      // reset errors
      frmValue.ErrorProvider1.SetError(frmValue.txtTagValue, "");
      frmValue.ErrorProvider1.SetError(frmValue.txtValueDescription, "");
    }

    private bool ValidateNewValue()
    {
      bool result = true;
      XmlNode oldNode = null;

      // Errors are cleared first so that messages from an earlier attempt do not stay once the
      // input is fixed.
      ResetValueValidationErrors();
      // validation!

      // make sure we enter a value
      if (frmValue.txtTagValue.Text == "")
      {
        frmValue.ErrorProvider1.SetError(frmValue.txtTagValue, "Must Enter a value");
        result = false;
      }
      // make sure we enter a description
      if (frmValue.txtValueDescription.Text == "")
      {
        frmValue.ErrorProvider1.SetError(frmValue.txtValueDescription, "Must Enter a description");
        result = false;
      }
      // make sure value and description are unique
      // get the field we are working on, then loop through its value nodes and check
      // each value and description against the entered ones
      XmlNodeList tags = oldField.Node.SelectNodes("value");
      // The node being changed is skipped in the loop below, so keeping its own value or
      // description is not a duplicate; when creating, oldNode stays null and every existing value
      // is checked.
      if (oldValue != null)
      {
        oldNode = oldValue.Node;
      }
      // Checks continue after a failure, so both text boxes can show an error from one pass.
      foreach (XmlNode node in tags)
      {
        if (node != oldNode)
        {
          ValueElement tempValue = new ValueElement(node);
          // string.Equals is ordinal and case-sensitive, so "a" and "A" count as different values.
          if (tempValue.Value.Equals(frmValue.txtTagValue.Text))
          {
            frmValue.ErrorProvider1.SetError(frmValue.txtTagValue, "value already exists");
            result = false;
          }
          if (tempValue.Description.Equals(frmValue.txtValueDescription.Text))
          {
            frmValue.ErrorProvider1.SetError(frmValue.txtValueDescription, "description already exists");
            result = false;
          }
        }
      }

      return result;
    } // end ValidateNewValue

    private bool CommitNewValue()
    {
      if (ValidateNewValue())
      {
        try
        {
          // The text is copied into newValue only after validation has passed, so a rejected entry
          // never reaches the node.
          newValue.Value = frmValue.txtTagValue.Text;
          newValue.Description = frmValue.txtValueDescription.Text;

          // With no old node the clone-free element is inserted with no sibling given; otherwise
          // the old node is replaced by the edited clone.
          if (oldValue == null)
          {
            newValue.InsertAfterSiblingNode(null);
          }
          else
          {
            oldValue.ReplaceNode(newValue.Node);
          }
          // update list
          FieldElement field = new FieldElement(newValue.Node.ParentNode);
          UpdateValueListView(field.Name);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
          return false;
        }
        modified = true;
        return true;
      }
      return false;
    }

    private void OnValueFormOK(System.Object sender, System.EventArgs e)
    {
      // The form hides only when the commit succeeded, so the user can correct the fields flagged
      // by the error provider.
      if (CommitNewValue())
      {
        frmValue.Hide();
      }
    }
    private void OnValueFormCancel(System.Object sender, System.EventArgs e)
    {
      frmValue.Hide();
    }
    private void OnValueFormApply(System.Object sender, System.EventArgs e)
    {
      // Apply commits the same way as OK but keeps the form open for further edits.
      bool result = CommitNewValue();
    }
    #endregion
    #region Comparision Classes

    /// <summary>
    /// Sorts ListViewItems by the column in col: -1 leaves every pair equal, 0 compares item text,
    /// 1 compares sub-item 1 as an integer, 2 compares sub-item 2 as text, and 3 and 4 compare
    /// their sub-items as text in reverse order; any other column gives 0.
    /// </summary>
    public class CompareByTag : System.Collections.IComparer
    {
      // for sorting Fields
      private int col;
      public int SortColumn
      {
        get
        {
          return col;
        }
        set
        {
          try
          {
            col = value;
          }
          catch (Exception ex)
          {
            // Column must be integer, so default
            col = 0;
          }
        }
      }
      public CompareByTag()
      {
        // The default column 1 sorts by the numeric tag.
        col = 1;
      }
      public CompareByTag(int column)
      {
        col = column;
      }
      public int Compare(System.Object x, System.Object y)
      {
        ListViewItem item1 = (ListViewItem)x;
        ListViewItem item2 = (ListViewItem)y;
        int returnVal;

        String string1 = item1.Text;
        String string2 = item2.Text;
        returnVal = 0;
        try
        {
          switch (col)
          {
            case -1:
              // Natural sort ordering
              returnVal = 0;
              break;
            case 0:
              returnVal = String.Compare(string1, string2);
              break;
            case 1:
              int value1;
              // An empty tag counts as 999999, so items without a tag sort after tagged ones; for
              // example "35" against "" gives 35 < 999999 and returns -1.
              if (item1.SubItems[1].Text.Equals(""))
              {
                value1 = 999999;
              }
              else
              {
                // Int32.Parse throws on text that is not a number; the catch below turns that into
                // 0, so such a pair compares as equal.
                value1 = Int32.Parse(item1.SubItems[1].Text);
              }
              int value2;
              if (item2.SubItems[1].Text.Equals(""))
              {
                value2 = 999999;
              }
              else
              {
                value2 = Int32.Parse(item2.SubItems[1].Text);
              }
              if (value1 < value2)
              {
                returnVal = -1;
              }
              else if (value1 > value2)
              {
                returnVal = 1;
              }
              else
              {
                returnVal = 0;
              }
            break;
              
            case 2:
              string string1a = item1.SubItems[2].Text;
              string string2b = item2.SubItems[2].Text;
              returnVal = String.Compare(string1a , string2b );
              break;
            case 3:
              // In the Fields list, this is the category, in the messages list, it may not exist
              // if not, return 0;
              if (item1.SubItems.Count > 3)
              {
                string string1b = item1.SubItems[3].Text;
                string string2c = item2.SubItems[3].Text;
                // Passing the second item first reverses the order: "A" against "B" yields a
                // positive result, so column 3 sorts from Z to A.
                returnVal = String.Compare( string2c,string1b );
              }
              break;
            case 4:
              // In the Fields List, this is the data type, in the messages list, this does not exist.
              // if not, catch the error and return 0;
              if (item1.SubItems.Count > 3)
              {
                string string1c = item1.SubItems[4].Text;
                string string2d = item2.SubItems[4].Text;
                // As with column 3, the arguments are swapped, so column 4 sorts in descending
                // order.
                returnVal = String.Compare(string2d, string1c );
              }
              break;
          }
        }
        catch (Exception ex)
        {
          // A failure inside the switch, such as a bad number or a missing sub-item, makes the
          // pair compare equal instead of stopping the sort.
          returnVal = 0;
        }
        return returnVal;
      }
    } // end CompareByTag Class
    #endregion
  }
}
