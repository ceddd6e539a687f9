/*
 * Drags a draw object as an async workflow and records the whole move as one undoable operation.
 * executeAsync delays DragWorkflow, which marks the operation as started and lets
 * DragHelper.handleDragAsync feed pointer positions to DragTranslator. DragTranslator moves the
 * object step by step and keeps the last position in a ref cell that it shares with
 * AfterDragContinuation. When the drag finishes, the continuation reads that cell to get the total
 * displacement from dragStart. A move of at least one unit becomes an undo/redo pair of opposite
 * translations, while a shorter one is reverted and the state is returned unchanged.
 */
using System.Windows;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace ImageAnnotation 
{
  public static class MoveOperation {
    internal static FSharpFunc<Unit, Unit> MakeTranslation(IDrawObject drawObj, double x, double y) {
      return new TranslateAction(drawObj, x, y);
    }

    /// <summary>
    /// Nothing runs until the returned async is started, because Delay defers DragWorkflow.Invoke.
    /// </summary>
    public static FSharpAsync<AnnotationState> executeAsync(AnnotationState state, IDrawObject drawObj, Point dragStart) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new DragWorkflow(state, drawObj, dragStart));
    }

    internal sealed class DragTranslator : FSharpFunc<Point, Unit> {
      public IDrawObject drawObj;
      public FSharpRef<Point> lastPos;

      internal DragTranslator(IDrawObject drawObj, FSharpRef<Point> lastPos) {
        this.drawObj = drawObj;
        this.lastPos = lastPos;
      }

      /// <summary>
      /// Moves by the change since the previous position, e.g. last (10,10) and pos (13,14)
      /// translate by (3,4) and store (13,14).
      /// </summary>
      public override Unit Invoke(Point pos) {
        var v = pos - lastPos.contents;
        lastPos.contents = pos;
        drawObj.Translate(new Point(v.X, v.Y));
        return null;
      }
    }

    internal sealed class MoveUndoStep : FSharpFunc<AnnotationState, AnnotationState> {
      public FSharpFunc<Unit, Unit> undo;

      internal MoveUndoStep(FSharpFunc<Unit, Unit> undo) {
        this.undo = undo;
      }

      public override AnnotationState Invoke(AnnotationState arg) {
        undo.Invoke(null);
        return arg;
      }
    }

    internal sealed class MoveRedoStep : FSharpFunc<AnnotationState, AnnotationState> {
      public FSharpFunc<Unit, Unit> redo;

      internal MoveRedoStep(FSharpFunc<Unit, Unit> redo) {
        this.redo = redo;
      }

      public override AnnotationState Invoke(AnnotationState arg) {
        redo.Invoke(null);
        return arg;
      }
    }

    internal sealed class AfterDragContinuation : FSharpFunc<Unit, FSharpAsync<AnnotationState>> {
      public AnnotationState state;
      public IDrawObject drawObj;
      public Point dragStart;
      public FSharpRef<Point> lastPos;

      internal AfterDragContinuation(AnnotationState state, IDrawObject drawObj, Point dragStart, FSharpRef<Point> lastPos) {
        this.state = state;
        this.drawObj = drawObj;
        this.dragStart = dragStart;
        this.lastPos = lastPos;
      }

      public override FSharpAsync<AnnotationState> Invoke(Unit arg) {
        drawObj.OperationEnded();
        // The sum of every step equals the final position minus dragStart, e.g. (3,4) with length
        // 5.
        var moveDiff = lastPos.contents - dragStart;

        // Treats movement shorter than one unit as no move.
        if (moveDiff.Length >= 1d) {
          var undoOp = new DrawOperation(
            new MoveUndoStep(MakeTranslation(drawObj, -moveDiff.X, -moveDiff.Y)),
            new MoveRedoStep(MakeTranslation(drawObj, moveDiff.X, moveDiff.Y)));
          // Keeps the selection and clears the redo list, as every newly recorded operation does.
          var newState = new AnnotationState(state.canvasValue, state.scaleValue, state.enableResizeValue, state.resizerValue, state.colorValue, state.secondaryColorValue,
            state.calloutFontFamilyValue, state.calloutFontSizeValue, state.toolModeValue, state.selectedObjectValue,
            FSharpList<DrawOperation>.Cons(undoOp, state.undoValue), FSharpList<DrawOperation>.Empty);
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(newState);
        }
        else {
          // E.g. a diff of (0.5,0.3), length about 0.58, is translated back by (-0.5,-0.3).
          drawObj.Translate(new Point(-moveDiff.X, -moveDiff.Y)); // 元の位置に戻る
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(state);
        }
      }
    }

    internal sealed class DragWorkflow : FSharpFunc<Unit, FSharpAsync<AnnotationState>> {
      public AnnotationState state;
      public IDrawObject drawObj;
      public Point dragStart;

      internal DragWorkflow(AnnotationState state, IDrawObject drawObj, Point dragStart) {
        this.state = state;
        this.drawObj = drawObj;
        this.dragStart = dragStart;
      }

      public override FSharpAsync<AnnotationState> Invoke(Unit unitVar) {
        // A fresh ref cell is made on each run so that separate drags do not share a position.
        var lastPos = new FSharpRef<Point>(dragStart);
        var translator = new DragTranslator(drawObj, lastPos);
        drawObj.OperationStarted();
        var drag = DragHelper.handleDragAsync(state.canvasValue, translator);
        var continuation = new AfterDragContinuation(state, drawObj, dragStart, lastPos);
        // The continuation runs only after the drag's async completes.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(drag, continuation);
      }
    }

    /// <summary>
    /// Replays a fixed offset; the move operation stores one instance with the negated offset for
    /// undo and one with the positive offset for redo.
    /// </summary>
    internal sealed class TranslateAction : FSharpFunc<Unit, Unit> {
      public IDrawObject drawObj;
      public double x;
      public double y;

      internal TranslateAction(IDrawObject drawObj, double x, double y) {
        this.drawObj = drawObj;
        this.x = x;
        this.y = y;
      }

      public override Unit Invoke(Unit unitVar) {
        drawObj.Translate(new Point(x, y));
        return null;
      }
    }
  }
}
