/*
 * Turns canvas, controller and dependency-property events into updates on an AnnotationControl,
 * and wraps the control's undo, redo, delete and resize operations as callable function objects.
 * The canvas handlers and the count updater reach the control through a shared FSharpRef cell that
 * is read on every call, so the cell can be filled after the handler is built. StateChangedHandler
 * passes an AnnotationCountUpdater to the controller's checkFunc; the updater then writes the
 * annotation count back onto the control from the state it receives. The static callback classes
 * pass the changed object straight to static AnnotationControl methods, so they keep no reference
 * to a control.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.FSharp.Control;

namespace ImageAnnotation.Bindings
{
  internal static partial class EventBindings
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static int CurrentGeneration;
    [System.Serializable]
    internal sealed class SelectionChangedHandler : FSharpFunc<ImageAnnotation.AnnotationCanvasSelectionChangedEventArgs, Unit>
    {
      /// <summary>
      /// Cell holding the target control; its contents are read at call time, not when the handler
      /// is created.
      /// </summary>
      public FSharpRef<ImageAnnotation.AnnotationControl> @this;
      public override Unit Invoke(ImageAnnotation.AnnotationCanvasSelectionChangedEventArgs args)
      {
        // CheckThis checks that the cell has been filled before the control is used; the cell is
        // read again for each later property access.
        ImageAnnotation.AnnotationControl control = LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.AnnotationControl>(this.@this.contents);
        FSharpOption<ImageAnnotation.ToolMode> toolMode = args.toolModeId;
        // DefaultValue keeps the current ToolMode when args.toolModeId is None and uses the
        // carried mode when it is Some, so a selection with no tool mode leaves the tool
        // unchanged.
        control.ToolMode = OptionModule.DefaultValue<ImageAnnotation.ToolMode>(LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.AnnotationControl>(this.@this.contents).ToolMode, toolMode);
        // The colour is always copied, even when no tool mode came with the selection.
        LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.AnnotationControl>(this.@this.contents).Color = args.color;
        return null;
      }
    }
    [System.Serializable]
    internal sealed class SecondaryColorHandler : FSharpFunc<ImageAnnotation.SelectSecondaryColorEventArgs, Unit>
    {
      public FSharpRef<ImageAnnotation.AnnotationControl> @this;
      public override Unit Invoke(ImageAnnotation.SelectSecondaryColorEventArgs args)
      {
        // Copies the chosen secondary colour straight onto the control, with no check of the
        // value.
        LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.AnnotationControl>(this.@this.contents).SecondaryColor = args.color;
        return null;
      }
    }
    [System.Serializable]
    internal sealed class CalloutFontSizeHandler : FSharpFunc<ImageAnnotation.SelectCalloutFontSizeEventArgs, Unit>
    {
      public FSharpRef<ImageAnnotation.AnnotationControl> @this;
      public override Unit Invoke(ImageAnnotation.SelectCalloutFontSizeEventArgs args)
      {
        // Copies the chosen callout font size onto the control as given.
        LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.AnnotationControl>(this.@this.contents).CalloutFontSize = args.size;
        return null;
      }
    }
    [System.Serializable]
    internal sealed class CalloutFontFamilyHandler : FSharpFunc<ImageAnnotation.SelectCalloutFontFamilyEventArgs, Unit>
    {
      public FSharpRef<ImageAnnotation.AnnotationControl> @this;
      public override Unit Invoke(ImageAnnotation.SelectCalloutFontFamilyEventArgs args)
      {
        // Copies the chosen callout font family onto the control as given.
        LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.AnnotationControl>(this.@this.contents).CalloutFontFamily = args.family;
        return null;
      }
    }
    [System.Serializable]
    internal sealed class ObjectCreatedHandler
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ImageAnnotation.AnnotationControl @this;
      /// <summary>
      /// The (sender, args) shape lets this be attached as an ordinary .NET event handler; the
      /// sender is dropped.
      /// </summary>
      internal void Invoke(object _arg1, ImageAnnotation.ObjectCreatedEventArgs args)
      {
        // Raises the control's own drawObjectCreatedEvent with the same args, so the control's
        // subscribers see objects the canvas created.
        this.@this.drawObjectCreatedEvent.Trigger(args);
      }
    }
    [System.Serializable]
    internal sealed partial class AnnotationCountUpdater : FSharpFunc<ImageAnnotation.AnnotationState, Unit>
    {
      public FSharpRef<ImageAnnotation.AnnotationControl> @this;
      /// <summary>
      /// Takes the same cell as the handler that builds it, so both always refer to the same
      /// control.
      /// </summary>
      internal AnnotationCountUpdater(FSharpRef<ImageAnnotation.AnnotationControl> @this) { this.@this = @this; }
      public override Unit Invoke(ImageAnnotation.AnnotationState s)
      {
        // The count comes from Edit.annotationCount applied to the state passed in, not from
        // anything stored on the control.
        LanguagePrimitives.IntrinsicFunctions.CheckThis<ImageAnnotation.AnnotationControl>(this.@this.contents).AnnotationCount = ImageAnnotation.Edit.annotationCount(s);
        return null;
      }
    }
    [System.Serializable]
    internal sealed class StateChangedHandler
    {
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      public ImageAnnotation.AnnotationControl @this;
      public FSharpRef<ImageAnnotation.AnnotationControl> this0;
      internal void Invoke(object _arg3, RoutedEventArgs _arg2)
      {
        // Builds a new updater on every state change and passes it to the controller's checkFunc,
        // which decides when and with what state it runs; the routed event arguments are not used.
        this.@this.controller.checkFunc.Invoke(new AnnotationCountUpdater(this.this0));
      }
    }
    /// <summary>
    /// Each of these classes has the (DependencyObject, DependencyPropertyChangedEventArgs) shape
    /// of a WPF property-changed callback and forwards to a matching static method on
    /// AnnotationControl.
    /// </summary>
    [System.Serializable]
    internal static class ToolModeChangedCallback
    {
      internal static void Invoke(DependencyObject delegateArg0, DependencyPropertyChangedEventArgs delegateArg1) => ImageAnnotation.AnnotationControl.ToolModeChanged(delegateArg0, delegateArg1);
    }
    [System.Serializable]
    internal static class ColorChangedCallback
    {
      internal static void Invoke(DependencyObject delegateArg0, DependencyPropertyChangedEventArgs delegateArg1) => ImageAnnotation.AnnotationControl.ColorChanged(delegateArg0, delegateArg1);
    }
    [System.Serializable]
    internal static class SecondaryColorChangedCallback
    {
      internal static void Invoke(DependencyObject delegateArg0, DependencyPropertyChangedEventArgs delegateArg1) => ImageAnnotation.AnnotationControl.SecondaryColorChanged(delegateArg0, delegateArg1);
    }
    [System.Serializable]
    internal static class CalloutFontSizeChangedCallback
    {
      internal static void Invoke(DependencyObject delegateArg0, DependencyPropertyChangedEventArgs delegateArg1) => ImageAnnotation.AnnotationControl.CalloutFontSizeChanged(delegateArg0, delegateArg1);
    }
    [System.Serializable]
    internal static class CalloutFontFamilyChangedCallback
    {
      internal static void Invoke(DependencyObject delegateArg0, DependencyPropertyChangedEventArgs delegateArg1) => ImageAnnotation.AnnotationControl.CalloutFontFamilyChanged(delegateArg0, delegateArg1);
    }
    [System.Serializable]
    internal static class BackgroundImageChangedCallback
    {
      internal static void Invoke(DependencyObject delegateArg0, DependencyPropertyChangedEventArgs delegateArg1) => ImageAnnotation.AnnotationControl.BackgroundImageChanged(delegateArg0, delegateArg1);
    }
    [System.Serializable]
    internal static class BackgroundScaleChangedCallback
    {
      internal static void Invoke(DependencyObject delegateArg0, DependencyPropertyChangedEventArgs delegateArg1) => ImageAnnotation.AnnotationControl.BackgroundScaleChanged(delegateArg0, delegateArg1);
    }
    [System.Serializable]
    internal sealed class ToolModeSetter : FSharpFunc<ImageAnnotation.ToolMode, Unit>
    {
      /// <summary>
      /// Unlike the canvas handlers, this and the classes below hold the control directly rather
      /// than through a cell.
      /// </summary>
      public ImageAnnotation.AnnotationControl @this;
      internal ToolModeSetter(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override Unit Invoke(ImageAnnotation.ToolMode m)
      {
        // Assigns the mode through the control's ToolMode property, the same path the selection
        // handler uses.
        this.@this.ToolMode = m;
        return null;
      }
    }
    [System.Serializable]
    internal sealed class UndoAction : FSharpFunc<Unit, Unit>
    {
      public ImageAnnotation.AnnotationControl @this;
      internal UndoAction(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override Unit Invoke(Unit unitVar)
      {
        // The action classes return null, which is how an F# unit result is represented.
        this.@this.Undo();
        return null;
      }
    }
    [System.Serializable]
    internal sealed class CanUndoFunc : FSharpFunc<Unit, bool>
    {
      public ImageAnnotation.AnnotationControl @this;
      internal CanUndoFunc(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override bool Invoke(Unit unitVar)
      {
        // Pairs with UndoAction and reports the control's CanUndo result unchanged.
        return this.@this.CanUndo();
      }
    }
    [System.Serializable]
    internal sealed class RedoAction : FSharpFunc<Unit, Unit>
    {
      public ImageAnnotation.AnnotationControl @this;
      internal RedoAction(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override Unit Invoke(Unit unitVar)
      {
        this.@this.Redo();
        return null;
      }
    }
    [System.Serializable]
    internal sealed class CanRedoFunc : FSharpFunc<Unit, bool>
    {
      public ImageAnnotation.AnnotationControl @this;
      internal CanRedoFunc(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override bool Invoke(Unit unitVar)
      {
        // Pairs with RedoAction and reports the control's CanRedo result unchanged.
        return this.@this.CanRedo();
      }
    }
    [System.Serializable]
    internal sealed class DeleteSelectionAction : FSharpFunc<Unit, Unit>
    {
      public ImageAnnotation.AnnotationControl @this;
      internal DeleteSelectionAction(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override Unit Invoke(Unit unitVar)
      {
        this.@this.DeleteSelection();
        return null;
      }
    }
    [System.Serializable]
    internal sealed class CanDeleteSelectionFunc : FSharpFunc<Unit, bool>
    {
      public ImageAnnotation.AnnotationControl @this;
      internal CanDeleteSelectionFunc(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override bool Invoke(Unit unitVar)
      {
        // Pairs with DeleteSelectionAction and reports the control's CanDeleteSelection result
        // unchanged.
        return this.@this.CanDeleteSelection();
      }
    }
    [System.Serializable]
    internal sealed class ResizeCanvasAction : FSharpFunc<Size, Unit>
    {
      public ImageAnnotation.AnnotationControl @this;
      internal ResizeCanvasAction(ImageAnnotation.AnnotationControl @this) { this.@this = @this; }
      public override Unit Invoke(Size arg00)
      {
        // Passes the requested Size to ResizeCanvas as given; no limits are applied here.
        this.@this.ResizeCanvas(arg00);
        return null;
      }
    }
  }
}
