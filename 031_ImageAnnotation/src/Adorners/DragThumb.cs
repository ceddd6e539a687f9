/*
 * Builds a small square WPF thumb that moves an IDragPoint while it is dragged and calls back
 * after each move. When the drag ends with the point in a new place, it raises a completed
 * operation on the adorned element whose undo and redo put back the start or end coordinates.
 * While loaded, the thumb calls ScaleToZoom whenever the ZoomTracker.Zoom value on the adorned
 * element changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using AnnotationControls;
using Microsoft.FSharp.Core;

namespace ImageAnnotation.Adorners
{
    public static partial class DragThumb
    {
        public interface IDragPoint
        {
            double X { get; set; }
            double Y { get; set; }
        }

        /// <summary>
        /// Returns a function that writes the captured pos into point; because Point is a struct,
        /// pos stays fixed after creation, so later moves of point don't change what gets written.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> CreatePointMover(IDragPoint point, Point pos)
        {
            return FSharpFunc<Unit, Unit>.FromConverter(_ =>
            {
                point.X = pos.X;
                point.Y = pos.Y;
                return null;
            });
        }

        public static Thumb create(IDragPoint point, IDrawObject drawObj, UIElement adornedElement, FSharpFunc<Thumb, Unit> dragMoveCallback)
        {
            // Shared through the closure by the DragStarted and DragCompleted handlers; each new
            // drag overwrites it.
            var dragStartPoint = new Point();
            var thumb = new Thumb
            {
                Height = 10.0,
                Width = 10.0,
                Opacity = 0.4,
                Cursor = Cursors.SizeAll,
                Background = Brushes.MediumBlue,
                UseLayoutRounding = false
            };

            thumb.DragStarted += (sender, args) =>
            {
                // Groundwork for undo/redo
                drawObj.OperationStarted();
                dragStartPoint = new Point(point.X, point.Y);
            };

            thumb.DragDelta += (sender, args) =>
            {
                // Adds each delta to the point's current coordinates, then passes the thumb to the
                // callback.
                point.X = point.X + args.HorizontalChange;
                point.Y = point.Y + args.VerticalChange;
                dragMoveCallback.Invoke(thumb);
            };

            thumb.DragCompleted += (sender, args) =>
            {
                var startPt = dragStartPoint;
                var gPt = new Point(point.X, point.Y);
                // Groundwork for undo/redo
                if (!startPt.Equals(gPt))
                {
                    // Only a drag that changed position yields an operation; e.g. start (5,5) and
                    // end (8,5) give an undo that restores (5,5) and a redo that sets (8,5). Both
                    // wrappers return the state unchanged and act only on point.
                    var undo = CreatePointMover(point, startPt);
                    var redo = CreatePointMover(point, gPt);
                    var op = new DrawOperation(
                        FSharpFunc<AnnotationState, AnnotationState>.FromConverter(state =>
                        {
                            undo.Invoke(null);
                            return state;
                        }),
                        FSharpFunc<AnnotationState, AnnotationState>.FromConverter(state =>
                        {
                            redo.Invoke(null);
                            return state;
                        }));

                    DrawEvents.raiseOperationCompleted(adornedElement, op);
                }
                // Runs whether or not an operation was raised, pairing with OperationStarted.
                drawObj.OperationEnded();
            };

            // Kept as a single instance so the same handler can be removed later.
            var zoomChanged = new EventHandler((sender, e) => ScaleToZoom(adornedElement, thumb, null));
            var zoomDescriptor = DependencyPropertyDescriptor
                .FromProperty(ZoomTracker.ZoomProperty, typeof(ZoomTracker));
            thumb.Loaded += (sender, args) =>
            {
                // Removing before adding stops a thumb that loads again from subscribing twice.
                zoomDescriptor.RemoveValueChanged(adornedElement, zoomChanged);
                zoomDescriptor.AddValueChanged(adornedElement, zoomChanged);
                ScaleToZoom(adornedElement, thumb, null);
            };
            thumb.Unloaded += (sender, args) => zoomDescriptor.RemoveValueChanged(adornedElement, zoomChanged);

            // Applies the zoom once at creation, before the first Loaded.
            ScaleToZoom(adornedElement, thumb, null);

            return thumb;
        }
    }
}
