/*
 * Wraps ellipse colour updates as F# function objects: a setter that repaints the ellipse, a
 * wrapper that forwards a colour to another function, and a curry wrapper that turns a two-colour
 * function into two calls of one colour each.
 */
namespace ImageAnnotation.Bindings
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Windows.Media;

    internal static class EllipseColorBindings
    {
        /// <summary>
        /// Passes the colour to the ellipse's paint update. The null it returns is F# unit, so
        /// nothing comes back to the caller.
        /// </summary>
        [Serializable]
        internal sealed class EllipseColorSetter : FSharpFunc<Color, Unit>
        {
            public ImageAnnotation.Elements.EllipseElement @this;
            internal EllipseColorSetter(ImageAnnotation.Elements.EllipseElement @this) { this.@this = @this; }

            public override Unit Invoke(Color c)
            {
                this.@this.updatePaintColor(c);
                return null;
            }
        }

        /// <summary>
        /// Forwards every call to Inner unchanged; the only thing it adds is a named type for the
        /// partly applied function.
        /// </summary>
        [Serializable]
        internal sealed class EllipseColorWrapper : FSharpFunc<Color, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, Unit> Inner;

            [DebuggerNonUserCode]
            internal EllipseColorWrapper(FSharpFunc<Color, Unit> inner)
            {
                this.Inner = inner;
            }

            public override Unit Invoke(Color color)
            {
                return this.Inner.Invoke(color);
            }
        }

        [Serializable]
        internal sealed class EllipseColorCurry : FSharpFunc<Color, FSharpFunc<Color, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, FSharpFunc<Color, Unit>> Inner;

            [DebuggerNonUserCode]
            internal EllipseColorCurry(FSharpFunc<Color, FSharpFunc<Color, Unit>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// For example, with a function f of two colours, Invoke(red) yields a wrapper around f
            /// applied to red, and calling that wrapper with blue runs f(red, blue).
            /// </summary>
            public override FSharpFunc<Color, Unit> Invoke(Color color)
            {
                FSharpFunc<Color, Unit> clo = this.Inner.Invoke(color);
                return new EllipseColorWrapper(clo);
            }
        }
    }
}
