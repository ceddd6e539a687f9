// What the XAML markup compiler generates from TextControls.xaml (it does not run on this SDK): the base class,
// the x:Name fields and InitializeComponent building the tree the markup declares.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace AnnotationControls
{
    public partial class TextControls : UserControl
    {
        internal TextControls TextElementRoot;
        internal Popup EditingFloaty;
        internal ComboBox CPCB;
        internal TextBox EditBox;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            TextElementRoot = this;
            Name = "TextElementRoot";
            var floatyPanel = new StackPanel();
            floatyPanel.Children.Add(CPCB = new ComboBox { Name = "CPCB", ItemsSource = FontFamilies });
            CPCB.SetBinding(Selector.SelectedItemProperty, new Binding("TextFontFamily") { Source = this });
            var root = new Grid();
            root.Children.Add(EditingFloaty = new Popup { Name = "EditingFloaty", Child = floatyPanel });
            EditingFloaty.SetBinding(Popup.IsOpenProperty, new Binding("IsEditMode") { Source = this });
            root.Children.Add(EditBox = new TextBox { Name = "EditBox" });
            Content = root;
        }
    }
}
