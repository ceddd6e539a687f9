/*
 * Draws a rectangle annotation using the Border's own border, 3 wide and red by default, with
 * BorderBrush as the colour source. Colour changes go through ElementHelper.updateWithUndo so they
 * can be undone, and setPaintColor puts a new solid brush in place.
 */
namespace ImageAnnotation.Elements
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;

    [Serializable]
    public class RectangleElement : ImageAnnotation.Elements.BorderElement
    {
        internal FSharpRef<RectangleElement> @this;

        public RectangleElement()
        {
            // Set before setPaintColor, which writes the brush through this cell.
            this.@this = new FSharpRef<RectangleElement>(this);
            this.BorderThickness = new Thickness(3.0);
            this.setPaintColor(Colors.Red);
        }

        public override System.Windows.Media.Color PaintColor
        {
            get
            {
                // Assumes BorderBrush is a SolidColorBrush, as setPaintColor sets it.
                return ((SolidColorBrush)this.BorderBrush).Color;
            }
            set
            {
                // Reads the current colour through the interface, which the base forwards back to
                // this getter, then passes old and new colour to the undo helper.
                System.Windows.Media.Color a = ((IDrawObject)this).PaintColor;
                FSharpFunc<System.Windows.Media.Color, FSharpFunc<System.Windows.Media.Color, Unit>> b = ElementHelper.updateWithUndo<System.Windows.Media.Color>(this, new ImageAnnotation.Bindings.RectangleColorBindings.RectangleColorSetter(this));
                FSharpFunc<System.Windows.Media.Color, System.Windows.Media.Color>.InvokeFast<Unit>(new ImageAnnotation.Bindings.RectangleColorBindings.RectangleColorCurry(b), a, value);
            }
        }

        public override FSharpOption<ToolMode> Tool
        {
            get
            {
                return FSharpOption<ToolMode>.Some(ToolMode.Rectangle);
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
        /// Replaces BorderBrush with a new brush instead of changing the colour of the current one.
        /// </summary>
        internal void setPaintColor(System.Windows.Media.Color c)
        {
            SolidColorBrush local1 = new SolidColorBrush(c);
            Brush local2 = local1;
            RectangleElement local3 = this.@this.contents;
            local3.BorderBrush = local2;
        }
    }
}
