using System;
using System.Windows;
using System.Windows.Controls;

namespace ImageAnnotation
{
    [Serializable]
    public class DrawObjectEvent: System.Windows.DependencyObject
    {
        internal static System.Windows.RoutedEvent _operationCompleted
          = System.Windows.EventManager.RegisterRoutedEvent("OperationCompleted", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));

        internal static System.Windows.RoutedEvent _selectCalloutFontFamily
         = System.Windows.EventManager.RegisterRoutedEvent("SelectCalloutFontFamily", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));

        internal static System.Windows.RoutedEvent _selectCalloutFontSize
           = System.Windows.EventManager.RegisterRoutedEvent("SelectCalloutFontSize", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));

        internal static System.Windows.RoutedEvent _selectSecondaryColor
          = System.Windows.EventManager.RegisterRoutedEvent("SelectSecondaryColor", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));

        internal static System.Windows.RoutedEvent _applyCrop
          = System.Windows.EventManager.RegisterRoutedEvent("ApplyCrop", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));

        internal static System.Windows.RoutedEvent _objectCreated
          = System.Windows.EventManager.RegisterRoutedEvent("ObjectCreated", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));

        internal static System.Windows.RoutedEvent _annotationCountChanged
          = System.Windows.EventManager.RegisterRoutedEvent("AnnotationCountChanged", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));

        public static System.Windows.RoutedEvent OperationCompletedEvent
        {
            get { return _operationCompleted; }
        }

        public static System.Windows.RoutedEvent SelectCalloutFontFamilyEvent
        {
            get { return _selectCalloutFontFamily; }
        }

        public static System.Windows.RoutedEvent SelectCalloutFontSizeEvent
        {
            get { return _selectCalloutFontSize; }
        }

        public static System.Windows.RoutedEvent SelectSecondaryColorEvent
        {
            get { return _selectSecondaryColor; }
        }

        public static System.Windows.RoutedEvent ApplyCropEvent
        {
            get { return _applyCrop; }
        }

        public static System.Windows.RoutedEvent ObjectCreatedEvent
        {
            get { return _objectCreated; }
        }

        public static System.Windows.RoutedEvent AnnotationCountChangedEvent
        {
            get { return _annotationCountChanged; }
        }
    }
}
