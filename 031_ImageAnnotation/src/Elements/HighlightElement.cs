/*
 * Draws a highlight annotation: a Border whose background is the chosen colour at half opacity,
 * yellow by default. The colour as given is kept in _color and returned by PaintColor, and changes
 * go through ElementHelper.updateWithUndo.
 */
namespace ImageAnnotation.Elements
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class HighlightElement : ImageAnnotation.Elements.BorderElement
    {
        internal FSharpRef<HighlightElement> @this;
        /// <summary>
        /// Colour as given, before the alpha change; PaintColor reads this instead of the brush.
        /// </summary>
        internal System.Windows.Media.Color _color;

        public HighlightElement()
        {
            this.@this = new FSharpRef<HighlightElement>(this);
            // @this must be set before this call, since updateColor writes the background through
            // it.
            this.updateColor(Colors.Yellow);
        }

        public override System.Windows.Media.Color PaintColor
        {
            get
            {
                return this._color;
            }
            set
            {
                System.Windows.Media.Color a = this._color;
                FSharpFunc<System.Windows.Media.Color, FSharpFunc<System.Windows.Media.Color, Unit>> b = ElementHelper.updateWithUndo<System.Windows.Media.Color>(this, new ImageAnnotation.Bindings.HighlightColorBindings.HighlightColorSetter(this));
                FSharpFunc<System.Windows.Media.Color, System.Windows.Media.Color>.InvokeFast<Unit>(new ImageAnnotation.Bindings.HighlightColorBindings.HighlightColorCurry(b), a, value);
            }
        }

        public override FSharpOption<ToolMode> Tool
        {
            get
            {
                return FSharpOption<ToolMode>.Some(ToolMode.Highlight);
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
        /// Color is a struct, so setting A on the copy leaves _color unchanged; alpha 128 of 255
        /// makes the fill about half see-through, e.g. yellow (A255,R255,G255,B0) becomes
        /// (A128,R255,G255,B0).
        /// </summary>
        internal void updateColor(System.Windows.Media.Color c)
        {
            this._color = c;
            System.Windows.Media.Color local2 = c;
            local2.A = 128;
            SolidColorBrush local3 = new SolidColorBrush(local2);
            Brush local4 = local3;
            this.@this.contents.Background = local4;
        }
    }
}
