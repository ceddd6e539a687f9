/*
 * Connects a text annotation element to WPF and control events, and holds the small F# function
 * objects that its editing, styling and undo behaviour run through. Each event becomes an F# event
 * built from three parts: an adder and a remover that attach and detach a .NET delegate, and a
 * shared factory that wraps a curried F# callback (sender, then args) in an adapter delegate. The
 * handlers act on the TextBlockElement they capture. They turn off edit mode on its TextControls,
 * commit pending text, or apply a colour, font size or font family and then raise the matching
 * DrawEvents call. WindowEventWiring and ScrollViewerEventWiring attach the exit-edit-mode
 * handlers to a window or a scroll viewer and keep no subscription, so nothing here detaches them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Control;
using AnnotationControls;
using ImageAnnotation.Adorners;
using ImageAnnotation;
using ImageAnnotation.Elements;
namespace ImageAnnotation.Bindings
{
    internal static partial class TextBlockEventBindings
    {
        /// <summary>
        /// Builds a deferred text change: the text is captured now but applied only when the
        /// returned function is invoked, so calling this alone changes nothing on the element. The
        /// result has the FSharpFunc&lt;Unit, Unit&gt; shape that UndoStep and RedoStep accept.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> CreateTextUpdater(ImageAnnotation.Elements.TextBlockElement @this, string text)
        {
            ImageAnnotation.Elements.TextBlockElement a = @this;
            return new TextUpdater(text, a);
        }

        [System.Serializable()]
        internal sealed class ResizeAdornerFactory : FSharpFunc<Unit, ImageAnnotation.Adorners.ResizeAdorner>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            public override ImageAnnotation.Adorners.ResizeAdorner Invoke(Unit unitVar)
            {
                // CheckThis hands back the reference unchanged but throws an
                // InvalidOperationException when it is still null. A missing contents value
                // therefore surfaces here rather than inside the ResizeAdorner constructor.
                ResizeAdorner a = new ResizeAdorner(LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents), LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents));
                // GetAdornerLayer searches upward from the visual for the nearest AdornerLayer and
                // returns null when none exists. The element must already sit under such a layer
                // for the Add call to work.
                AdornerLayer.GetAdornerLayer((System.Windows.Media.Visual)LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents)).Add(a);
                return a;
            }
        }

        /// <summary>
        /// Adds a handler to the element's Loaded event. The FrameworkElement cast shows that
        /// TextBlockElement derives from it. This class pairs with LoadedHandlerRemover and
        /// RoutedEventHandlerFactory so that Loaded can be used as an F# event.
        /// </summary>
        [System.Serializable()]
        internal sealed class LoadedHandlerAdder : FSharpFunc<RoutedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LoadedHandlerAdder(ImageAnnotation.Elements.TextBlockElement eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            /// <summary>
            /// Returns null because that is how the F# unit value is represented at run time; every
            /// Invoke in this file that returns Unit follows this rule.
            /// </summary>
            public override Unit Invoke(RoutedEventHandler eventDelegate)
            {
                ((System.Windows.FrameworkElement)eventTarget).Loaded += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a delegate from Loaded. Removal matches by delegate identity, so it only takes
        /// effect when given the very instance that LoadedHandlerAdder attached. Removing a
        /// delegate that was never added changes nothing.
        /// </summary>
        [System.Serializable()]
        internal sealed class LoadedHandlerRemover : FSharpFunc<RoutedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LoadedHandlerRemover(ImageAnnotation.Elements.TextBlockElement eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(RoutedEventHandler eventDelegate)
            {
                ((System.Windows.FrameworkElement)eventTarget).Loaded -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Holds a curried F# callback and exposes Invoke with the (sender, args) shape of a
        /// RoutedEventHandler, so a .NET delegate can be bound to a method of this object.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class RoutedEventHandlerAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback;
            public RoutedEventHandlerAdapter(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, RoutedEventArgs delegateArg1)
            {
                // InvokeFast applies sender and args in one call. It takes a direct path when the
                // callback accepts two arguments at once and otherwise applies them one after the
                // other; the result is the same either way.
                FSharpFunc<object, RoutedEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Third part of the Loaded event: it turns an F# callback into a RoutedEventHandler. It
        /// keeps no state of its own, so the single static Instance serves every subscription.
        /// </summary>
        [System.Serializable()]
        internal sealed class RoutedEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>>, RoutedEventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RoutedEventHandlerFactory()
            {
            }
            public override RoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<RoutedEventArgs, Unit>> callback)
            {
                // Each call builds a fresh adapter and delegate. Two calls with the same callback
                // therefore give delegates that do not compare equal, so a later removal must use
                // the delegate returned here.
                return new RoutedEventHandler(new RoutedEventHandlerAdapter(callback).Invoke);
            }
            internal static readonly RoutedEventHandlerFactory Instance = new RoutedEventHandlerFactory();
        }

        [System.Serializable()]
        internal sealed class OnLoadedForwarder : FSharpFunc<System.Windows.RoutedEventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            public override Unit Invoke(RoutedEventArgs args)
            {
                this.@this.onloaded<RoutedEventArgs>(args);
                return null;
            }
        }

        /// <summary>
        /// Passes a chosen colour straight to the captured element's setPaintColor, so a colour
        /// source can be given a plain Color-to-unit function.
        /// </summary>
        [System.Serializable()]
        internal sealed class PaintColorSetter : FSharpFunc<Color, Unit>
        {
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal PaintColorSetter(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(Color c)
            {
                this.@this.setPaintColor(c);
                return null;
            }
        }

        /// <summary>
        /// Forwards each colour to innerHandler and returns its result unchanged. It adds no
        /// behaviour; it only gives the inner function a separate object identity.
        /// </summary>
        [System.Serializable()]
        internal sealed class ColorHandlerWrapper : FSharpFunc<Color, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, Unit> innerHandler;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ColorHandlerWrapper(FSharpFunc<Color, Unit> innerHandler)
            {
                this.innerHandler = innerHandler;
            }
            public override Unit Invoke(Color color)
            {
                return innerHandler.Invoke(color);
            }
        }

        /// <summary>
        /// Applies a two-colour curried handler one argument at a time. Invoking with colour a
        /// yields a function that, given colour b, runs curriedHandler(a)(b). For example, if the
        /// handler stores (a, b) as a pair, calling this with red and then blue stores (red, blue).
        /// </summary>
        [System.Serializable()]
        internal sealed class CurriedColorHandler : FSharpFunc<Color, FSharpFunc<Color, Unit>>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Color, FSharpFunc<Color, Unit>> curriedHandler;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CurriedColorHandler(FSharpFunc<Color, FSharpFunc<Color, Unit>> curriedHandler)
            {
                this.curriedHandler = curriedHandler;
            }
            public override FSharpFunc<Color, Unit> Invoke(Color color)
            {
                // The first colour is applied here, at once, so any work curriedHandler does on
                // its first argument happens before the second colour is known.
                FSharpFunc<Color, Unit> a = curriedHandler.Invoke(color);
                return new ColorHandlerWrapper(a);
            }
        }

        /// <summary>
        /// Turns a side-effect action into a step over AnnotationState. The action runs, and the
        /// incoming state is returned as it is, so for any state s the result is that same s. The
        /// change happens only through the action's side effects.
        /// </summary>
        [System.Serializable()]
        internal sealed class UndoStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> undo;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal UndoStep(FSharpFunc<Unit, Unit> undo)
            {
                this.undo = undo;
            }
            public override AnnotationState Invoke(AnnotationState arg)
            {
                // The action is a Unit-to-Unit function, so it is called with null, the run-time
                // form of unit.
                undo.Invoke((Unit)null);
                return arg; 
            }
        }

        /// <summary>
        /// Redo counterpart of UndoStep, with the same shape: it runs the captured redo action for
        /// its side effect and passes the AnnotationState through unchanged.
        /// </summary>
        [System.Serializable()]
        internal sealed class RedoStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> redo;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal RedoStep(FSharpFunc<Unit, Unit> redo)
            {
                this.redo = redo;
            }
            public override AnnotationState Invoke(AnnotationState arg)
            {
                redo.Invoke((Unit)null);
                return arg; 
            }
        }

        [System.Serializable()]
        internal sealed partial class TextUpdater : FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// The text captured when CreateTextUpdater was called; it is applied on every Invoke,
            /// so repeating the function sets the same value again.
            /// </summary>
            public string text;
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal TextUpdater(string text, ImageAnnotation.Elements.TextBlockElement @this) { this.text = text; this.@this = @this; }
            /// <summary>
            /// Writes the same string to the visible control and to the committed copy. After this
            /// runs the two agree, which is what makes a replayed undo or redo leave no pending
            /// edit behind.
            /// </summary>
            public override Unit Invoke(Unit unitVar1)
            {
                this.@this._controls.Text = text;
                this.@this._committedText = text;
                return null;
            }
        }

        /// <summary>
        /// Adds a plain EventHandler to TextControls.IsEditModeChanged. Together with
        /// EditModeChangedRemover and EventArgsHandlerFactory, it lets that control event be used
        /// as an F# event.
        /// </summary>
        [System.Serializable()]
        internal sealed class EditModeChangedAdder : FSharpFunc<System.EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EditModeChangedAdder(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.IsEditModeChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Detaches a delegate from IsEditModeChanged; it only has an effect for the exact delegate
        /// instance that the adder attached.
        /// </summary>
        [System.Serializable()]
        internal sealed class EditModeChangedRemover : FSharpFunc<System.EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EditModeChangedRemover(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.IsEditModeChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter that gives a curried F# callback over (object, EventArgs) the method shape
        /// required by System.EventHandler.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class EventArgsAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
            public EventArgsAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                // Sender and args reach the callback in delegate order: sender first, then args.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for the IsEditModeChanged event. It builds a new EventArgsAdapter and
        /// EventHandler on each call and shares one stateless Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class EventArgsHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EventArgsHandlerFactory()
            {
            }
            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new EventArgsAdapter(callback).Invoke);
            }
            internal static readonly EventArgsHandlerFactory Instance = new EventArgsHandlerFactory();
        }

        /// <summary>
        /// Commits the captured element's text when an IsEditModeChanged notification arrives. It
        /// reads the current IsEditMode value instead of the event arguments, so the same handler
        /// serves both transitions.
        /// </summary>
        [System.Serializable()]
        internal sealed class CommitOnEditExit : FSharpFunc<EventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal CommitOnEditExit(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(EventArgs args)
            {
                // Only the change out of edit mode commits. If the handler runs while IsEditMode
                // is still true, for example on entering edit mode, it returns without doing
                // anything.
                if (!this.@this._controls.IsEditMode)
                {
                    this.@this.commitTextChanges();
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Applies a colour picked for the text. It commits pending text, sets TextColor on the
        /// controls, then raises raiseSelectSecondaryColor with the element and that colour.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextColorSelector : FSharpFunc<Color, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal TextColorSelector(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(Color color)
            {
                // Committing comes first so that text typed before the style change is committed
                // before the colour is set and announced.
                this.@this.commitTextChanges();
                this.@this._controls.TextColor = color;
                // The element is read through CheckThis, so a null contents reference throws here
                // instead of being sent out with the notification.
                DrawEvents.raiseSelectSecondaryColor(LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents), color);
                return null;
            }
        }

        /// <summary>
        /// Applies a chosen font size. It follows the same three steps as TextColorSelector: commit
        /// pending text, set TextFontSize on the controls, then announce the size through
        /// raiseSelectFontSize. The double is passed on unchanged.
        /// </summary>
        [System.Serializable()]
        internal sealed class FontSizeSelector : FSharpFunc<double, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal FontSizeSelector(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(double size)
            {
                // Commit before the size changes, so text edited up to this point is committed
                // first.
                this.@this.commitTextChanges();
                this.@this._controls.TextFontSize = size;
                DrawEvents.raiseSelectFontSize(LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents), size);
                return null;
            }
        }

        /// <summary>
        /// Applies a chosen FontFamily. It commits pending text, stores the family in
        /// TextFontFamily, and announces it through raiseSelectFontFamily with the element.
        /// </summary>
        [System.Serializable()]
        internal sealed class FontFamilySelector : FSharpFunc<System.Windows.Media.FontFamily, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal FontFamilySelector(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(FontFamily fam)
            {
                // The commit comes first here as well, matching the colour and size selectors.
                this.@this.commitTextChanges();
                this.@this._controls.TextFontFamily = fam;
                DrawEvents.raiseSelectFontFamily(LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents), fam);
                return null;
            }
        }

        /// <summary>
        /// Adds a DependencyPropertyChangedEventHandler to TextControls.TextColorChanged; that
        /// handler's arguments carry the old and new values of the changed property.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextColorChangedAdder : FSharpFunc<System.Windows.DependencyPropertyChangedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextColorChangedAdder(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(DependencyPropertyChangedEventHandler eventDelegate)
            {
                eventTarget.TextColorChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a delegate from TextColorChanged; it only has an effect for the instance that
        /// TextColorChangedAdder attached.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextColorChangedRemover : FSharpFunc<System.Windows.DependencyPropertyChangedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextColorChangedRemover(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(DependencyPropertyChangedEventHandler eventDelegate)
            {
                eventTarget.TextColorChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter that binds a curried F# callback over sender and
        /// DependencyPropertyChangedEventArgs to the DependencyPropertyChangedEventHandler shape
        /// used by TextColorChanged.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class DependencyPropertyChangedAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback;
            public DependencyPropertyChangedAdapter(FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, System.Windows.DependencyPropertyChangedEventArgs delegateArg1)
            {
                // Passes the sender and the change arguments, with their old and new values, to
                // the callback in one application.
                FSharpFunc<object, System.Windows.DependencyPropertyChangedEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for TextColorChanged: each call wraps the callback in a new adapter and
        /// delegate. The static Instance is shared because the factory itself holds nothing.
        /// </summary>
        [System.Serializable()]
        internal sealed class DependencyPropertyChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>>, DependencyPropertyChangedEventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DependencyPropertyChangedHandlerFactory()
            {
            }
            public override DependencyPropertyChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback)
            {
                return new DependencyPropertyChangedEventHandler(new DependencyPropertyChangedAdapter(callback).Invoke);
            }
            internal static readonly DependencyPropertyChangedHandlerFactory Instance = new DependencyPropertyChangedHandlerFactory();
        }

        /// <summary>
        /// Forwards DependencyPropertyChangedEventArgs to innerHandler and returns its result. It
        /// adds no filtering, so every change notification reaches the inner function.
        /// </summary>
        [System.Serializable()]
        internal sealed class DependencyArgsForwarder : FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit> innerHandler;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DependencyArgsForwarder(FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit> innerHandler)
            {
                this.innerHandler = innerHandler;
            }
            public override Unit Invoke(DependencyPropertyChangedEventArgs args)
            {
                return innerHandler.Invoke(args);
            }
        }

        /// <summary>
        /// Adds a handler to TextControls.TextFontSizeChanged, the font-size counterpart of
        /// TextColorChangedAdder.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextFontSizeChangedAdder : FSharpFunc<System.Windows.DependencyPropertyChangedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextFontSizeChangedAdder(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(DependencyPropertyChangedEventHandler eventDelegate)
            {
                eventTarget.TextFontSizeChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from TextFontSizeChanged by delegate identity.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextFontSizeChangedRemover : FSharpFunc<System.Windows.DependencyPropertyChangedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextFontSizeChangedRemover(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(DependencyPropertyChangedEventHandler eventDelegate)
            {
                eventTarget.TextFontSizeChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter for TextFontSizeChanged that gives a curried callback the (sender,
        /// DependencyPropertyChangedEventArgs) method shape.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class DependencyPropertyArgsAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback;
            public DependencyPropertyArgsAdapter(FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, System.Windows.DependencyPropertyChangedEventArgs delegateArg1)
            {
                // The callback gets both arguments in one call through InvokeFast.
                FSharpFunc<object, System.Windows.DependencyPropertyChangedEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for TextFontSizeChanged. It creates a new adapter and delegate for each
        /// subscription from one shared, stateless Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class DependencyPropertyArgsHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>>, DependencyPropertyChangedEventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DependencyPropertyArgsHandlerFactory()
            {
            }
            public override DependencyPropertyChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback)
            {
                return new DependencyPropertyChangedEventHandler(new DependencyPropertyArgsAdapter(callback).Invoke);
            }
            internal static readonly DependencyPropertyArgsHandlerFactory Instance = new DependencyPropertyArgsHandlerFactory();
        }

        /// <summary>
        /// Passes DependencyPropertyChangedEventArgs to innerHandler unchanged, exactly as
        /// DependencyArgsForwarder does.
        /// </summary>
        [System.Serializable()]
        internal sealed class DependencyArgsRelay : FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit> innerHandler;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DependencyArgsRelay(FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit> innerHandler)
            {
                this.innerHandler = innerHandler;
            }
            public override Unit Invoke(DependencyPropertyChangedEventArgs args)
            {
                return innerHandler.Invoke(args);
            }
        }

        /// <summary>
        /// Adds a handler to TextControls.TextFontFamilyChanged, completing the colour, size and
        /// family set of change events.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextFontFamilyChangedAdder : FSharpFunc<System.Windows.DependencyPropertyChangedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextFontFamilyChangedAdder(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(DependencyPropertyChangedEventHandler eventDelegate)
            {
                eventTarget.TextFontFamilyChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from TextFontFamilyChanged; only the instance that was added can be
        /// removed.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextFontFamilyChangedRemover : FSharpFunc<System.Windows.DependencyPropertyChangedEventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextFontFamilyChangedRemover(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(DependencyPropertyChangedEventHandler eventDelegate)
            {
                eventTarget.TextFontFamilyChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter for TextFontFamilyChanged that binds the curried callback to the
        /// DependencyPropertyChangedEventHandler method shape.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class DependencyPropertyEventAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback;
            public DependencyPropertyEventAdapter(FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, System.Windows.DependencyPropertyChangedEventArgs delegateArg1)
            {
                // Sender first, then the change arguments, in a single InvokeFast application.
                FSharpFunc<object, System.Windows.DependencyPropertyChangedEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for TextFontFamilyChanged, with a new adapter per call and one shared
        /// Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class DependencyPropertyEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>>, DependencyPropertyChangedEventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DependencyPropertyEventHandlerFactory()
            {
            }
            public override DependencyPropertyChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>> callback)
            {
                return new DependencyPropertyChangedEventHandler(new DependencyPropertyEventAdapter(callback).Invoke);
            }
            internal static readonly DependencyPropertyEventHandlerFactory Instance = new DependencyPropertyEventHandlerFactory();
        }

        /// <summary>
        /// Passes DependencyPropertyChangedEventArgs straight to innerHandler and returns its unit
        /// result, like the other two forwarders.
        /// </summary>
        [System.Serializable()]
        internal sealed class DependencyArgsPassthrough : FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit> innerHandler;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DependencyArgsPassthrough(FSharpFunc<System.Windows.DependencyPropertyChangedEventArgs, Unit> innerHandler)
            {
                this.innerHandler = innerHandler;
            }
            public override Unit Invoke(DependencyPropertyChangedEventArgs args)
            {
                return innerHandler.Invoke(args);
            }
        }

        /// <summary>
        /// Adds a plain EventHandler to TextControls.TextSizeChanged, the event that
        /// FitHeightToContent reacts to.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextSizeChangedAdder : FSharpFunc<System.EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextSizeChangedAdder(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.TextSizeChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from TextSizeChanged by delegate identity.
        /// </summary>
        [System.Serializable()]
        internal sealed class TextSizeChangedRemover : FSharpFunc<System.EventHandler, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public AnnotationControls.TextControls eventTarget;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TextSizeChangedRemover(AnnotationControls.TextControls eventTarget)
            {
                this.eventTarget = eventTarget;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                eventTarget.TextSizeChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter that gives a curried callback over (object, EventArgs) the EventHandler shape
        /// for TextSizeChanged.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class EventArgsEventAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
            public EventArgsEventAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                // Both delegate arguments reach the callback through one InvokeFast call.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for TextSizeChanged, with a fresh adapter per call and one shared
        /// Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class EventArgsEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EventArgsEventHandlerFactory()
            {
            }
            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new EventArgsEventAdapter(callback).Invoke);
            }
            internal static readonly EventArgsEventHandlerFactory Instance = new EventArgsEventHandlerFactory();
        }

        /// <summary>
        /// Keeps the element tall enough for its text. When the text size changes, MinHeight is
        /// raised to the current ActualHeight and Height is set to NaN, so WPF sizes the element to
        /// its content. MinHeight only grows: with MinHeight 40 and ActualHeight 56 it becomes 56,
        /// while with ActualHeight 30 nothing changes.
        /// </summary>
        [System.Serializable()]
        internal sealed class FitHeightToContent : FSharpFunc<EventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal FitHeightToContent(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(EventArgs args)
            {
                // A strict comparison: when MinHeight already equals ActualHeight, no property is
                // written, which avoids layout work that would change nothing.
                if (((System.Windows.FrameworkElement)LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents)).MinHeight < ((System.Windows.FrameworkElement)LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents)).ActualHeight)
                {
                    ((System.Windows.FrameworkElement)LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents)).MinHeight = ((System.Windows.FrameworkElement)LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents)).ActualHeight;
                    ((System.Windows.FrameworkElement)LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.Elements.TextBlockElement>(this.@this.@this.contents)).Height = Double.NaN;
                    // Double.NaN is WPF's Auto value for Height, so a fixed height set earlier,
                    // for example by resizing, stops applying and MinHeight becomes the floor.
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Adds a handler to Window.Deactivated, which WPF raises when the window stops being the
        /// active window.
        /// </summary>
        [System.Serializable()]
        internal sealed class DeactivatedAdder : FSharpFunc<EventHandler, Unit>
        {
            public System.Windows.Window window;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DeactivatedAdder(System.Windows.Window window)
            {
                this.window = window;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                window.Deactivated += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from Window.Deactivated; only the delegate instance that was added can
        /// be removed.
        /// </summary>
        [System.Serializable()]
        internal sealed class DeactivatedRemover : FSharpFunc<EventHandler, Unit>
        {
            public System.Windows.Window window;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DeactivatedRemover(System.Windows.Window window)
            {
                this.window = window;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                window.Deactivated -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter that binds a curried F# callback over (object, EventArgs) to the EventHandler
        /// shape of Window.Deactivated.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class WindowEventAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
            public WindowEventAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                // Sender and args are applied to the callback together.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for Deactivated. Each call makes a new adapter and delegate, and the
        /// shared Instance holds no state.
        /// </summary>
        [System.Serializable()]
        internal sealed class WindowEventHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WindowEventHandlerFactory()
            {
            }
            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new WindowEventAdapter(callback).Invoke);
            }
            internal static readonly WindowEventHandlerFactory Instance = new WindowEventHandlerFactory();
        }

        [System.Serializable()]
        internal sealed partial class ExitEditModeOnDeactivate : FSharpFunc<EventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal ExitEditModeOnDeactivate(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            /// <summary>
            /// When the window loses activation, edit mode is turned off on the element's controls.
            /// CommitOnEditExit acts on that same false IsEditMode value.
            /// </summary>
            public override Unit Invoke(EventArgs args)
            {
                this.@this._controls.IsEditMode = false;
                return null;
            }
        }

        /// <summary>
        /// Adds a SizeChangedEventHandler to the window's SizeChanged event, which fires when its
        /// rendered size changes.
        /// </summary>
        [System.Serializable()]
        internal sealed class SizeChangedAdder : FSharpFunc<SizeChangedEventHandler, Unit>
        {
            public System.Windows.Window window;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SizeChangedAdder(System.Windows.Window window)
            {
                this.window = window;
            }
            public override Unit Invoke(SizeChangedEventHandler eventDelegate)
            {
                window.SizeChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from the window's SizeChanged event by delegate identity.
        /// </summary>
        [System.Serializable()]
        internal sealed class SizeChangedRemover : FSharpFunc<SizeChangedEventHandler, Unit>
        {
            public System.Windows.Window window;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SizeChangedRemover(System.Windows.Window window)
            {
                this.window = window;
            }
            public override Unit Invoke(SizeChangedEventHandler eventDelegate)
            {
                window.SizeChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter that binds a curried callback over sender and SizeChangedEventArgs to the
        /// SizeChangedEventHandler shape.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class SizeChangedEventAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>> callback;
            public SizeChangedEventAdapter(FSharpFunc<object, FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, System.Windows.SizeChangedEventArgs delegateArg1)
            {
                // The callback receives the size change arguments after the sender, in a single
                // application.
                FSharpFunc<object, System.Windows.SizeChangedEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for window SizeChanged, with one shared Instance and a new adapter per
        /// call.
        /// </summary>
        [System.Serializable()]
        internal sealed class SizeChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>>, SizeChangedEventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SizeChangedHandlerFactory()
            {
            }
            public override SizeChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>> callback)
            {
                return new SizeChangedEventHandler(new SizeChangedEventAdapter(callback).Invoke);
            }
            internal static readonly SizeChangedHandlerFactory Instance = new SizeChangedHandlerFactory();
        }

        [System.Serializable()]
        internal sealed partial class ExitEditModeOnResize : FSharpFunc<System.Windows.SizeChangedEventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal ExitEditModeOnResize(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            /// <summary>
            /// Any window resize ends edit mode; the old and new sizes in args are ignored.
            /// </summary>
            public override Unit Invoke(SizeChangedEventArgs args)
            {
                this.@this._controls.IsEditMode = false;
                return null;
            }
        }

        /// <summary>
        /// Adds a handler to Window.LocationChanged, which fires when the window moves on screen.
        /// </summary>
        [System.Serializable()]
        internal sealed class LocationChangedAdder : FSharpFunc<EventHandler, Unit>
        {
            public System.Windows.Window window;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LocationChangedAdder(System.Windows.Window window)
            {
                this.window = window;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                window.LocationChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from Window.LocationChanged; it only affects the delegate the adder
        /// attached.
        /// </summary>
        [System.Serializable()]
        internal sealed class LocationChangedRemover : FSharpFunc<EventHandler, Unit>
        {
            public System.Windows.Window window;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LocationChangedRemover(System.Windows.Window window)
            {
                this.window = window;
            }
            public override Unit Invoke(EventHandler eventDelegate)
            {
                window.LocationChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter that gives a curried callback over (object, EventArgs) the EventHandler shape
        /// for LocationChanged.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class LocationEventAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback;
            public LocationEventAdapter(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, EventArgs delegateArg1)
            {
                // Sender and args go to the callback in one InvokeFast call.
                FSharpFunc<object, EventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for LocationChanged, building a new adapter and delegate each time from
        /// one stateless Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class LocationHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<EventArgs, Unit>>, EventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LocationHandlerFactory()
            {
            }
            public override EventHandler Invoke(FSharpFunc<object, FSharpFunc<EventArgs, Unit>> callback)
            {
                return new EventHandler(new LocationEventAdapter(callback).Invoke);
            }
            internal static readonly LocationHandlerFactory Instance = new LocationHandlerFactory();
        }

        [System.Serializable()]
        internal sealed partial class ExitEditModeOnMove : FSharpFunc<EventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal ExitEditModeOnMove(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            /// <summary>
            /// Moving the window ends edit mode. As with resize and deactivation, the event
            /// arguments are not inspected.
            /// </summary>
            public override Unit Invoke(EventArgs args)
            {
                this.@this._controls.IsEditMode = false;
                return null;
            }
        }

        /// <summary>
        /// Given a window, subscribes the captured element to three of the window's events so that
        /// deactivating, resizing or moving it leaves edit mode. Each Invoke adds a new set of
        /// subscriptions, so wiring the same window twice runs each handler twice per event.
        /// </summary>
        [System.Serializable()]
        internal sealed class WindowEventWiring : FSharpFunc<Window, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal WindowEventWiring(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(System.Windows.Window window)
            {
                // CreateEvent joins the adder, remover and delegate factory into an F# event.
                // AddToObservable subscribes the handler and keeps no disposable, so the remover
                // is never reached from this code.
                CommonExtensions.AddToObservable<EventArgs>((IObservable<EventArgs>)RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(new DeactivatedAdder(window), new DeactivatedRemover(window), WindowEventHandlerFactory.Instance), new ExitEditModeOnDeactivate(this.@this));
                // SizeChanged needs its own delegate type and factory because its arguments are
                // SizeChangedEventArgs rather than plain EventArgs.
                CommonExtensions.AddToObservable<SizeChangedEventArgs>((IObservable<SizeChangedEventArgs>)RuntimeHelpers.CreateEvent<SizeChangedEventHandler, SizeChangedEventArgs>(new SizeChangedAdder(window), new SizeChangedRemover(window), SizeChangedHandlerFactory.Instance), new ExitEditModeOnResize(this.@this));
                // LocationChanged uses EventArgs, so it follows the same pattern as the
                // Deactivated wiring above, with its own adder, remover and factory.
                CommonExtensions.AddToObservable<EventArgs>((IObservable<EventArgs>)RuntimeHelpers.CreateEvent<EventHandler, EventArgs>(new LocationChangedAdder(window), new LocationChangedRemover(window), LocationHandlerFactory.Instance), new ExitEditModeOnMove(this.@this));
                return null;
            }
        }

        /// <summary>
        /// Adds a ScrollChangedEventHandler to a ScrollViewer's ScrollChanged event.
        /// </summary>
        [System.Serializable()]
        internal sealed class ScrollChangedAdder : FSharpFunc<ScrollChangedEventHandler, Unit>
        {
            public ScrollViewer sv;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ScrollChangedAdder(ScrollViewer sv)
            {
                this.sv = sv;
            }
            public override Unit Invoke(ScrollChangedEventHandler eventDelegate)
            {
                sv.ScrollChanged += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Removes a handler from the ScrollViewer's ScrollChanged event by delegate identity.
        /// </summary>
        [System.Serializable()]
        internal sealed class ScrollChangedRemover : FSharpFunc<ScrollChangedEventHandler, Unit>
        {
            public ScrollViewer sv;
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ScrollChangedRemover(ScrollViewer sv)
            {
                this.sv = sv;
            }
            public override Unit Invoke(ScrollChangedEventHandler eventDelegate)
            {
                sv.ScrollChanged -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapter that binds a curried callback over sender and ScrollChangedEventArgs to the
        /// ScrollChangedEventHandler shape.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [System.Serializable()]
        internal sealed class ScrollChangedEventAdapter
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<ScrollChangedEventArgs, Unit>> callback;
            public ScrollChangedEventAdapter(FSharpFunc<object, FSharpFunc<System.Windows.Controls.ScrollChangedEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, System.Windows.Controls.ScrollChangedEventArgs delegateArg1)
            {
                // Sender and scroll arguments are applied together; the sender can be an ancestor
                // rather than the element that scrolled, which is why ExitEditModeOnScroll checks
                // OriginalSource.
                FSharpFunc<object, System.Windows.Controls.ScrollChangedEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory for ScrollChanged, with a new adapter per subscription and one shared
        /// Instance.
        /// </summary>
        [System.Serializable()]
        internal sealed class ScrollChangedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ScrollChangedEventArgs, Unit>>, ScrollChangedEventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ScrollChangedHandlerFactory()
            {
            }
            public override ScrollChangedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ScrollChangedEventArgs, Unit>> callback)
            {
                return new ScrollChangedEventHandler(new ScrollChangedEventAdapter(callback).Invoke);
            }
            internal static readonly ScrollChangedHandlerFactory Instance = new ScrollChangedHandlerFactory();
        }

        [System.Serializable()]
        internal sealed partial class ExitEditModeOnScroll : FSharpFunc<ScrollChangedEventArgs, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            /// <summary>
            /// The scroll viewer this handler was attached to, kept so that scroll events raised by
            /// other elements can be told apart from its own.
            /// </summary>
            public ScrollViewer sv;
            internal ExitEditModeOnScroll(ImageAnnotation.Elements.TextBlockElement @this, ScrollViewer sv) { this.@this = @this; this.sv = sv; }
            /// <summary>
            /// ScrollChanged is a bubbling routed event, so scrolling in a nested ScrollViewer (for
            /// example inside a list in the content) also reaches this handler. Only scrolls whose
            /// OriginalSource is sv itself end edit mode.
            /// </summary>
            public override Unit Invoke(ScrollChangedEventArgs args)
            {
                // GenericEqualityIntrinsic on two objects falls back to Equals. For a
                // ScrollViewer, which adds no Equals override of its own in WPF, this is a
                // reference comparison with sv.
                if (LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<object>(((RoutedEventArgs)args).OriginalSource, sv))
                {
                    this.@this._controls.IsEditMode = false;
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Given a ScrollViewer, subscribes the captured element so that scrolling that viewer ends
        /// edit mode. Like WindowEventWiring, it attaches a new handler on each Invoke and keeps
        /// nothing to detach it.
        /// </summary>
        [System.Serializable()]
        internal sealed class ScrollViewerEventWiring : FSharpFunc<ScrollViewer, Unit>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public ImageAnnotation.Elements.TextBlockElement @this;
            internal ScrollViewerEventWiring(ImageAnnotation.Elements.TextBlockElement @this) { this.@this = @this; }
            public override Unit Invoke(ScrollViewer sv)
            {
                // The same sv is given to the adder, the remover and the handler, so the
                // OriginalSource check compares against the viewer whose event is being handled.
                CommonExtensions.AddToObservable<ScrollChangedEventArgs>((IObservable<ScrollChangedEventArgs>)RuntimeHelpers.CreateEvent<ScrollChangedEventHandler, ScrollChangedEventArgs>(new ScrollChangedAdder(sv), new ScrollChangedRemover(sv), ScrollChangedHandlerFactory.Instance), new ExitEditModeOnScroll(this.@this, sv));
                return null;
            }
        }
    }
}
