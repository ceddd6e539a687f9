/*
 * Exposes seven routed-event identifiers as static read-only properties over internal static
 * fields. The static constructor only resets Bindings.RoutedEventRegistry.RegistrationCount to 0
 * and assigns none of these fields, so each property returns whatever its field holds at the
 * moment it is read, and null if it has not been set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ImageAnnotation
{
    [Serializable]
    public class DrawObjectEvent: System.Windows.DependencyObject
    {
        internal static int initStage;

        /// <summary>
        /// Runs once, before the first use of any static member or the first instance, so the
        /// counter reset comes before any of these properties can be read.
        /// </summary>
        static DrawObjectEvent()
        {
            Bindings.RoutedEventRegistry.RegistrationCount = 0;
        }

        internal static System.Windows.RoutedEvent _operationCompleted;

        internal static System.Windows.RoutedEvent _selectCalloutFontFamily;

        internal static System.Windows.RoutedEvent _selectCalloutFontSize;

        internal static System.Windows.RoutedEvent _selectSecondaryColor;

        internal static System.Windows.RoutedEvent _applyCrop;

        internal static System.Windows.RoutedEvent _objectCreated;

        internal static System.Windows.RoutedEvent _annotationCountChanged;

        /// <summary>
        /// Read on each call, so a handler attached before the field is set gets null rather than
        /// the event.
        /// </summary>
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
