// Stand-in for WPFCommonControls.ColorPicker, which 001's AnnotationWindow places: a plain control with the chosen
// colour (SelectedColor) and the event its change raises (SelectedColorChanged), which the window's choice runs on.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WPFCommonControls
{
    public class ColorPicker : Control
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color),
            typeof(ColorPicker), new PropertyMetadata(Colors.Red, (sender, args) => ((ColorPicker)sender).SelectedColorChanged?.Invoke(sender, args)));

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public event DependencyPropertyChangedEventHandler SelectedColorChanged;
    }
}
