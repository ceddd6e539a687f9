/*
 * Puts eight resize thumbs around a FrameworkElement placed on a Canvas: four corners and four
 * edge midpoints. Each thumb is built by createThumb from a drag-point object that refers back to
 * this adorner, and is added as a child at once. ArrangeOverride centres every thumb on its point
 * in the element's own coordinates and scales the thumb size by the zoom. setLeft and setTop move
 * the left or top edge while the opposite edge stays put and the size stays at least _minimumSize.
 */
using AnnotationControls;
using ImageAnnotation.Bindings;
using Microsoft.FSharp.Collections;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
namespace ImageAnnotation.Adorners
{
    [Serializable]
    public class ResizeAdorner:VisualAdorner
    {
        internal FrameworkElement element;
        internal IDrawObject drawObj;
        /// <summary>
        /// Smallest width or height setLeft and setTop allow, 10 with the two-argument constructor;
        /// the one-argument constructor leaves it 0 and every thumb null.
        /// </summary>
        internal double _minimumSize;
        internal Thumb _topLeft;
        internal Thumb _topRight;
        internal Thumb _bottomLeft;
        internal Thumb _bottomRight;
        internal Thumb _topMiddle;
        internal Thumb _bottomMiddle;
        internal Thumb _leftMiddle;
        internal Thumb _rightMiddle;

        public ResizeAdorner(FrameworkElement element) : base(element)
        {
            this.element = element;
        }

        public ResizeAdorner(FrameworkElement element, IDrawObject drawObj) : base(element)
        {
            this.element = element;
            this.drawObj = drawObj;
            _minimumSize = 10.0;
            // Corner cursors are diagonal to match the direction of drag; the middle handles use
            // vertical or horizontal cursors.
            _topLeft = createThumb(new HandleGeometry.TopLeftDragPoint { @this = this }, Cursors.SizeNWSE);
            _topRight = createThumb(new HandleGeometry.TopRightDragPoint { @this = this }, Cursors.SizeNESW);
            _bottomLeft = createThumb(new HandleGeometry.BottomLeftDragPoint { @this = this }, Cursors.SizeNESW);
            _bottomRight = createThumb(new HandleGeometry.BottomRightDragPoint { @this = this }, Cursors.SizeNWSE);
            _topMiddle = createThumb(new HandleGeometry.TopMiddleDragPoint { @this = this }, Cursors.SizeNS);
            _bottomMiddle = createThumb(new HandleGeometry.BottomMiddleDragPoint { @this = this }, Cursors.SizeNS);
            _leftMiddle = createThumb(new HandleGeometry.LeftMiddleDragPoint { @this = this }, Cursors.SizeWE);
            _rightMiddle = createThumb(new HandleGeometry.RightMiddleDragPoint { @this = this }, Cursors.SizeWE);
        }

        protected override Size ArrangeOverride(System.Windows.Size finalSize)
        {
            var zoom = ZoomTracker.GetZoom(element);
            // The measured size of the top-left thumb is divided by the zoom and used for all
            // eight, e.g. a 10×10 thumb at zoom 2.0 is arranged in a 5×5 rect.
            var thumbSize = new Size(_topLeft.ActualWidth / zoom, _topLeft.ActualHeight / zoom); 
            // Points run from (0,0) at the top left to (ActualWidth, ActualHeight) at the bottom
            // right, with halves for the edge midpoints.
            _topLeft.Arrange(HandleGeometry.GetCenteredRect(thumbSize, 0.0, 0.0));
            _topRight.Arrange(HandleGeometry.GetCenteredRect(thumbSize, element.ActualWidth, 0.0));
            _bottomLeft.Arrange(HandleGeometry.GetCenteredRect(thumbSize, 0.0, element.ActualHeight));
            _bottomRight.Arrange(HandleGeometry.GetCenteredRect(thumbSize, element.ActualWidth, element.ActualHeight));
            _topMiddle.Arrange(HandleGeometry.GetCenteredRect(thumbSize, element.ActualWidth / 2.0, 0.0));
            _bottomMiddle.Arrange(HandleGeometry.GetCenteredRect(thumbSize, element.ActualWidth / 2.0, element.ActualHeight));
            _leftMiddle.Arrange(HandleGeometry.GetCenteredRect(thumbSize, 0.0, element.ActualHeight / 2.0));
            _rightMiddle.Arrange(HandleGeometry.GetCenteredRect(thumbSize, element.ActualWidth, element.ActualHeight / 2.0));
            return finalSize;
        }
        internal void setLeft(double v)
        {
            // The new left is capped so the width cannot drop below the minimum; e.g. left 100,
            // width 50, minimum 10: v = 200 gives left 140, increase 40, width 10, and v = 80
            // gives left 80, increase -20, width 70, so the right edge stays at 150 both times.
            var left = Math.Min(Canvas.GetLeft(element) + element.ActualWidth - _minimumSize, v);
            var increase = left - Canvas.GetLeft(element);
            Canvas.SetLeft(element, left);
            element.Width = Math.Max(element.ActualWidth - increase, _minimumSize);
        }
        internal void setTop(double v)
        {
            // Same as setLeft on the vertical axis: the bottom edge stays fixed and the height
            // never goes below _minimumSize.
            var top = Math.Min(Canvas.GetTop(element) + element.ActualHeight - _minimumSize, v);
            var increase = top - Canvas.GetTop(element);
            Canvas.SetTop(element, top);
            element.Height = Math.Max(element.ActualHeight - increase, _minimumSize);
        }
        Thumb createThumb(DragThumb.IDragPoint dragPoint, Cursor cursor)
        {
            // The drag point, the draw object and the adorned element are all handed to
            // DragThumb.create along with the shared ThumbIgnoreHandler.
            var thumb = DragThumb.create(dragPoint, this.drawObj, element, HandleGeometry.ThumbIgnoreHandler.Instance);
            thumb.Cursor = cursor;
            // Have to add before Arrange called.
            AddChild(thumb);
            return thumb;
        }
    }
}
