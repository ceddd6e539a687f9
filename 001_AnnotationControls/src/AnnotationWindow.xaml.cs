/*
 * A partial class for an annotation window that holds its commands and a tool-mode list as
 * dependency properties a host can bind. Changes to the tool combo box and the colour picker are
 * forwarded as parameters to the bound commands. The drawing surface is exposed through the Canvas
 * property. If a command property was never set, the matching UI change is silently ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AnnotationControls
{
    /// <summary>
    /// Interaction logic for AnnotationWindow.xaml
    /// </summary>
    public partial class AnnotationWindow
    {
        public AnnotationWindow()
        {
            // This must run before any handler fires, because it creates the named elements
            // ToolComboBox, ColorPicker and AnnotationCanvas that the rest of the class reads.
            InitializeComponent();
        }

        /// <summary>
        /// Passes the selected item itself as the command parameter. CanExecute is not checked, so
        /// the bound command must handle being run at any time, and with a null parameter when the
        /// selection is cleared.
        /// </summary>
        private void ToolComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SelectToolCommand?.Execute(ToolComboBox.SelectedItem);
        }

        /// <summary>
        /// Passes the picker's current SelectedColor, read at the moment of the change, as the
        /// command parameter.
        /// </summary>
        private void ColorPicker_SelectedColorChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SelectColorCommand?.Execute(ColorPicker.SelectedColor);
        }

        /// <summary>
        /// Read-only access to AnnotationCanvas, so outside code can reach the drawing surface
        /// without knowing the element's name.
        /// </summary>
        public System.Windows.Controls.Canvas Canvas
        {
            get
            {
                return this.AnnotationCanvas;
            }
        }

        #region commands
        /// <summary>
        /// This uses default metadata, so the value is null until a binding or setter supplies a
        /// command.
        /// </summary>
        public static readonly DependencyProperty SelectToolCommandProperty = DependencyProperty.Register("SelectToolCommand", typeof(ICommand), typeof(AnnotationWindow), new PropertyMetadata());

        public ICommand SelectToolCommand
        {
            get
            {
                return (ICommand)GetValue(SelectToolCommandProperty);
            }
            set
            {
                SetValue(SelectToolCommandProperty, value);
            }
        }

        public static readonly DependencyProperty SelectColorCommandProperty = DependencyProperty.Register("SelectColorCommand", typeof(ICommand), typeof(AnnotationWindow), new PropertyMetadata());

        public ICommand SelectColorCommand
        {
            get
            {
                return (ICommand)GetValue(SelectColorCommandProperty);
            }
            set
            {
                SetValue(SelectColorCommandProperty, value);
            }
        }

        public static readonly DependencyProperty CopyToClipboardCommandProperty = DependencyProperty.Register("CopyToClipboardCommand", typeof(ICommand), typeof(AnnotationWindow), new PropertyMetadata());

        public ICommand CopyToClipboardCommand
        {
            get
            {
                return (ICommand)GetValue(CopyToClipboardCommandProperty);
            }
            set
            {
                SetValue(CopyToClipboardCommandProperty, value);
            }
        }
        #endregion commands

        #region toolmode

        /// <summary>
        /// The type is the non-generic IEnumerable, so any collection of tool modes can be
        /// assigned. It defaults to null.
        /// </summary>
        public static readonly DependencyProperty ToolModesProperty = DependencyProperty.Register("ToolModes", 
            typeof(System.Collections.IEnumerable), 
            typeof(AnnotationWindow),
            new PropertyMetadata());

        public System.Collections.IEnumerable ToolModes
        {
            get
            {
                return (System.Collections.IEnumerable)this.GetValue(ToolModesProperty);
            }
            set
            {
                this.SetValue(ToolModesProperty, value);
            }
        }
        #endregion toolmode

        /// <summary>
        /// Like the other command properties, this starts as null and is only stored here for
        /// binding.
        /// </summary>
        public static readonly DependencyProperty OpenBitmapCommandProperty = DependencyProperty.Register("OpenBitmapCommand", 
            typeof(System.Windows.Input.ICommand), 
            typeof(AnnotationWindow), 
            new PropertyMetadata());

        public System.Windows.Input.ICommand OpenBitmapCommand
        {
            get { return (System.Windows.Input.ICommand)this.GetValue(OpenBitmapCommandProperty); }
            set { this.SetValue(OpenBitmapCommandProperty, value); }
        }
    }
}
