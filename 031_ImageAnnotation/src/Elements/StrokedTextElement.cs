/*
 * A bordered text annotation whose child control both takes typed input and shows committed text
 * as outlined vector glyphs. The constructor builds that control, a lazily created resize adorner,
 * and two handlers: the input box losing focus goes to a commit handler, and pressing the left
 * button on the rendered text goes to an edit handler. setInputActive switches which of the two
 * parts is visible. onTextChanged turns a new string into glyph geometry, stores it in
 * _currentText and raises a routed OperationCompleted event that carries state transforms built
 * from the old and new text. The outline stroke is the PaintColor, selection shows or hides the
 * adorner, and hiding the element raises AnnotationCountChanged.
 */
using AnnotationControls;
using ImageAnnotation.Adorners;
using ImageAnnotation.Bindings;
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
    public class StrokedTextElement : Border, IDrawObject
    {
        /// <summary>
        /// Self-reference set first in the constructor; onTextChanged raises its event through this
        /// reference, after CheckThis, rather than through this directly.
        /// </summary>
        internal FSharpRef<StrokedTextElement> @this;
        /// <summary>
        /// The child StrokedText control; its InputTextBox, RenderedText, TextFillPath and
        /// TextBorderPath parts are read and written throughout the class.
        /// </summary>
        internal StrokedText _control;
        /// <summary>
        /// Built only on the first read of Value, which both OnSelected and OnDeselected perform,
        /// so no adorner exists until the first selection change.
        /// </summary>
        internal Lazy<ResizeAdorner> _dragAdorner;
        /// <summary>
        /// Last text accepted by onTextChanged. It starts empty, so any first non-empty string
        /// counts as a change.
        /// </summary>
        internal string _currentText;
        internal Color storedSecondaryColor;
        internal int initializationState;

        /// <summary>
        /// The self-reference and child control are created before the adorner factory and handlers
        /// capture this, and initializationState is raised before the handlers are attached.
        /// </summary>
        public StrokedTextElement()
        {
            @this = new FSharpRef<StrokedTextElement>(this);
            _control = new StrokedText();
            Child = _control;
            var adornerFactory = new StrokedTextBindings.StrokedTextAdornerFactory { @this = this };
            _dragAdorner = new Lazy<ResizeAdorner>(() => adornerFactory.Invoke(null));
            _currentText = "";
            initializationState = 1;
            var commit = new StrokedTextBindings.TextCommitHandler { @this = this };
            var edit = new StrokedTextBindings.DoubleClickEditHandler { @this = this };
            // LostFocus on the input box feeds the commit handler, and MouseLeftButtonDown on the
            // rendered glyphs feeds the edit handler; both handler objects hold a reference to
            // this element.
            _control.InputTextBox.LostFocus += (sender, args) => commit.Invoke(args);
            _control.RenderedText.MouseLeftButtonDown += (sender, args) => edit.Invoke(args);
            // The element starts in input mode: the text box is visible and the rendered glyphs
            // are collapsed.
            setInputActive(true);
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
                    // Showing only changes Visibility. Hiding deselects, hides, then raises
                    // AnnotationCountChanged from this element so listeners see one fewer visible
                    // annotation.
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
                // Reading Value here may create the adorner just to hide it.
                _dragAdorner.Value.Visibility = Visibility.Hidden;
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
                _dragAdorner.Value.Visibility = Visibility.Visible;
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
                // Returns true only when both rendered sides exceed 10 units; for example, 40 wide
                // by 8 high returns false because the height is not above 10.
                return this.ActualHeight > 10.0 && this.ActualWidth > 10.0;
            }
        }

        void IDrawObject.OperationStarted()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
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
                Canvas.SetLeft(this, Canvas.GetLeft(this) + offset.X);
                Canvas.SetTop(this, Canvas.GetTop(this) + offset.Y);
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
                    // The cast requires Stroke to be a SolidColorBrush, which holds once the
                    // setter below has run.
                    return ((SolidColorBrush)_control.TextBorderPath.Stroke).Color;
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
                    // A new brush on every set; only the outline path takes this color, not the
                    // fill.
                    _control.TextBorderPath.Stroke = new SolidColorBrush(value);
                }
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
                    return FSharpOption<ToolMode>.Some(ToolMode.StrokedText);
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
                    // Returns the stored value only; nothing in this class draws with it.
                    return storedSecondaryColor;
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
                    storedSecondaryColor = value;
                }
            }
        }

        /// <summary>
        /// Collapsed rather than Hidden, so the inactive part takes no layout space and the border
        /// sizes to the active part alone.
        /// </summary>
        internal Visibility boolToVis(bool isVisible)
        {
            if (isVisible)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Exactly one part is visible at a time: true shows the input box and collapses the
        /// rendered text, and false does the reverse.
        /// </summary>
        internal void setInputActive(bool active)
        {
            StrokedTextElement strokedTextElement = this;
            _control.RenderedText.Visibility = strokedTextElement.boolToVis(!active);
            _control.InputTextBox.Visibility = strokedTextElement.boolToVis(active);
        }

        /// <summary>
        /// Builds glyph outlines for the text in Impact at size 16, left to right, with the origin
        /// at (0,0). Only the geometry is kept, so the red brush passed to FormattedText never
        /// shows.
        /// </summary>
        internal void updateRenderedText(string text)
        {
            FormattedText formattedText = new FormattedText(text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Impact"), 16.0, Brushes.Red);
            Geometry v = formattedText.BuildGeometry(default(Point));
            PathGeometry geom = new PathGeometry();
            geom.AddGeometry(v);
            // The fill and border paths share one geometry, so the same shapes are drawn once
            // filled and once stroked.
            _control.TextFillPath.Data = geom;
            _control.TextBorderPath.Data = geom;
        }

        internal void onTextChanged(string newText)
        {
            string oldText = _currentText;
            // An ordinal string comparison: the same text does nothing, so repeating a commit
            // without edits raises no operation.
            if (!string.Equals(newText, oldText))
            {
                // The specializer is generic over the state type. Each Specialize call yields a
                // function from a string to an AnnotationState transform, used once for the old
                // text and once for the new.
                FSharpTypeFunc f = new StrokedTextBindings.TextUpdateSpecializer(this);
                updateRenderedText(newText);
                // The geometry is rebuilt before _currentText changes, and oldText was captured
                // earlier, so the transform pair below still sees the previous value.
                _currentText = newText;
                FSharpTypeFunc passDraw = f;
                // The operation's first transform is built from the old text and its second from
                // the new text, in that order.
                OperationCompletedEventArgs args = new OperationCompletedEventArgs(new DrawOperation(((FSharpFunc<string, FSharpFunc<AnnotationState, AnnotationState>>)passDraw.Specialize<AnnotationState>()).Invoke(oldText), ((FSharpFunc<string, FSharpFunc<AnnotationState, AnnotationState>>)passDraw.Specialize<AnnotationState>()).Invoke(newText)));
                args.RoutedEvent = DrawObjectEvent.OperationCompletedEvent;
                // The event is routed from the element reached through the self-reference, which
                // CheckThis validates before use.
                LanguagePrimitives.IntrinsicFunctions.CheckThis<StrokedTextElement>(this.@this.contents).RaiseEvent(args);
            }
        }
    }
}
