/*
 * A text-box annotation with a colored background whose text, background, text color, font size
 * and font family changes are turned into operations for an undo record. The constructor builds
 * the TextControls child, paints it white, prepares a lazy resize adorner and defers most wiring
 * to Loaded. There, onloaded subscribes to the child's edit-mode, text-color, font and size
 * events, and hooks an enclosing Window and ScrollViewer when they exist. Committed text lives in
 * _committedText. commitTextChanges compares it with the control's text and raises an operation
 * with undo and redo steps. OperationStarted and OperationEnded must come as a pair: the first
 * saves the edit mode and pins the height, and the second restores the mode, refocuses the text
 * box and reports whether the child exceeds 10 by 10.
 */
using AnnotationControls;
using ImageAnnotation.Adorners;
using ImageAnnotation.Bindings;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ImageAnnotation.Elements
{
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public class TextBlockElement : Border, IDrawObject
    {
        /// <summary>
        /// Self-reference; commitTextChanges and onloaded pass it, after CheckThis, to the event
        /// and undo helpers instead of this.
        /// </summary>
        internal FSharpRef<TextBlockElement> @this;
        internal TextControls _controls;
        /// <summary>
        /// Created on the first Value read in OnSelected or OnDeselected.
        /// </summary>
        internal Lazy<ResizeAdorner> _adorner;
        /// <summary>
        /// Text as of the last commit; starts empty and is compared with the control's live text by
        /// commitTextChanges.
        /// </summary>
        internal string _committedText;
        /// <summary>
        /// Edit mode saved by OperationStarted and put back by OperationEnded; it means nothing
        /// outside that pair.
        /// </summary>
        internal bool _isEditMode;
        internal int initializationState;

        /// <summary>
        /// setPaintColor is called directly, not through the PaintColor setter, so the initial
        /// white background records no undo step and is applied before initializationState is
        /// raised.
        /// </summary>
        public TextBlockElement()
        {
            @this = new FSharpRef<TextBlockElement>(this);
            _controls = new TextControls();
            Child = _controls;
            setPaintColor(Colors.White);
            var adornerFactory = new TextBlockEventBindings.ResizeAdornerFactory { @this = this };
            _adorner = new Lazy<ResizeAdorner>(() => adornerFactory.Invoke(null));
            _committedText = "";
            initializationState = 1;
            var onLoaded = new TextBlockEventBindings.OnLoadedForwarder { @this = this };
            // Subscriptions wait for Loaded because onloaded looks up parent Window and
            // ScrollViewer elements, which the element can only have once it is placed in a tree.
            Loaded += (sender, args) => onLoaded.Invoke(args);
        }

        /// <summary>
        /// Passes straight through to the child. Any undo record for a font change comes from the
        /// TextFontFamilyChanged subscription made in onloaded, not from this setter.
        /// </summary>
        public FontFamily TextFontFamily
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return null;
                }
                else
                {
                    return _controls.TextFontFamily;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                    _controls.TextFontFamily = value;
                }
            }
        }

        /// <summary>
        /// Passes straight through to the child, like TextFontFamily; undo recording for size comes
        /// from the subscription in onloaded.
        /// </summary>
        public double TextFontSize
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return 0.0;
                }
                else
                {
                    return _controls.TextFontSize;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                    _controls.TextFontSize = value;
                }
            }
        }

        void IDrawObject.OperationStarted()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
                // Pins Height to the current rendered height and lowers MinHeight to 0, so the
                // height is now explicit and may shrink to zero. The edit mode is saved before it
                // is turned off for the duration of the operation.
                Height = base.ActualHeight;
                base.MinHeight = 0.0;
                _isEditMode = _controls.IsEditMode;
                _controls.IsEditMode = false;
            }
        }

        bool IDrawObject.OperationEnded()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
                return false;
            }
            else
            {
                // Restores the mode saved by OperationStarted and refocuses the text box, ignoring
                // whether focus succeeded.
                _controls.IsEditMode = _isEditMode;
                bool ignore = _controls.TextBox.Focus();
                // Measures the child controls, not this border. For example, 120 by 10 returns
                // false because 10 is not above 10.
                return _controls.ActualWidth > 10.0 && _controls.ActualHeight > 10.0;
            }
        }

        bool IDrawObject.IsVisible
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return false;
                }
                else
                {
                    return base.Visibility == Visibility.Visible;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                    // Hiding deselects first, which also leaves edit mode and hides the adorner,
                    // then raises AnnotationCountChanged from this element.
                    if (value)
                    {
                        Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((IDrawObject)this).OnDeselected();
                        Visibility = Visibility.Hidden;
                        UIElement sender = this;
                        RoutedEventArgs args = new RoutedEventArgs();
                        DrawEvents.raiseEvent(sender, DrawObjectEvent.AnnotationCountChangedEvent, args);
                    }
                }
            }
        }

        void IDrawObject.OnDeselected()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
                // A deselected element drops to z-index 0, and its text box can no longer take
                // focus or hits, so its text cannot be clicked into until it is selected again.
                Panel.SetZIndex(this, 0);
                _controls.TextBox.Focusable = false;
                _controls.TextBox.IsHitTestVisible = false;
                _controls.IsEditMode = false;
                _adorner.Value.Visibility = Visibility.Hidden;
            }
        }

        void IDrawObject.OnSelected()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
                _controls.TextBox.Focusable = true;
                _controls.TextBox.IsHitTestVisible = true;
                _adorner.Value.Visibility = Visibility.Visible;
                // Int32.MaxValue places the selected element above siblings in the same panel that
                // have lower z-indexes. It then raises a select-secondary-color event carrying its
                // current text color.
                Panel.SetZIndex(this, 0x7fffffff);
                DrawEvents.raiseSelectSecondaryColor(this, _controls.TextColor);
            }
        }

        Color IDrawObject.PaintColor
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return default(Color);
                }
                else
                {
                    // Relies on TextBackground being a SolidColorBrush, as setPaintColor always
                    // creates.
                    return ((SolidColorBrush)_controls.TextBackground).Color;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                    // Captures the old color before any change, then passes old and new to the
                    // curried function that ElementHelper.updateWithUndo builds around
                    // PaintColorSetter. Unlike a direct setPaintColor call, this path goes through
                    // that helper.
                    Color oldValue = ((IDrawObject)this).PaintColor;
                    FSharpFunc<Color, FSharpFunc<Color, Unit>> update = ElementHelper.updateWithUndo<Color>(this, new TextBlockEventBindings.PaintColorSetter(this));
                    FSharpFunc<Color, Color>.InvokeFast<Unit>(new TextBlockEventBindings.CurriedColorHandler(update), oldValue, value);
                }
            }
        }

        Color IDrawObject.SecondaryColor
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return default(Color);
                }
                else
                {
                    // The secondary color here is the child's text color itself, not a separately
                    // stored field as in the other elements.
                    return _controls.TextColor;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                    _controls.TextColor = value;
                }
            }
        }

        void IDrawObject.Translate(Point offset)
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
                // Adds to the Canvas Left/Top values, which must already have been set; an unset
                // value is NaN and stays NaN.
                Canvas.SetLeft(this, Canvas.GetLeft(this) + offset.X);
                Canvas.SetTop(this, Canvas.GetTop(this) + offset.Y);
            }
        }

        FSharpOption<ToolMode> IDrawObject.Tool
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return null;
                }
                else
                {
                    // This element reports the Callout tool mode.
                    return FSharpOption<ToolMode>.Some(ToolMode.Callout);
                }
            }
        }

        bool IDrawObject.IsAnnotation
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Uses an ordinal comparison; when the committed and live text match, nothing is raised
        /// and no undo step is added.
        /// </summary>
        internal void commitTextChanges()
        {
            if (!string.Equals(_committedText, _controls.Text))
            {
                string v1 = _committedText;
                string v2 = _controls.Text;
                _controls.Text = v2;
                _committedText = v2;
                // Undo applies the previous committed text and redo reapplies the new one, each
                // through an updater bound to this element. For example, committing "Hi" over ""
                // gives undo to "" and redo to "Hi".
                DrawOperation operation = new DrawOperation(new TextBlockEventBindings.UndoStep(TextBlockEventBindings.CreateTextUpdater(this, v1)), new TextBlockEventBindings.RedoStep(TextBlockEventBindings.CreateTextUpdater(this, v2)));
                TextBlockElement t = LanguagePrimitives.IntrinsicFunctions.CheckThis<TextBlockElement>(this.@this.contents);
                // The operation is raised from the element reached through the self-reference,
                // after CheckThis.
                DrawEvents.raiseOperationCompleted(t, operation);
            }
        }

        /// <summary>
        /// Subscriptions are made in this order: edit-mode changes go to CommitOnEditExit, and
        /// text-color, font-size and font-family changes each go through
        /// undoableDependencyPropChanged with a selector for that property type. Size changes go to
        /// FitHeightToContent, and Window and ScrollViewer wiring follow last.
        /// </summary>
        internal void onloaded<T>(T args)
        {
            TextControls _controls = this._controls;
            CommonExtensions.AddToObservable(RuntimeHelpers.CreateEvent(new TextBlockEventBindings.EditModeChangedAdder(_controls), new TextBlockEventBindings.EditModeChangedRemover(_controls), TextBlockEventBindings.EventArgsHandlerFactory.Instance), new TextBlockEventBindings.CommitOnEditExit(this));
            FSharpFunc<Color, Unit> f1 = new TextBlockEventBindings.TextColorSelector(this);
            FSharpFunc<double, Unit> f2 = new TextBlockEventBindings.FontSizeSelector(this);
            FSharpFunc<FontFamily, Unit> f3 = new TextBlockEventBindings.FontFamilySelector(this);
            _controls = this._controls;
            IEvent<DependencyPropertyChangedEventHandler, DependencyPropertyChangedEventArgs> events1 = RuntimeHelpers.CreateEvent(new TextBlockEventBindings.TextColorChangedAdder(_controls), new TextBlockEventBindings.TextColorChangedRemover(_controls), TextBlockEventBindings.DependencyPropertyChangedHandlerFactory.Instance);
            // Each property handler pairs this element with a selector of the matching type
            // (Color, double or FontFamily), so a change raised by the child is turned into an
            // operation on this element.
            FSharpFunc<DependencyPropertyChangedEventArgs, Unit> h1 = ElementHelper.undoableDependencyPropChanged<Color>(LanguagePrimitives.IntrinsicFunctions.CheckThis<TextBlockElement>(this.@this.contents), f1);
            CommonExtensions.AddToObservable(events1, new TextBlockEventBindings.DependencyArgsForwarder(h1));
            _controls = this._controls;
            IEvent<DependencyPropertyChangedEventHandler, DependencyPropertyChangedEventArgs> events2 = RuntimeHelpers.CreateEvent(new TextBlockEventBindings.TextFontSizeChangedAdder(_controls), new TextBlockEventBindings.TextFontSizeChangedRemover(_controls), TextBlockEventBindings.DependencyPropertyArgsHandlerFactory.Instance);
            FSharpFunc<DependencyPropertyChangedEventArgs, Unit> h2 = ElementHelper.undoableDependencyPropChanged<double>(LanguagePrimitives.IntrinsicFunctions.CheckThis<TextBlockElement>(this.@this.contents), f2);
            CommonExtensions.AddToObservable(events2, new TextBlockEventBindings.DependencyArgsRelay(h2));
            _controls = this._controls;
            IEvent<DependencyPropertyChangedEventHandler, DependencyPropertyChangedEventArgs> events3 = RuntimeHelpers.CreateEvent(new TextBlockEventBindings.TextFontFamilyChangedAdder(_controls), new TextBlockEventBindings.TextFontFamilyChangedRemover(_controls), TextBlockEventBindings.DependencyPropertyEventHandlerFactory.Instance);
            FSharpFunc<DependencyPropertyChangedEventArgs, Unit> h3 = ElementHelper.undoableDependencyPropChanged<FontFamily>(LanguagePrimitives.IntrinsicFunctions.CheckThis<TextBlockElement>(this.@this.contents), f3);
            CommonExtensions.AddToObservable(events3, new TextBlockEventBindings.DependencyArgsPassthrough(h3));
            _controls = this._controls;
            // Size changes in the child are routed to FitHeightToContent, which is separate from
            // the height pinning done in OperationStarted.
            CommonExtensions.AddToObservable(RuntimeHelpers.CreateEvent(new TextBlockEventBindings.TextSizeChangedAdder(_controls), new TextBlockEventBindings.TextSizeChangedRemover(_controls), TextBlockEventBindings.EventArgsEventHandlerFactory.Instance), new TextBlockEventBindings.FitHeightToContent(this));
            // findParent returns an option, and OptionModule.Iterate runs the wiring only for
            // Some, so an element with no Window or ScrollViewer above it simply skips that step.
            OptionModule.Iterate(new TextBlockEventBindings.WindowEventWiring(this), Utils.findParent<Window>(LanguagePrimitives.IntrinsicFunctions.CheckThis<TextBlockElement>(this.@this.contents)));
            OptionModule.Iterate(new TextBlockEventBindings.ScrollViewerEventWiring(this), Utils.findParent<ScrollViewer>(LanguagePrimitives.IntrinsicFunctions.CheckThis<TextBlockElement>(this.@this.contents)));
        }

        /// <summary>
        /// Always installs a SolidColorBrush, which keeps the PaintColor getter's cast valid; this
        /// method by itself records nothing for undo.
        /// </summary>
        internal void setPaintColor(Color c)
        {
            _controls.TextBackground = new SolidColorBrush(c);
        }
    }
}
