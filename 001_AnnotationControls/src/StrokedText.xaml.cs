/*
 * Exposes the control's named parts, an input TextBox, a Viewbox of rendered text, and the border
 * and fill Paths, as read-only properties so outside code can reach them.
 */
using System.Windows.Controls;

namespace AnnotationControls
{
    /// <summary>
    /// Interaction logic for StrokedText.xaml
    /// </summary>
    public partial class StrokedText
    {
        public StrokedText()
        {
            InitializeComponent();
        }

        public TextBox InputTextBox
        {
            get { return _textInput; }
        }

        public Viewbox RenderedText
        {
            get { return _strokedText; }
        }

        public System.Windows.Shapes.Path TextBorderPath
        {
            get { return _textBorder; }
        }

        public System.Windows.Shapes.Path TextFillPath
        {
            get { return _textFill; }
        }
    }
}
