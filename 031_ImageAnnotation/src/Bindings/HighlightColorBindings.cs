/*
 * Holds F# function objects for highlight colour changes: one that recolours a HighlightElement,
 * one that forwards a colour to any function, and one that splits a two-colour function into
 * successive single-colour calls.
 */
namespace ImageAnnotation.Bindings
{
    using ImageAnnotation.Elements;
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Windows.Media;

    internal static class HighlightColorBindings
    {
        /// <summary>
        /// Stores the highlight it acts on and sends each colour to that highlight's updateColor.
        /// The null it returns stands for F# unit.
        /// </summary>
        [Serializable]
        internal sealed class HighlightColorSetter : FSharpFunc<Color, Unit>
        {
            public ImageAnnotation.Elements.HighlightElement @this;
            internal HighlightColorSetter(ImageAnnotation.Elements.HighlightElement @this) { this.@this = @this; }

            public override Unit Invoke(Color c)
            {
                this.@this.updateColor(c);
                return null;
            }
        }

        /// <summary>
        /// Calls Inner with the same colour and hands back whatever Inner returns.
        /// </summary>
        [Serializable]
        internal sealed class HighlightColorWrapper : FSharpFunc<Color, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, Unit> Inner;

            [DebuggerNonUserCode]
            internal HighlightColorWrapper(FSharpFunc<Color, Unit> inner)
            {
                this.Inner = inner;
            }

            public override Unit Invoke(Color color)
            {
                return this.Inner.Invoke(color);
            }
        }

        [Serializable]
        internal sealed class HighlightColorCurry : FSharpFunc<Color, FSharpFunc<Color, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, FSharpFunc<Color, Unit>> Inner;

            [DebuggerNonUserCode]
            internal HighlightColorCurry(FSharpFunc<Color, FSharpFunc<Color, Unit>> inner)
            {
                this.Inner = inner;
            }

            /// <summary>
            /// Applies Inner to the first colour only, then wraps the partial result. The second
            /// colour, supplied later, completes the call, so f(a, b) is reached as Invoke(a)
            /// followed by Invoke(b).
            /// </summary>
            public override FSharpFunc<Color, Unit> Invoke(Color color)
            {
                FSharpFunc<Color, Unit> clo = this.Inner.Invoke(color);
                return new HighlightColorWrapper(clo);
            }
        }
    }
}
