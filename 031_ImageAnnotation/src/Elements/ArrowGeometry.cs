/*
 * Builds the closed outline of an arrow from tail (x1, y1) to head (x2, y2) as a single
 * PathGeometry figure, so the arrow can be filled as one shape. Every offset is a base length
 * times 0.75, measured either along the unit direction (s, v) or across it. The outline starts at
 * a rounded cap around the tail, runs along one side of a tapering shaft, goes round a curved head
 * through the tip, and returns along the other side. When the arrow is 13.5 units long or shorter,
 * only the head is drawn.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using ImageAnnotation.Adorners;

namespace ImageAnnotation.Elements
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ArrowGeometry
    {
        [CompilationArgumentCounts(new int[] { 1, 1, 1, 1 })]
        public static System.Windows.Media.Geometry create(double x1, double y1, double x2, double y2)
        {
            var g = new PathGeometry();
            var figure = new PathFigure() { IsClosed = true };

            var deltaX = x2 - x1;
            var deltaY = y2 - y1;
            // s and v are the cosine and sine of the arrow's direction. A zero-length arrow gets 0
            // for both, which avoids dividing by zero; every point then falls on an endpoint.
            var L = System.Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
            double s;
            if (L > 0.0)
                s = deltaX / L;
            else
                s = 0.0;
            double v;
            if (L > 0.0)
                v = deltaY / L;
            else
                v = 0.0;

            // Worked example, with the tail at (0,0) and the head at (100,0): L=100, s=1 and v=0.
            // This puts p1 at (-4.5,0) behind the tail, p1RightCorner at (0,4.5) across it, and p2
            // at (86.5,3), where the shaft meets the head.
            var p1 = new Point(x1 - 6.0 * 0.75 * s, y1 - 6.0 * 0.75 * v);
            var p1RightCorner = new Point(x1 - 6.0 * 0.75 * v, y1 + 6.0 * 0.75 * s);
            var p2 = new Point(x2 - 18.0 * 0.75 * s - 4.0 * 0.75 * v, y2 - 18.0 * 0.75 * v + 4.0 * 0.75 * s);
            ArcSegment segment1;

            // The shaft is drawn only when the arrow is longer than the 13.5-unit head. A
            // half-circle arc of radius 4.5 rounds the tail. The Bezier control points sit 15
            // units in from each end, and the side narrows from 4.5 to 3 units off the axis.
            if (L > 18.0 * 0.75)
            {
                figure.StartPoint = p1;
                segment1 = new ArcSegment(p1RightCorner, new System.Windows.Size(6.0 * 0.75, 6.0 * 0.75), 0.0, false, SweepDirection.Counterclockwise, true);
                figure.Segments.Add(segment1);
                var control1 = new Point(p1RightCorner.X + 4.0 * 5.0 * 0.75 * s, p1RightCorner.Y + 4.0 * 5.0 * 0.75 * v);
                var control2 = new Point(p2.X - 4.0 * 5.0 * 0.75 * s, p2.Y - 4.0 * 5.0 * 0.75 * v);
                var segment2 = new BezierSegment(control1, control2, p2, true);
                figure.Segments.Add(segment2);

            }
            else
            {
                figure.StartPoint = p2;
            }

            // First side of the head. A curve is pulled out through controlP3, which is (82,12) in
            // the example, to p3 at (99.625,0.75). A line then runs to the tip, and another runs
            // across to p3RightCorner at (99.625,-0.75), which blunts the point.
            var controlP3 = new Point(x2 - 24.0 * 0.75 * s - 16.0 * 0.75 * v, y2 - 24.0 * 0.75 * v + 16.0 * 0.75 * s);
            var p3 = new Point(x2 - 0.5 * 0.75 * s - 1.0 * 0.75 * v, y2 - 0.5 * 0.75 * v + 1.0 * 0.75 * s);
            var p3RightCorner = new Point(x2 - 0.5 * 0.75 * s + 1.0 * 0.75 * v, y2 - 0.5 * 0.75 * v - 1.0 * 0.75 * s);
            figure.Segments.Add(new BezierSegment(controlP3, controlP3, p3, true));
            figure.Segments.Add(new LineSegment(new Point(x2, y2), true));
            figure.Segments.Add(new LineSegment(p3RightCorner, true));
            // Mirrors the first side of the head; in the example, controlP4 is (82,-12) and p4 is
            // (86.5,-3).
            var controlP4 = new Point(x2 - 24.0 * 0.75 * s + 16.0 * 0.75 * v, y2 - 24.0 * 0.75 * v - 16.0 * 0.75 * s);
            var p4 = new Point(x2 - 18.0 * 0.75 * s + 4 * 0.75 * v, y2 - 18.0 * 0.75 * v - 4 * 0.75 * s);
            figure.Segments.Add(new BezierSegment(controlP4, controlP4, p4, true));

            // Returns along the shaft's second side to p21, which is (0,-4.5) in the example. An
            // arc then goes round the tail to p1, where the figure began.
            if (L > 18.0 * 0.75)
            {
                var p21 = new Point(x1 + 6.0 * 0.75 * v, y1 - 6.0 * 0.75 * s);
                var control21 = new Point(p4.X - 4.0 * 5.0 * 0.75 * s, p4.Y - 4.0 * 5.0 * 0.75 * v);
                var control22 = new Point(p21.X + 4.0 * 5.0 * 0.75 * s, p21.Y + 4.0 * 5.0 * 0.75 * v);
                var segment21 = new BezierSegment(control21, control22, p21, true);
                figure.Segments.Add(segment21);

                var segment3 = new ArcSegment(p1, new System.Windows.Size(6.0 * 0.75, 6.0 * 0.75), 0.0, false, SweepDirection.Counterclockwise, true);
                figure.Segments.Add(segment3);
   
                var segment4 = new LineSegment(p1, true);
                figure.Segments.Add(segment4);
            }
            else
            {
                // Without a shaft, both sides of the head are joined by a straight line back to
                // p2, the start point.
                figure.Segments.Add(new LineSegment(p2, true));
            }
            
            g.Figures.Add(figure);

            return g;
        }
    }
}
