// Stand-in for WPFCommonControls.ColorPicker, which 001's AnnotationWindow places (nothing reads it): a plain control.
using System.Windows.Controls;

namespace WPFCommonControls
{
    public class ColorPicker : Control
    {
    }
}
