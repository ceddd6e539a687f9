using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace ImageAnnotation {
  public static class Edit {
    internal static FSharpFunc<Unit, Unit> MakeVisibilityAction(IDrawObject drawObj, bool value) {
      return new SetVisibility(drawObj, value);
    }

    public static AnnotationState deleteSelection(AnnotationState state) {
      var obj = state.selectedObjectValue;

      if (null != obj) {
        var value = obj.Value;
        value.IsVisible = false;
        var op = new DrawOperation(
          new UndoStep(MakeVisibilityAction(value, true)),
          new RedoStep(MakeVisibilityAction(value, false)));
        var s = Selection.deselect(state);
        return new AnnotationState(s.canvasValue, s.scaleValue, s.enableResizeValue, s.resizerValue, s.colorValue, s.secondaryColorValue,
          s.calloutFontFamilyValue, s.calloutFontSizeValue, s.toolModeValue, s.selectedObjectValue,
          FSharpList<DrawOperation>.Cons(op, state.undoValue), FSharpList<DrawOperation>.Empty);
      }
      else {
        return state;
      }
    }

    public static AnnotationState selectColor(Color color, AnnotationState state) {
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
      return SeqModule.Length(
        SeqModule.Filter<IDrawObject>(VisibleAnnotationFilter.Instance, ((Panel)state.canvasValue).Children.Cast<IDrawObject>()));
    }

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
