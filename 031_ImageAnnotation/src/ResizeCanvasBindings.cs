/*
 * Adapts a ResizeCanvasVisual to F#-style function objects. Two factories build a resize or a
 * selection adorner and attach it to the visual's adorner layer. A pair of handlers adds and
 * removes delegates on the visual's Loaded event, and a factory turns a curried sender-then-args
 * callback into a RoutedEventHandler. ShowHandlesOnLoad forces a lazy ResizeAdorner and shows it,
 * and MarkHandledHandler stops a routed event. Both adorner factories read the visual from a
 * shared reference cell, so that cell must be filled before either factory runs.
 */
using ImageAnnotation.Adorners;
using ImageAnnotation.Elements;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace ImageAnnotation
{
    namespace Bindings
    {
        internal static class ResizeCanvasBindings
        {
            [Serializable]
            internal sealed class ResizeAdornerFactory : FSharpFunc<Unit, ResizeAdorner>
            {
                /// <summary>
                /// Reference cell shared with the code that builds this factory. Its contents are
                /// read on every Invoke, so the adorned visual is whichever one the cell holds at
                /// call time, not at construction.
                /// </summary>
                public FSharpRef<ResizeCanvasVisual> @this;
                public override ResizeAdorner Invoke(Unit unitVar)
                {
                    ResizeCanvasVisual thisValue = LanguagePrimitives.IntrinsicFunctions.CheckThis<ResizeCanvasVisual>(this.@this.contents);
                    // The same visual is passed as both constructor arguments. GetAdornerLayer
                    // returns null when no adorner layer sits above the visual, and Add then
                    // throws, so this must run only once the visual is in a tree that provides
                    // such a layer.
                    ResizeAdorner resizeAdorner = new ResizeAdorner(LanguagePrimitives.IntrinsicFunctions.CheckThis<ResizeCanvasVisual>(this.@this.contents), thisValue);
                    Visual adornedVisual = LanguagePrimitives.IntrinsicFunctions.CheckThis<ResizeCanvasVisual>(this.@this.contents);
                    AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(adornedVisual);
                    Adorner adorner = resizeAdorner;
                    adornerLayer.Add(adorner);
                    return resizeAdorner;
                }
            }

            [Serializable]
            internal sealed class SelectionAdornerFactory : FSharpFunc<Unit, SelectionAdorner>
            {
                public FSharpRef<ResizeCanvasVisual> @this;
                public override SelectionAdorner Invoke(Unit unitVar)
                {
                    // Follows the same flow as ResizeAdornerFactory, with a single constructor
                    // argument. Each call builds and adds a new adorner, so calling it twice
                    // leaves two selection adorners on the layer.
                    SelectionAdorner selectionAdorner = new SelectionAdorner(LanguagePrimitives.IntrinsicFunctions.CheckThis<ResizeCanvasVisual>(this.@this.contents));
                    Visual adornedVisual = LanguagePrimitives.IntrinsicFunctions.CheckThis<ResizeCanvasVisual>(this.@this.contents);
                    AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(adornedVisual);
                    Adorner adorner = selectionAdorner;
                    adornerLayer.Add(adorner);
                    return selectionAdorner;
                }
            }

            [Serializable]
            internal sealed class LoadedAddHandler : FSharpFunc<RoutedEventHandler, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public ResizeCanvasVisual eventTarget;
                [DebuggerNonUserCode]
                internal LoadedAddHandler(ResizeCanvasVisual eventTarget)
                {
                    this.eventTarget = eventTarget;
                }
                public override Unit Invoke(RoutedEventHandler eventDelegate)
                {
                    this.eventTarget.Loaded += eventDelegate;
                    // Returns null because the F# unit value is represented as null.
                    return null;
                }
            }
            [Serializable]
            internal sealed class LoadedRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public ResizeCanvasVisual eventTarget;
                [DebuggerNonUserCode]
                internal LoadedRemoveHandler(ResizeCanvasVisual eventTarget)
                {
                    this.eventTarget = eventTarget;
                }
                public override Unit Invoke(RoutedEventHandler eventDelegate)
                {
                    // Removal matches by delegate equality, so only the exact delegate instance
                    // that was added is removed. A fresh delegate built by RoutedHandlerFactory
                    // from the same callback wraps a different invoker and removes nothing.
                    this.eventTarget.Loaded -= eventDelegate;
                    return null;
                }
            }
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class RoutedHandlerInvoker
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
                public RoutedHandlerInvoker(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
                {
                    this.callback = callback;
                }
                internal void Invoke(object sender, RoutedEventArgs args)
                {
                    // Applies the curried callback to sender and then args in one call, and
                    // discards the unit result.
                    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, args);
                }
            }
            [Serializable]
            internal sealed class RoutedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
            {
                [DebuggerNonUserCode]
                internal RoutedHandlerFactory() { }
                public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
                {
                    // Each call wraps the callback in a new invoker, so two calls with the same
                    // callback give delegates that are not equal.
                    return new RoutedEventHandler(new RoutedHandlerInvoker(callback).Invoke);
                }
                /// <summary>
                /// The factory is stateless, so one shared instance serves every caller.
                /// </summary>
                internal static readonly RoutedHandlerFactory Instance = new RoutedHandlerFactory();
            }
            [Serializable]
            internal sealed class ShowHandlesOnLoad : FSharpFunc<RoutedEventArgs, Unit>
            {
                public Lazy<ResizeAdorner> _handles;
                [DebuggerNonUserCode]
                internal  ShowHandlesOnLoad(Lazy<ResizeAdorner> _handles) {
                    this._handles = _handles; 
                }
                public override Unit Invoke(RoutedEventArgs args)
                {
                    // The first read of Value runs the lazy factory, which creates the adorner and
                    // adds it to the layer. Lazy caches that result, so a later Loaded event
                    // reuses the same adorner and only makes it visible again.
                    UIElement handles = _handles.Value;
                    handles.Visibility = Visibility.Visible;
                    return null;
                }
            }
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal static class MarkHandledHandler
            {
                internal static void Invoke(object sender, RoutedEventArgs args)
                {
                    // Stops the routed event here, so later handlers on the route are skipped
                    // unless they were registered to receive handled events.
                    args.Handled = true;
                }
            }
        }
    }
}
