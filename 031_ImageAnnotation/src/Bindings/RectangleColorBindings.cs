/*
 * Provides F# function objects for rectangle colours: a setter that sends the colour to the
 * rectangle's setPaintColor, a plain forwarding wrapper, and a curry wrapper that applies a
 * two-colour function one colour at a time.
 */
namespace ImageAnnotation.Bindings
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Windows.Media;

    internal static class RectangleColorBindings
    {
        /// <summary>
        /// The rectangle must be given at construction; each Invoke repaints that rectangle and
        /// returns null, the F# unit value.
        /// </summary>
        [Serializable]
        internal sealed class RectangleColorSetter : FSharpFunc<Color, Unit>
        {
            public ImageAnnotation.Elements.RectangleElement @this;
            internal RectangleColorSetter(ImageAnnotation.Elements.RectangleElement @this) { this.@this = @this; }

            public override Unit Invoke(Color c)
            {
                this.@this.setPaintColor(c);
                return null;
            }
        }

        /// <summary>
        /// Forwards the colour to Inner without changing it or the result.
        /// </summary>
        [Serializable]
        internal sealed class RectangleColorWrapper : FSharpFunc<Color, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, Unit> Inner;

            [DebuggerNonUserCode]
            internal RectangleColorWrapper(FSharpFunc<Color, Unit> inner)
            {
                this.Inner = inner;
            }

            public override Unit Invoke(Color color)
            {
                return this.Inner.Invoke(color);
            }
        }

        [Serializable]
        internal sealed class RectangleColorCurry : FSharpFunc<Color, FSharpFunc<Color, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, FSharpFunc<Color, Unit>> Inner;

            [DebuggerNonUserCode]
            internal RectangleColorCurry(FSharpFunc<Color, FSharpFunc<Color, Unit>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Applies Inner to the given colour and wraps the function that comes back, so the
            /// next colour is forwarded to it unchanged.
            /// </summary>
            public override FSharpFunc<Color, Unit> Invoke(Color color)
            {
                FSharpFunc<Color, Unit> clo = this.Inner.Invoke(color);
                return new RectangleColorWrapper(clo);
            }
        }
    }
}
