// What the XAML markup compiler generates from AnnotationWindow.xaml (it does not run on this SDK): the base
// class, the x:Name fields and InitializeComponent building the tree the markup declares.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace AnnotationControls
{
    public partial class AnnotationWindow : Window
    {
        internal AnnotationWindow WindowRoot;
        internal ComboBox ToolComboBox;
        internal WPFCommonControls.ColorPicker ColorPicker;
        internal Slider ZoomSlider;
        internal Canvas AnnotationCanvas;
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            _contentLoaded = true;
            WindowRoot = this;
            Name = "WindowRoot";
            var tools = new StackPanel { Orientation = Orientation.Horizontal };
            DockPanel.SetDock(tools, Dock.Top);
            tools.Children.Add(ToolComboBox = new ComboBox { Name = "ToolComboBox" });
            ToolComboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("ToolModes") { Source = this });
            ToolComboBox.SelectionChanged += ToolComboBox_SelectionChanged;
            tools.Children.Add(ColorPicker = new WPFCommonControls.ColorPicker { Name = "ColorPicker" });
            ColorPicker.SelectedColorChanged += ColorPicker_SelectedColorChanged;
            tools.Children.Add(ZoomSlider = new Slider { Name = "ZoomSlider", Width = 100, Minimum = 0.25, Maximum = 4, Value = 1 });
            var dock = new DockPanel();
            dock.Children.Add(tools);
            dock.Children.Add(AnnotationCanvas = new Canvas { Name = "AnnotationCanvas" });
            AnnotationCanvas.SetBinding(ZoomTracker.ZoomProperty, new Binding("Value") { Source = ZoomSlider });
            var scale = new ScaleTransform();
            BindingOperations.SetBinding(scale, ScaleTransform.ScaleXProperty, new Binding("Value") { Source = ZoomSlider });
            BindingOperations.SetBinding(scale, ScaleTransform.ScaleYProperty, new Binding("Value") { Source = ZoomSlider });
            AnnotationCanvas.LayoutTransform = scale;
            Content = dock;
        }
    }
}
