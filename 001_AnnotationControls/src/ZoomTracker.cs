/*
 * An attached Zoom value that defaults to 1.0. Because it inherits, a value set on an ancestor
 * flows down to every descendant unless a descendant sets its own.
 */
using System.Windows;

namespace AnnotationControls
{
    public class ZoomTracker : DependencyObject
    {
        public static readonly DependencyProperty ZoomProperty = DependencyProperty.RegisterAttached("Zoom",
            typeof(double),
            typeof(ZoomTracker),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.Inherits));

        public static double GetZoom(DependencyObject obj)
        {
            return (double)obj.GetValue(ZoomProperty);
        }

        public static void SetZoom(DependencyObject obj, double value)
        {
            obj.SetValue(ZoomProperty, value);
        }
    }
}
