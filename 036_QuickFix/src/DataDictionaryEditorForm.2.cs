/*
 * Holds the form's menu items, context menus, text boxes, tree view and layout controls behind
 * properties whose setters keep event subscriptions in step with whichever control instance is
 * currently stored. A setter that wires events first detaches this form's handlers from the
 * control it is replacing, then stores the new reference in the backing field, and then attaches
 * the same handlers to the new control if it is not null. Setters for plain layout items and some
 * menu items only store the reference and wire no events. Every setter is marked Synchronized, so
 * assignments lock on the form instance, while the getters read the field without locking.
 */
using System.Runtime.CompilerServices;

using System.Windows.Forms;


namespace QuickFix {
    public partial class DataDictionaryEditorForm : global::System.Windows.Forms.Form {

        /// <summary>
        /// Routes Click of the stored item to cmDictCreateComponent_Click. Assigning null clears
        /// the subscription, and the property then returns null.
        /// </summary>
        internal virtual MenuItem cmDictCreateComponent {

            get { return _cmDictCreateComponent; }

            // Synchronized on an instance accessor locks on this form for the whole setter. Two
            // threads assigning at once therefore cannot interleave the detach, store and attach
            // steps. The getter has no such attribute and is not locked.
            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                // Detaching from the outgoing item comes before the field is overwritten, since
                // afterwards there is no reference left to unsubscribe with. Without this step a
                // replaced item would keep calling into this form. Assigning the same item twice
                // still leaves exactly one subscription, because the -= runs before the +=.
                if (_cmDictCreateComponent != null) {

                    _cmDictCreateComponent.Click -= cmDictCreateComponent_Click;

                }

                _cmDictCreateComponent = value;

                // The null check lets a caller assign null to drop the item without subscribing to
                // anything.
                if (_cmDictCreateComponent != null) {

                    _cmDictCreateComponent.Click += cmDictCreateComponent_Click;

                }

            }

        }


        /// <summary>
        /// Same detach, store and attach sequence as above, with Click going to
        /// cmDictCreateGroup_Click.
        /// </summary>
        internal virtual MenuItem cmDictCreateGroup {

            get { return _cmDictCreateGroup; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmDictCreateGroup != null) {

                    _cmDictCreateGroup.Click -= cmDictCreateGroup_Click;

                }

                _cmDictCreateGroup = value;

                if (_cmDictCreateGroup != null) {

                    _cmDictCreateGroup.Click += cmDictCreateGroup_Click;

                }

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmDictCreateField_Click.
        /// </summary>
        internal virtual MenuItem cmDictCreateField {

            get { return _cmDictCreateField; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmDictCreateField != null) {

                    _cmDictCreateField.Click -= cmDictCreateField_Click;

                }

                _cmDictCreateField = value;

                if (_cmDictCreateField != null) {

                    _cmDictCreateField.Click += cmDictCreateField_Click;

                }

            }

        }


        /// <summary>
        /// The setter only stores the item, so no Click handler is attached to it through this
        /// property.
        /// </summary>
        internal virtual MenuItem cmDictChange {

            get { return _cmDictChange; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _cmDictChange = value;

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmDictDelete_Click.
        /// </summary>
        internal virtual MenuItem cmDictDelete {

            get { return _cmDictDelete; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmDictDelete != null) {

                    _cmDictDelete.Click -= cmDictDelete_Click;

                }

                _cmDictDelete = value;

                if (_cmDictDelete != null) {

                    _cmDictDelete.Click += cmDictDelete_Click;

                }

            }

        }


        /// <summary>
        /// Wires the context menu's Popup event, which the menu raises each time it is about to be
        /// shown, to DictMenuTree_Popup. Replacing the menu moves that subscription to the new
        /// instance.
        /// </summary>
        internal virtual ContextMenu DictMenuTree {

            get { return _DictMenuTree; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_DictMenuTree != null) {

                    _DictMenuTree.Popup -= DictMenuTree_Popup;

                }

                _DictMenuTree = value;

                if (_DictMenuTree != null) {

                    _DictMenuTree.Popup += DictMenuTree_Popup;

                }

            }

        }


        /// <summary>
        /// Same Popup wiring as DictMenuTree, with the event going to FieldMenuTree_Popup.
        /// </summary>
        internal virtual ContextMenu FieldMenuTree {

            get { return _FieldMenuTree; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_FieldMenuTree != null) {

                    _FieldMenuTree.Popup -= FieldMenuTree_Popup;

                }

                _FieldMenuTree = value;

                if (_FieldMenuTree != null) {

                    _FieldMenuTree.Popup += FieldMenuTree_Popup;

                }

            }

        }


        /// <summary>
        /// Same Popup wiring, with the event going to ValueMenuTree_Popup.
        /// </summary>
        internal virtual ContextMenu ValueMenuTree {

            get { return _ValueMenuTree; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_ValueMenuTree != null) {

                    _ValueMenuTree.Popup -= ValueMenuTree_Popup;

                }

                _ValueMenuTree = value;

                if (_ValueMenuTree != null) {

                    _ValueMenuTree.Popup += ValueMenuTree_Popup;

                }

            }

        }


        /// <summary>
        /// The setter only stores the reference and attaches no events.
        /// </summary>
        internal virtual MenuItem MenuItem4 {

            get { return _MenuItem4; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _MenuItem4 = value;

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmFieldChangeField_Click.
        /// </summary>
        internal virtual MenuItem cmFieldChangeField {

            get { return _cmFieldChangeField; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmFieldChangeField != null) {

                    _cmFieldChangeField.Click -= cmFieldChangeField_Click;

                }

                _cmFieldChangeField = value;

                if (_cmFieldChangeField != null) {

                    _cmFieldChangeField.Click += cmFieldChangeField_Click;

                }

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmFieldCreateValue_Click.
        /// </summary>
        internal virtual MenuItem cmFieldCreateValue {

            get { return _cmFieldCreateValue; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmFieldCreateValue != null) {

                    _cmFieldCreateValue.Click -= cmFieldCreateValue_Click;

                }

                _cmFieldCreateValue = value;

                if (_cmFieldCreateValue != null) {

                    _cmFieldCreateValue.Click += cmFieldCreateValue_Click;

                }

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmFieldMarkAsRequired_Click.
        /// </summary>
        internal virtual MenuItem cmFieldMarkAsRequired {

            get { return _cmFieldMarkAsRequired; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmFieldMarkAsRequired != null) {

                    _cmFieldMarkAsRequired.Click -= cmFieldMarkAsRequired_Click;

                }

                _cmFieldMarkAsRequired = value;

                if (_cmFieldMarkAsRequired != null) {

                    _cmFieldMarkAsRequired.Click += cmFieldMarkAsRequired_Click;

                }

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmValueChangeValue_Click.
        /// </summary>
        internal virtual MenuItem cmValueChangeValue {

            get { return _cmValueChangeValue; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmValueChangeValue != null) {

                    _cmValueChangeValue.Click -= cmValueChangeValue_Click;

                }

                _cmValueChangeValue = value;

                if (_cmValueChangeValue != null) {

                    _cmValueChangeValue.Click += cmValueChangeValue_Click;

                }

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmValueDeleteValue_Click.
        /// </summary>
        internal virtual MenuItem cmValueDeleteValue {

            get { return _cmValueDeleteValue; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmValueDeleteValue != null) {

                    _cmValueDeleteValue.Click -= cmValueDeleteValue_Click;

                }

                _cmValueDeleteValue = value;

                if (_cmValueDeleteValue != null) {

                    _cmValueDeleteValue.Click += cmValueDeleteValue_Click;

                }

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmFieldDeleteField_Click.
        /// </summary>
        internal virtual MenuItem cmFieldDeleteField {

            get { return _cmFieldDeleteField; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmFieldDeleteField != null) {

                    _cmFieldDeleteField.Click -= cmFieldDeleteField_Click;

                }

                _cmFieldDeleteField = value;

                if (_cmFieldDeleteField != null) {

                    _cmFieldDeleteField.Click += cmFieldDeleteField_Click;

                }

            }

        }


        /// <summary>
        /// The setter only stores the reference and attaches no events.
        /// </summary>
        internal virtual MenuItem MenuItem1 {

            get { return _MenuItem1; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _MenuItem1 = value;

            }

        }


        /// <summary>
        /// The setter only stores the reference and attaches no events.
        /// </summary>
        internal virtual MenuItem miEdit {

            get { return _miEdit; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _miEdit = value;

            }

        }


        /// <summary>
        /// The setter only stores the splitter and attaches no events.
        /// </summary>
        internal virtual Splitter Splitter3 {

            get { return _Splitter3; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _Splitter3 = value;

            }

        }


        /// <summary>
        /// The setter only stores the text box, so no key or focus handlers run for it through this
        /// property.
        /// </summary>
        internal virtual TextBox txtType {

            get { return _txtType; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _txtType = value;

            }

        }


        /// <summary>
        /// Two handlers travel together here: KeyPress for each typed character and Leave when
        /// focus moves away. Both are removed from the old box before the field changes, so neither
        /// can fire on a replaced control.
        /// </summary>
        internal virtual TextBox txtName {

            get { return _txtName; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_txtName != null) {

                    _txtName.KeyPress -= txtName_KeyPress;

                    _txtName.Leave -= txtName_Leave;

                }

                _txtName = value;

                if (_txtName != null) {

                    _txtName.KeyPress += txtName_KeyPress;

                    _txtName.Leave += txtName_Leave;

                }

            }

        }


        /// <summary>
        /// The setter only stores the panel and attaches no events.
        /// </summary>
        internal virtual Panel Panel1 {

            get { return _Panel1; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _Panel1 = value;

            }

        }


        /// <summary>
        /// Three handlers move as a group: Enter when the box gains focus, TextChanged on every
        /// edit, and Leave when focus departs. If only some were detached, a replaced box could
        /// still raise the others into this form.
        /// </summary>
        internal virtual TextBox txtDescription {

            get { return _txtDescription; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_txtDescription != null) {

                    _txtDescription.Leave -= txtDescription_Leave;

                    _txtDescription.TextChanged -= txtDescription_TextChanged;

                    _txtDescription.Enter -= txtDescription_Enter;

                }

                _txtDescription = value;

                if (_txtDescription != null) {

                    _txtDescription.Leave += txtDescription_Leave;

                    _txtDescription.TextChanged += txtDescription_TextChanged;

                    _txtDescription.Enter += txtDescription_Enter;

                }

            }

        }

        /// <summary>
        /// The setter only stores the column header and attaches no events.
        /// </summary>
        internal virtual ColumnHeader chImplemented {

            get { return _chImplemented; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _chImplemented = value;

            }

        }


        /// <summary>
        /// Same pattern, with Click going to cmFieldMarkAsImplemented_Click.
        /// </summary>
        internal virtual MenuItem cmFieldMarkAsImplemented {

            get { return _cmFieldMarkAsImplemented; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_cmFieldMarkAsImplemented != null) {

                    _cmFieldMarkAsImplemented.Click -= cmFieldMarkAsImplemented_Click;

                }

                _cmFieldMarkAsImplemented = value;

                if (_cmFieldMarkAsImplemented != null) {

                    _cmFieldMarkAsImplemented.Click += cmFieldMarkAsImplemented_Click;

                }

            }

        }


        /// <summary>
        /// Publicly visible, and carries the most subscriptions in this group. There are six:
        /// DoubleClick, MouseDown and Enter for input, AfterSelect for selection changes, and
        /// BeforeLabelEdit and AfterLabelEdit around an in-place label edit. All six are removed
        /// from the previous tree before the field changes and added to the new one afterwards,
        /// keeping one set of handlers on the current tree.
        /// </summary>
        public virtual TreeView tvDictionary {

            get { return _tvDictionary; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                if (_tvDictionary != null) {

                    _tvDictionary.DoubleClick -= tvDictionary_DoubleClick;

                    _tvDictionary.AfterLabelEdit -= tvDictionary_AfterLabelEdit;

                    _tvDictionary.BeforeLabelEdit -= tvDictionary_BeforeLabelEdit;

                    _tvDictionary.MouseDown -= tvDictionary_MouseDown;

                    _tvDictionary.Enter -= tvDictionary_Enter;

                    _tvDictionary.AfterSelect -= tvDictionary_AfterSelect;

                }

                _tvDictionary = value;

                if (_tvDictionary != null) {

                    _tvDictionary.DoubleClick += tvDictionary_DoubleClick;

                    _tvDictionary.AfterLabelEdit += tvDictionary_AfterLabelEdit;

                    _tvDictionary.BeforeLabelEdit += tvDictionary_BeforeLabelEdit;

                    _tvDictionary.MouseDown += tvDictionary_MouseDown;

                    _tvDictionary.Enter += tvDictionary_Enter;

                    _tvDictionary.AfterSelect += tvDictionary_AfterSelect;

                }

            }

        }


        /// <summary>
        /// Public, and the setter only stores the item, so no Click handler is attached to it
        /// through this property.
        /// </summary>
        public virtual MenuItem cmDictInsertMessageTemplate {

            get { return _cmDictInsertMessageTemplate; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _cmDictInsertMessageTemplate = value;

            }

        }


        /// <summary>
        /// Public, and the setter only stores the item, with no Click handler attached through this
        /// property.
        /// </summary>
        public virtual MenuItem cmDictInsertReqTags {

            get { return _cmDictInsertReqTags; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _cmDictInsertReqTags = value;

            }

        }


        /// <summary>
        /// Public, and the setter only stores the item, with no Click handler attached through this
        /// property.
        /// </summary>
        public virtual MenuItem cmDictInsertImpTags {

            get { return _cmDictInsertImpTags; }

            [MethodImpl(MethodImplOptions.Synchronized)]

            set {

                _cmDictInsertImpTags = value;

            }

        }

    }

}
