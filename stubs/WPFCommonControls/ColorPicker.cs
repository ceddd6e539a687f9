// Stand-in for WPFCommonControls.ColorPicker, which 001's AnnotationWindow places: a box of a few named colours whose
// choice sets the chosen colour (SelectedColor) and raises its change event (SelectedColorChanged), which the window's choice runs on.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WPFCommonControls
{
    public class ColorPicker : ComboBox
    {
        public ColorPicker()
        {
            ItemsSource = new[] { "Red", "Black", "White", "Yellow", "Green", "Blue" };
            SelectedIndex = 0;     // the chosen colour's start, red
            SelectionChanged += (sender, args) => SelectedColor = (Color)ColorConverter.ConvertFromString((string)SelectedItem);
        }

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
