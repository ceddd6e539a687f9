/*
 * Signals that a draw object was created: first a count-changed event, then, if the object has a
 * tool, an object-created event carrying that tool.
 */
using System.Windows;
using System.Windows.Controls;

using AnnotationControls;
using Microsoft.FSharp.Core;

namespace ImageAnnotation
{
    public static partial class DrawEvents
    {
        public static void raiseObjectCreated(UIElement source, IDrawObject drawObj)
        {
            var e = new RoutedEventArgs();
            raiseEvent(source, DrawObjectEvent.AnnotationCountChangedEvent, e);

            var tool = drawObj.Tool;
            // A null Tool skips the object-created event, so only the count change is raised.
            if (tool != null)
            {
                var evt = new ObjectCreatedEventArgs(tool.Value);
                DrawEvents.raiseEvent(source, DrawObjectEvent.ObjectCreatedEvent, evt);
            }
        }
    }

}
