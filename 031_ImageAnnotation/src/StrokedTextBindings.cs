/*
 * Builds the event wiring and text-update logic for a StrokedTextElement as F# function objects. A
 * factory attaches a ResizeAdorner to the element. Add and remove handlers subscribe delegates to
 * a TextBox's LostFocus and a Viewbox's MouseLeftButtonDown, and two factories turn curried
 * sender-then-args callbacks into RoutedEventHandler and MouseButtonEventHandler delegates.
 * DoubleClickEditHandler turns text input on for a double click, and TextCommitHandler reads the
 * input box text, passes it on and turns input off. TextUpdateSpecializer yields a generic
 * two-argument handler that redraws the text and records it while passing a state value through
 * unchanged.
 */
using ImageAnnotation.Adorners;
using ImageAnnotation.Elements;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace ImageAnnotation
{
    namespace Bindings
    {
        internal static partial class StrokedTextBindings
        {

            [Serializable]
            internal sealed class StrokedTextAdornerFactory : FSharpFunc<Unit, ResizeAdorner>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public StrokedTextElement @this;
                public override ResizeAdorner Invoke(Unit unitVar)
                {
                    // The element is reached through the reference cell held by @this and is read
                    // fresh on each call. As with ResizeAdornerFactory, GetAdornerLayer returns
                    // null when there is no adorner layer above the element, and Add then throws,
                    // so the element must already be in a tree that has one.
                    StrokedTextElement thisValue = LanguagePrimitives.IntrinsicFunctions.CheckThis<StrokedTextElement>(this.@this.@this.contents);
                    ResizeAdorner resizeAdorner = new ResizeAdorner(LanguagePrimitives.IntrinsicFunctions.CheckThis<StrokedTextElement>(this.@this.@this.contents), thisValue);
                    Visual adornedVisual = LanguagePrimitives.IntrinsicFunctions.CheckThis<StrokedTextElement>(this.@this.@this.contents);
                    AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(adornedVisual);
                    Adorner adorner = resizeAdorner;
                    adornerLayer.Add(adorner);
                    return resizeAdorner;
                }
            }
            [Serializable]
            internal sealed class TextBoxLostFocusAddHandler : FSharpFunc<RoutedEventHandler, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public TextBox eventTarget;
                [DebuggerNonUserCode]
                internal TextBoxLostFocusAddHandler(TextBox eventTarget)
                {
                    this.eventTarget = eventTarget;
                }
                public override Unit Invoke(RoutedEventHandler eventDelegate)
                {
                    // Returns null, the F# unit value. Adding the same delegate twice subscribes
                    // it twice, so it would run twice on each LostFocus.
                    this.eventTarget.LostFocus += eventDelegate;
                    return null;
                }
            }

            [Serializable]
            internal sealed class TextBoxLostFocusRemoveHandler : FSharpFunc<RoutedEventHandler, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public TextBox eventTarget;
                [DebuggerNonUserCode]
                internal TextBoxLostFocusRemoveHandler(TextBox eventTarget)
                {
                    this.eventTarget = eventTarget;
                }
                public override Unit Invoke(RoutedEventHandler eventDelegate)
                {
                    // Removes one subscription, matched by delegate equality. A delegate rebuilt
                    // by TextHandlerFactory from the same callback wraps a new TextInvoker and is
                    // not equal, so the caller must keep the delegate that was added.
                    this.eventTarget.LostFocus -= eventDelegate;
                    return null;
                }
            }
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class TextInvoker
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
                public TextInvoker(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
                {
                    this.callback = callback;
                }
                internal void Invoke(object sender, RoutedEventArgs args)
                {
                    // Applies the curried callback to sender and args in a single call and drops
                    // the unit result.
                    FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, sender, args);
                }
            }
            [Serializable]
            internal sealed class TextHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
            {
                [DebuggerNonUserCode]
                internal TextHandlerFactory() { }
                public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
                {
                    // A new TextInvoker per call means each returned delegate is distinct, even
                    // for the same callback.
                    return new RoutedEventHandler(new TextInvoker(callback).Invoke);
                }
                /// <summary>
                /// The factory is stateless, so one shared instance serves every caller.
                /// </summary>
                internal static readonly TextHandlerFactory Instance = new TextHandlerFactory();
            }
            [Serializable]
            internal sealed class TextCommitHandler : FSharpFunc<RoutedEventArgs, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public StrokedTextElement @this;
                public override Unit Invoke(RoutedEventArgs args)
                {
                    // The text is read and passed to onTextChanged before setInputActive(false)
                    // runs, so the callback gets the box contents as they are at that moment. An
                    // empty box passes an empty string.
                    TextBox inputTextBox = this.@this._control.InputTextBox;
                    string text = inputTextBox.Text;
                    this.@this.onTextChanged(text);
                    this.@this.setInputActive(false);
                    return null;
                }
            }
            [Serializable]
            internal sealed class ViewboxMouseDownAddHandler : FSharpFunc<MouseButtonEventHandler, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Viewbox eventTarget;
                [DebuggerNonUserCode]
                internal ViewboxMouseDownAddHandler(Viewbox eventTarget)
                {
                    this.eventTarget = eventTarget;
                }
                public override Unit Invoke(MouseButtonEventHandler eventDelegate)
                {
                    // Only the left button is hooked, so right or middle clicks on the Viewbox do
                    // not reach delegates added here.
                    this.eventTarget.MouseLeftButtonDown += eventDelegate;
                    return null;
                }
            }
            [Serializable]
            internal sealed class ViewboxMouseDownRemoveHandler : FSharpFunc<MouseButtonEventHandler, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public Viewbox eventTarget;
                [DebuggerNonUserCode]
                internal ViewboxMouseDownRemoveHandler(Viewbox eventTarget)
                {
                    this.eventTarget = eventTarget;
                }
                public override Unit Invoke(MouseButtonEventHandler eventDelegate)
                {
                    // As with LostFocus, only the same delegate instance that was added is
                    // removed.
                    this.eventTarget.MouseLeftButtonDown -= eventDelegate;
                    return null;
                }
            }
            [Serializable]
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            [CompilationMapping(SourceConstructFlags.Closure)]
            internal sealed class MouseInvoker
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
                public MouseInvoker(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
                {
                    this.callback = callback;
                }
                internal void Invoke(object sender, MouseButtonEventArgs args)
                {
                    // Applies the curried mouse callback to sender and args in one call and drops
                    // the unit result.
                    FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, sender, args);
                }
            }
            [Serializable]
            internal sealed class MouseHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
            {
                [DebuggerNonUserCode]
                internal MouseHandlerFactory() { }
                public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
                {
                    // Each call yields a distinct delegate around a new MouseInvoker.
                    return new MouseButtonEventHandler(new MouseInvoker(callback).Invoke);
                }

                internal static readonly MouseHandlerFactory Instance = new MouseHandlerFactory();
            }

            [Serializable]
            internal sealed class DoubleClickEditHandler : FSharpFunc<MouseButtonEventArgs, Unit>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public StrokedTextElement @this;
                public override Unit Invoke(MouseButtonEventArgs args)
                {
                    // ClickCount is 2 only on the second press of a double click. A single press
                    // (1) or a third rapid press (3) leaves input as it is, and no case marks the
                    // event handled.
                    if (args.ClickCount == 2)
                    {
                        this.@this.setInputActive(true);
                        return null;
                    }
                    return null;
                }
            }
            [Serializable]
            internal sealed class TextUpdateSpecializer : FSharpTypeFunc
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public StrokedTextElement @this;
                internal TextUpdateSpecializer(StrokedTextElement @this) { this.@this = @this; }
                [DebuggerNonUserCode]
                public override object Specialize<TState>()
                {
                    // Each type instantiation gets a new handler that holds both the element and
                    // this specializer, and the two refer to the same element.
                    return new TextUpdateHandler<TState>(this.@this, this);
                }
            }
            [Serializable]
            internal sealed partial class TextUpdateHandler<TState> : OptimizedClosures.FSharpFunc<string, TState, TState>
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public StrokedTextElement @this;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                public TextUpdateSpecializer specializer;
                internal TextUpdateHandler(StrokedTextElement @this, TextUpdateSpecializer specializer) { this.@this = @this; this.specializer = specializer; }
                /// <summary>
                /// Has the shape of a fold step: for Invoke("abc", s) it redraws the element with
                /// abc, stores abc as _currentText and returns s unchanged. The redraw comes before
                /// the stored text changes, so if updateRenderedText throws, _currentText keeps its
                /// previous value.
                /// </summary>
                public override TState Invoke(string text, TState state) {
                    TextUpdateSpecializer owner = this.specializer;
                    StrokedTextElement element = owner.@this;
                    element.updateRenderedText(text);
                    element._currentText = text;
                    return state;
                }
            }
        }
    }
}
