/*
 * Holds the annotation editor's state as F# style records. AnnotationState groups the canvas,
 * scale, resize settings, colours, callout font, tool mode, selected object and the undo and redo
 * histories, and exposes them through get-only properties over internal fields. Each history is an
 * F# list of DrawOperation, and each DrawOperation pairs two functions that take a whole
 * AnnotationState and return another. Both types print themselves with F# structured formatting.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace ImageAnnotation
{
    /// <summary>
    /// NoComparison and NoEquality stop F# code from using structural comparison or equality on
    /// this type.
    /// </summary>
    [Serializable, NoComparison, NoEquality]
    public sealed class AnnotationState
    {
        internal Canvas canvasValue;
        internal double scaleValue;
        internal bool enableResizeValue;
        /// <summary>
        /// An F# option: None stands for no resizer element, Some wraps one.
        /// </summary>
        internal FSharpOption<FrameworkElement> resizerValue;
        internal Color colorValue;
        internal Color secondaryColorValue;
        internal FontFamily calloutFontFamilyValue;
        internal double calloutFontSizeValue;
        internal ToolMode toolModeValue;
        internal FSharpOption<IDrawObject> selectedObjectValue;
        /// <summary>
        /// F# lists are immutable, so adding to a history means building a new list, which with
        /// get-only properties needs either a new AnnotationState or a write to these internal
        /// fields.
        /// </summary>
        internal FSharpList<DrawOperation> undoValue;
        internal FSharpList<DrawOperation> redoValue;

        /// <summary>
        /// Stores every argument as given, with no checks, so null or out-of-range values pass
        /// through.
        /// </summary>
        public AnnotationState(Canvas canvas, double scale, bool enableResize, FSharpOption<FrameworkElement> resizer, Color color, Color secondaryColor, FontFamily calloutFontFamily, double calloutFontSize, ToolMode toolMode, FSharpOption<IDrawObject> selectedObject, FSharpList<DrawOperation> undo, FSharpList<DrawOperation> redo)
        {
            canvasValue = canvas;
            scaleValue = scale;
            enableResizeValue = enableResize;
            resizerValue = resizer;
            colorValue = color;
            secondaryColorValue = secondaryColor;
            calloutFontFamilyValue = calloutFontFamily;
            calloutFontSizeValue = calloutFontSize;
            toolModeValue = toolMode;
            selectedObjectValue = selectedObject;
            undoValue = undo;
            redoValue = redo;
        }

        public Canvas Canvas { get { return canvasValue; } }
        public double Scale { get { return scaleValue; } }
        public bool EnableResize { get { return enableResizeValue; } }
        public FSharpOption<FrameworkElement> Resizer { get { return resizerValue; } }
        public Color Color { get { return colorValue; } }
        public Color SecondaryColor { get { return secondaryColorValue; } }
        public FontFamily CalloutFontFamily { get { return calloutFontFamilyValue; } }
        public double CalloutFontSize { get { return calloutFontSizeValue; } }
        public ToolMode ToolMode { get { return toolModeValue; } }
        public FSharpOption<IDrawObject> SelectedObject { get { return selectedObjectValue; } }
        public FSharpList<DrawOperation> Undo { get { return undoValue; } }
        public FSharpList<DrawOperation> Redo { get { return redoValue; } }

        public override string ToString()
        {
            // PrintFormatToString with "%+A" yields a function from AnnotationState to string,
            // which is then invoked on this object.
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AnnotationState, string>>(
                new PrintfFormat<FSharpFunc<AnnotationState, string>, Unit, string, string, AnnotationState>("%+A")).Invoke(this);
        }
    }

    [Serializable, NoComparison, NoEquality]
    public sealed class DrawOperation
    {
        /// <summary>
        /// Each function takes the current state and returns the state after the step is reversed
        /// or reapplied.
        /// </summary>
        internal FSharpFunc<AnnotationState, AnnotationState> undoAction;
        internal FSharpFunc<AnnotationState, AnnotationState> redoAction;

        public DrawOperation(FSharpFunc<AnnotationState, AnnotationState> undo, FSharpFunc<AnnotationState, AnnotationState> redo)
        {
            undoAction = undo;
            redoAction = redo;
        }

        public FSharpFunc<AnnotationState, AnnotationState> Undo { get { return undoAction; } }
        public FSharpFunc<AnnotationState, AnnotationState> Redo { get { return redoAction; } }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DrawOperation, string>>(
                new PrintfFormat<FSharpFunc<DrawOperation, string>, Unit, string, string, DrawOperation>("%+A")).Invoke(this);
        }
    }
}
