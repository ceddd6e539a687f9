/*
 * Draws a selection frame from two rectangles, an outline and a dash, both stretched over the
 * whole adorned area when arranged; the constructor assigns neither field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Microsoft.FSharp.Core;
namespace ImageAnnotation.Adorners
{
    [Serializable]
    public class SelectionAdorner:VisualAdorner
    {
        internal Rectangle _outline;
        internal Rectangle _dash;

        public SelectionAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        protected override Size ArrangeOverride(System.Windows.Size finalSize)
        {
            var rect = new Rect(finalSize);
            _outline.Arrange(rect);
            _dash.Arrange(rect);
            return finalSize;
        }
    }
}
