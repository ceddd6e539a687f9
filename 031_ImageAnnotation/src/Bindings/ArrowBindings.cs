/*
 * Connects arrow annotations to dragging, adornment and colour changes. The static constructor
 * registers ArrowElement's four endpoint properties in the order X1, Y1, X2, Y2 and advances a
 * shared state value after each one. Two drag-point adapters present the tail (X1, Y1) and the
 * head (X2, Y2) as the X/Y pair a DragThumb moves. The adorner factory passes both adapters to a
 * new ArrowAdorner and attaches that adorner to the element's adorner layer. The colour classes
 * are F# function objects: a setter that repaints the arrow, a forwarding wrapper, and a wrapper
 * that splits a two-colour function into two one-colour calls.
 */
namespace ImageAnnotation.Bindings
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Documents;
    using System.Windows.Media;

    internal static class ArrowBindings
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int InitializationCount;

        /// <summary>
        /// Runs once, before the class is first used. Each Volatile.Write publishes the next state
        /// value only after the field before it has been assigned. A reader that sees state 6
        /// through a volatile read therefore also sees all four properties assigned.
        /// </summary>
        static ArrowBindings()
        {
            ImageAnnotation.Elements.ArrowElement.X1Property = ImageAnnotation.Elements.ArrowElement.registerProperty("X1");
            Volatile.Write(ref ImageAnnotation.Elements.ArrowElement.staticInitState, 3);
            ImageAnnotation.Elements.ArrowElement.Y1Property = ImageAnnotation.Elements.ArrowElement.registerProperty("Y1");
            Volatile.Write(ref ImageAnnotation.Elements.ArrowElement.staticInitState, 4);
            ImageAnnotation.Elements.ArrowElement.X2Property = ImageAnnotation.Elements.ArrowElement.registerProperty("X2");
            Volatile.Write(ref ImageAnnotation.Elements.ArrowElement.staticInitState, 5);
            ImageAnnotation.Elements.ArrowElement.Y2Property = ImageAnnotation.Elements.ArrowElement.registerProperty("Y2");
            Volatile.Write(ref ImageAnnotation.Elements.ArrowElement.staticInitState, 6);
        }

        /// <summary>
        /// Reads and writes the arrow's tail coordinates directly, so dragging the thumb moves
        /// X1/Y1 and leaves the head where it is. The arrow field must be set before X or Y is
        /// first accessed.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ArrowTailDragPoint : Adorners.DragThumb.IDragPoint
        {
            public ImageAnnotation.Elements.ArrowElement arrow;

            double Adorners.DragThumb.IDragPoint.X
            {
                get
                {
                    return this.arrow.X1;
                }
                set
                {
                    this.arrow.X1 = value;
                }
            }

            double Adorners.DragThumb.IDragPoint.Y
            {
                get
                {
                    return this.arrow.Y1;
                }
                set
                {
                    this.arrow.Y1 = value;
                }
            }
        }

        /// <summary>
        /// Works the same way for the head: a drag moves X2/Y2 and the tail stays in place.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ArrowHeadDragPoint : Adorners.DragThumb.IDragPoint
        {
            public ImageAnnotation.Elements.ArrowElement arrow;

            double Adorners.DragThumb.IDragPoint.X
            {
                get
                {
                    return this.arrow.X2;
                }
                set
                {
                    this.arrow.X2 = value;
                }
            }

            double Adorners.DragThumb.IDragPoint.Y
            {
                get
                {
                    return this.arrow.Y2;
                }
                set
                {
                    this.arrow.Y2 = value;
                }
            }
        }

        /// <summary>
        /// Builds the arrow's adorner when invoked. The tail and head drag points must be assigned
        /// first, because they go to the adorner as they are.
        /// </summary>
        [Serializable]
        internal sealed class ArrowAdornerFactory : FSharpFunc<Unit, Adorners.ArrowAdorner>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.ArrowElement @this;
            public Adorners.DragThumb.IDragPoint _tailDragPoint;
            public Adorners.DragThumb.IDragPoint _headDragPoint;

            public override Adorners.ArrowAdorner Invoke(Unit unitVar)
            {
                // The element fills both of the adorner's element parameters.
                Adorners.ArrowAdorner arrowAdorner = new Adorners.ArrowAdorner(_tailDragPoint, _headDragPoint, LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.ArrowElement>(this.@this.@this.contents), LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.ArrowElement>(this.@this.@this.contents));
                // The element must already sit under an adorner layer, or GetAdornerLayer yields
                // null. Adding the adorner to that layer is what makes it render over the element.
                AdornerLayer.GetAdornerLayer((Visual) LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.ArrowElement>(this.@this.@this.contents)).Add((Adorner) arrowAdorner);
                return arrowAdorner;
            }
        }

        /// <summary>
        /// Applies a picked colour to the arrow's paint. The null it returns is the runtime value
        /// of F# unit, so callers get no result.
        /// </summary>
        [Serializable]
        internal sealed class ArrowColorSetter : FSharpFunc<Color, Unit>
        {
            public ImageAnnotation.Elements.ArrowElement @this;
            internal ArrowColorSetter(ImageAnnotation.Elements.ArrowElement @this) { this.@this = @this; }

            public override Unit Invoke(Color c)
            {
                this.@this.updatePaintColor(c);
                return null;
            }
        }

        /// <summary>
        /// Passes each colour straight to Inner and returns Inner's result, adding no behaviour of
        /// its own.
        /// </summary>
        [Serializable]
        internal sealed class ArrowColorWrapper : FSharpFunc<Color, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, Unit> Inner;

            [DebuggerNonUserCode]
            internal ArrowColorWrapper(FSharpFunc<Color, Unit> inner)
            {
                this.Inner = inner;
            }

            public override Unit Invoke(Color color)
            {
                return this.Inner.Invoke(color);
            }
        }

        /// <summary>
        /// Lets a two-colour function take its colours one at a time. Invoke applies Inner to the
        /// first colour and wraps the resulting one-colour function in an ArrowColorWrapper, so the
        /// second call reaches it unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ArrowColorCurry : FSharpFunc<Color, FSharpFunc<Color, Unit>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, FSharpFunc<Color, Unit>> Inner;

            [DebuggerNonUserCode]
            internal ArrowColorCurry(FSharpFunc<Color, FSharpFunc<Color, Unit>> inner)
            {
                this.Inner = inner;
            }

            public override FSharpFunc<Color, Unit> Invoke(Color color)
            {
                FSharpFunc<Color, Unit> clo = this.Inner.Invoke(color);
                return new ArrowColorWrapper(clo);
            }
        }
    }
}
