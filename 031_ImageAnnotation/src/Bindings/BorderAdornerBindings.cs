/*
 * Supplies a function object that builds a ResizeAdorner for a border element, attaches it to that
 * element's adorner layer and returns it, so the caller can keep a reference.
 */
namespace ImageAnnotation.Bindings
{
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Windows.Documents;
    using System.Windows.Media;

    internal static class BorderAdornerBindings
    {
        /// <summary>
        /// The element field must be set before Invoke runs. The element fills both of the
        /// adorner's constructor arguments, and it must lie under an adorner layer, because
        /// GetAdornerLayer yields null otherwise.
        /// </summary>
        [Serializable]
        internal sealed class ResizeAdornerFactory : FSharpFunc<Unit, Adorners.ResizeAdorner>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.BorderElement @this;

            public override Adorners.ResizeAdorner Invoke(Unit unitVar)
            {
                Adorners.ResizeAdorner adorner = new Adorners.ResizeAdorner(LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.BorderElement>(this.@this.@this.contents), LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.BorderElement>(this.@this.@this.contents));
                AdornerLayer.GetAdornerLayer((Visual) LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.BorderElement>(this.@this.@this.contents)).Add((Adorner) adorner);
                return adorner;
            }
        }
    }
}
