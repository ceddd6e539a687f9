/*
 * Applies edits to an AnnotationState by building a new state with the changed fields copied over,
 * while the side effects land on the canvas and the draw objects themselves. Deleting only hides
 * the selected object and records a DrawOperation whose undo and redo steps switch its visibility
 * back and forth. Undo and redo pop an operation from one list, run its step and push it onto the
 * other list. Recording a new operation clears the redo list, and replacing the image clears both
 * lists. The nested function classes are the callbacks handed to the F# library and to
 * DrawOperation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace ImageAnnotation {
  public static class Edit {
    /// <summary>
    /// Captures the object and flag so the visibility change can be replayed later by an UndoStep
    /// or RedoStep.
    /// </summary>
    internal static FSharpFunc<Unit, Unit> MakeVisibilityAction(IDrawObject drawObj, bool value) {
      return new SetVisibility(drawObj, value);
    }

    public static AnnotationState deleteSelection(AnnotationState state) {
      // This is an F# option, so null means nothing is selected.
      var obj = state.selectedObjectValue;

      if (null != obj) {
        var value = obj.Value;
        // The object stays among the canvas children and is only hidden, which lets the undo step
        // show it again.
        value.IsVisible = false;
        var op = new DrawOperation(
          new UndoStep(MakeVisibilityAction(value, true)),
          new RedoStep(MakeVisibilityAction(value, false)));
        // Deselects before building the result so the hidden object is not left selected; the
        // other fields come from s, but the undo list comes from the incoming state.
        var s = Selection.deselect(state);
        // Pushing the new operation clears the redo list, since redoing older steps after a fresh
        // edit would replay stale history.
        return new AnnotationState(s.canvasValue, s.scaleValue, s.enableResizeValue, s.resizerValue, s.colorValue, s.secondaryColorValue,
          s.calloutFontFamilyValue, s.calloutFontSizeValue, s.toolModeValue, s.selectedObjectValue,
          FSharpList<DrawOperation>.Cons(op, state.undoValue), FSharpList<DrawOperation>.Empty);
      }
      else {
        // With no selection nothing is hidden or recorded, and the same state instance is
        // returned.
        return state;
      }
    }

    public static AnnotationState selectColor(Color color, AnnotationState state) {
      // Recolours the selected object if there is one; no undo operation is recorded for this.
      OptionModule.Iterate<IDrawObject>(new SetPaintColor(color), state.selectedObjectValue);
      return new AnnotationState(state.canvasValue, state.scaleValue, state.enableResizeValue, state.resizerValue, color, state.secondaryColorValue,
        state.calloutFontFamilyValue, state.calloutFontSizeValue, state.toolModeValue, state.selectedObjectValue, state.undoValue, state.redoValue);
    }

    public static AnnotationState selectSecondaryColor(Color color, AnnotationState state) {
      OptionModule.Iterate<IDrawObject>(new SetSecondaryColor(color), state.selectedObjectValue);
      return new AnnotationState(state.canvasValue, state.scaleValue, state.enableResizeValue, state.resizerValue, state.colorValue, color,
        state.calloutFontFamilyValue, state.calloutFontSizeValue, state.toolModeValue, state.selectedObjectValue, state.undoValue, state.redoValue);
    }

    public static int annotationCount(AnnotationState state) {
      // Every canvas child, including the image added by resetImage, must implement IDrawObject or
      // the cast throws during enumeration; deleted objects are still children, so the IsVisible
      // test keeps them out of the count.
      return SeqModule.Length(
        SeqModule.Filter<IDrawObject>(VisibleAnnotationFilter.Instance, ((Panel)state.canvasValue).Children.Cast<IDrawObject>()));
    }

    /// <summary>
    /// Copies every field except the tool, the callout font family and size, and the two operation
    /// lists.
    /// </summary>
    static AnnotationState with(AnnotationState s, ToolMode tool, FontFamily family, double size, FSharpList<DrawOperation> undo, FSharpList<DrawOperation> redo) {
      return new AnnotationState(s.canvasValue, s.scaleValue, s.enableResizeValue, s.resizerValue, s.colorValue, s.secondaryColorValue,
        family, size, tool, s.selectedObjectValue, undo, redo);
    }

    /// Takes back the last operation; it goes to the redo list.
    public static AnnotationState undo(AnnotationState state) {
      // An empty undo list returns the same instance unchanged.
      if (state.undoValue.IsEmpty)
        return state;
      var op = state.undoValue.Head;
      // The step runs on a deselected state; UndoStep hands that state back untouched after
      // running its action.
      var s = op.undoAction.Invoke(Selection.deselect(state));
      // Moves the operation across, e.g. undo [A; B] and redo [] become undo [B] and redo [A].
      return with(s, s.toolModeValue, s.calloutFontFamilyValue, s.calloutFontSizeValue, state.undoValue.Tail, FSharpList<DrawOperation>.Cons(op, state.redoValue));
    }

    /// Does again the last operation taken back; it goes back to the undo list.
    public static AnnotationState redo(AnnotationState state) {
      if (state.redoValue.IsEmpty)
        return state;
      var op = state.redoValue.Head;
      // Same pattern as undo, mirrored: redo [A] and undo [B] become redo [] and undo [A; B].
      var s = op.redoAction.Invoke(Selection.deselect(state));
      return with(s, s.toolModeValue, s.calloutFontFamilyValue, s.calloutFontSizeValue, FSharpList<DrawOperation>.Cons(op, state.undoValue), state.redoValue.Tail);
    }

    public static AnnotationState changeTool(ToolMode mode, AnnotationState state) {
      return with(state, mode, state.calloutFontFamilyValue, state.calloutFontSizeValue, state.undoValue, state.redoValue);
    }

    public static AnnotationState changeFontSize(double size, AnnotationState state) {
      return with(state, state.toolModeValue, state.calloutFontFamilyValue, size, state.undoValue, state.redoValue);
    }

    public static AnnotationState changeFontFamily(FontFamily family, AnnotationState state) {
      return with(state, state.toolModeValue, family, state.calloutFontSizeValue, state.undoValue, state.redoValue);
    }

    /// A new background image shown at the scale: the annotations, the selection and the undo and redo lists go.
    public static AnnotationState resetImage(ImageSource src, double scale, AnnotationState state) {
      var canvas = state.canvasValue;
      // The canvas is changed in place and the same instance goes into the result; its old
      // annotations are removed, so the undo history referring to them is dropped below.
      canvas.Children.Clear();
      // E.g. an 800 by 600 source at scale 0.5 gives a 400 by 300 image, and the canvas takes that
      // size.
      var image = new ImageAnnotation.Elements.ImageElement { Source = src, Width = src.Width * scale, Height = src.Height * scale };
      Canvas.SetLeft(image, 0.0);
      Canvas.SetTop(image, 0.0);
      canvas.Children.Add(image);
      canvas.Width = image.Width;
      canvas.Height = image.Height;
      // Null clears the selection.
      return new AnnotationState(canvas, scale, state.enableResizeValue, state.resizerValue, state.colorValue, state.secondaryColorValue,
        state.calloutFontFamilyValue, state.calloutFontSizeValue, state.toolModeValue, null, FSharpList<DrawOperation>.Empty, FSharpList<DrawOperation>.Empty);
    }

    /// <summary>
    /// Adapts a unit action into a state step: it runs the action for its side effect and returns
    /// the state it was given.
    /// </summary>
    internal sealed class UndoStep : FSharpFunc<AnnotationState, AnnotationState> {
      public FSharpFunc<Unit, Unit> undo;

      internal UndoStep(FSharpFunc<Unit, Unit> undo) {
        this.undo = undo;
      }

      public override AnnotationState Invoke(AnnotationState arg) {
        undo.Invoke(null);
        return arg;
      }
    }

    internal sealed class RedoStep : FSharpFunc<AnnotationState, AnnotationState> {
      public FSharpFunc<Unit, Unit> redo;

      internal RedoStep(FSharpFunc<Unit, Unit> redo) {
        this.redo = redo;
      }

      public override AnnotationState Invoke(AnnotationState arg) {
        redo.Invoke(null);
        return arg;
      }
    }

    internal sealed class SetVisibility : FSharpFunc<Unit, Unit> {
      public IDrawObject drawObj;
      public bool value;

      internal SetVisibility(IDrawObject drawObj, bool value) {
        this.drawObj = drawObj;
        this.value = value;
      }

      /// <summary>
      /// Returns null, which stands for F#'s unit value.
      /// </summary>
      public override Unit Invoke(Unit unitVar) {
        drawObj.IsVisible = value;
        return null;
      }
    }

    internal sealed class SetPaintColor : FSharpFunc<IDrawObject, Unit> {
      public Color color;

      internal SetPaintColor(Color color) {
        this.color = color;
      }

      public override Unit Invoke(IDrawObject s) {
        s.PaintColor = color;
        return null;
      }
    }

    internal sealed class SetSecondaryColor : FSharpFunc<IDrawObject, Unit> {
      public Color color;

      internal SetSecondaryColor(Color color) {
        this.color = color;
      }

      public override Unit Invoke(IDrawObject s) {
        s.SecondaryColor = color;
        return null;
      }
    }

    /// <summary>
    /// Stateless, so one shared instance is enough.
    /// </summary>
    internal sealed class VisibleAnnotationFilter : FSharpFunc<IDrawObject, bool> {
      internal VisibleAnnotationFilter() {
      }

      public override bool Invoke(IDrawObject child) {
        return child.IsAnnotation && child.IsVisible;
      }

      internal static readonly VisibleAnnotationFilter Instance = new VisibleAnnotationFilter();
    }
  }
}
