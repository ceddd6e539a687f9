// What the XAML markup compiler generates from StrokedText.xaml (it does not run on this SDK): the base class,
// the x:Name fields and InitializeComponent building the tree the markup declares.
using System.Windows.Controls;
using System.Windows.Shapes;

namespace AnnotationControls
{
    public partial class StrokedText : UserControl
    {
        internal Viewbox _strokedText;
        internal Path _textBorder;
        internal Path _textFill;
        internal TextBox _textInput;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            var paths = new Grid();
            paths.Children.Add(_textBorder = new Path { Name = "_textBorder" });
            paths.Children.Add(_textFill = new Path { Name = "_textFill" });
            var root = new Grid();
            root.Children.Add(_strokedText = new Viewbox { Name = "_strokedText", Child = paths });
            root.Children.Add(_textInput = new TextBox { Name = "_textInput" });
            Content = root;
        }
    }
}
