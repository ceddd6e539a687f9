/*
 * VisualAdorner lets an adorner host any number of child visuals by backing WPF's visual-child
 * overrides with a VisualCollection. ArrowAdorner builds on it to put drag thumbs on the two end
 * points of an arrow. Its four-argument constructor maps the tail and head drag points through a
 * ThumbCreator into a list that pairs each point with its thumb. ArrangeOverride reads the adorned
 * element's zoom and lays out every pair with it. updateCursor picks a diagonal resize cursor from
 * the arrow's direction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System.Windows.Controls.Primitives;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using AnnotationControls;
using ImageAnnotation.Bindings;

namespace ImageAnnotation.Adorners
{
    [Serializable]
    public class VisualAdorner : Adorner
    {
        /// <summary>
        /// Created with this adorner as parent, so added visuals join its visual tree; the two
        /// overrides below report them to layout and rendering.
        /// </summary>
        internal VisualCollection _children;

        public VisualAdorner(UIElement adornedElement) : base(adornedElement)
        {
            _children = new VisualCollection(this);
        }

        /// <summary>
        /// Returns the index that VisualCollection.Add gives the new child.
        /// </summary>
        public int AddChild(Visual child)
        {
            return (_children.Add(child));
        }
        protected override int VisualChildrenCount
        {
            get { return (_children.Count); }
        }
        protected override Visual GetVisualChild(int index)
        {
            return (_children[index]);
        }
    }
    [Serializable]
    public class ArrowAdorner:VisualAdorner
    {
        internal DragThumb.IDragPoint tail;
        internal DragThumb.IDragPoint head;
        internal UIElement adornedElement;
        internal FSharpList<Tuple<DragThumb.IDragPoint, Thumb>> _thumbs;

        /// <summary>
        /// Sets only the adorned element; tail, head and _thumbs stay null with this constructor.
        /// </summary>
        public ArrowAdorner(UIElement adornedElement) : base(adornedElement)
        {
            this.adornedElement = adornedElement;
        }

        public ArrowAdorner(DragThumb.IDragPoint tail, DragThumb.IDragPoint head, UIElement adornedElement, IDrawObject drawObj) : base(adornedElement)
        {
            this.tail = tail;
            this.head = head;
            this.adornedElement = adornedElement;
            var creator = new ArrowAdornerHandlers.ThumbCreator { @this = this, drawObj = drawObj, this0 = new FSharpRef<ArrowAdorner>(this) };
            // The list holds two entries, in order tail then head.
            _thumbs = ListModule.Map(creator, FSharpList<DragThumb.IDragPoint>.Cons(tail, FSharpList<DragThumb.IDragPoint>.Cons(head, FSharpList<DragThumb.IDragPoint>.Empty)));
        }

        protected override Size ArrangeOverride(System.Windows.Size finalSize)
        {
            var zoom = ZoomTracker.GetZoom(adornedElement);
            ListModule.Iterate(new ArrowAdornerHandlers.ThumbArranger(zoom), _thumbs);
            return finalSize;
        }
        internal void updateCursor(Thumb thumb)
        {
            var dx = head.X - tail.X;
            var dy = head.Y - tail.Y;
            // Same-sign deltas give a positive product, e.g. tail (0,0) and head (10,10) gives 100
            // and SizeNESW; a zero dx or dy falls through to SizeNWSE.
            if (dx * dy > 0) 
            {
                thumb.Cursor = Cursors.SizeNESW;
            }
            else
            {
                thumb.Cursor = Cursors.SizeNWSE;
            }
        }
    }
}
