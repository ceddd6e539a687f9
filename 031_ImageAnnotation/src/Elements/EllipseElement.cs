/*
 * Draws an ellipse annotation as an Ellipse shape inside the Border base, so the base's sizing and
 * moving apply to it. Its colour is the ellipse's stroke, red with thickness 3 at construction,
 * and changes made through PaintColor go through ElementHelper.updateWithUndo.
 */
namespace ImageAnnotation.Elements
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class EllipseElement : ImageAnnotation.Elements.BorderElement
    {
        internal System.Windows.Shapes.Ellipse _ellipse;

        public EllipseElement()
        {
            this._ellipse = new System.Windows.Shapes.Ellipse { StrokeThickness = 3.0 };
            this.Child = this._ellipse;
            this.updatePaintColor(Colors.Red);
        }

        public override System.Windows.Media.Color PaintColor
        {
            get
            {
                // Assumes the stroke is a SolidColorBrush, as updatePaintColor always sets it.
                return ((SolidColorBrush)this._ellipse.Stroke).Color;
            }
            set
            {
                System.Windows.Media.Color a = this.PaintColor;
                // The old colour is read before the undo helper receives it together with the new
                // value, in old-then-new order.
                FSharpFunc<System.Windows.Media.Color, FSharpFunc<System.Windows.Media.Color, Unit>> b = ElementHelper.updateWithUndo<System.Windows.Media.Color>(this, new ImageAnnotation.Bindings.EllipseColorBindings.EllipseColorSetter(this));
                FSharpFunc<System.Windows.Media.Color, System.Windows.Media.Color>.InvokeFast<Unit>(new ImageAnnotation.Bindings.EllipseColorBindings.EllipseColorCurry(b), a, value);
            }
        }

        public override FSharpOption<ToolMode> Tool
        {
            get
            {
                return FSharpOption<ToolMode>.Some(ToolMode.Ellipse);
            }
        }

        public override bool IsAnnotation
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Replaces the stroke with a new brush instead of changing the colour of the existing one.
        /// </summary>
        internal void updatePaintColor(System.Windows.Media.Color c)
        {
            SolidColorBrush local1 = new SolidColorBrush(c);
            this._ellipse.Stroke = local1;
        }
    }
}
