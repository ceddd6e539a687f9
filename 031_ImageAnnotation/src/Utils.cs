/*
 * Helpers for the annotation UI: walking the WPF visual tree, reading and writing an element's
 * place on a Canvas, rendering the canvas to a bitmap, and wrapping F# functions. The nested
 * adapter classes each hold one F# closure and expose an Invoke method; relayCommand and command
 * turn those methods into the Action and Predicate delegates that RelayCommand takes. createOp
 * wraps two Unit-to-Unit closures as UndoStep and RedoStep. Each step runs its side effect and
 * returns the AnnotationState it was given, unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.FSharp.Core;
using WPFCommonViewModel.Command;

namespace ImageAnnotation
{
  public static class Utils
  {
    /// <summary>
    /// Checks the starting object itself before climbing, and returns None (null) when no
    /// IDrawObject is found.
    /// </summary>
    internal static FSharpOption<IDrawObject> FindDrawObject(DependencyObject visual)
    {
      while (true)
      {
        IDrawObject drawObject = visual as IDrawObject;
        if (drawObject != null)
          return FSharpOption<IDrawObject>.Some(drawObject);
        DependencyObject parent;
        // VisualTreeHelper.GetParent only accepts visuals, so reaching any other kind of object
        // ends the search instead of throwing.
        if (visual is Visual)
          parent = VisualTreeHelper.GetParent(visual);
        else
          parent = null;
        if (parent == null)
          return null;
        visual = parent;
      }
    }

    public static ICommand relayCommand<T>(FSharpFunc<T, Unit> fn)
    {
      // No canExecute predicate is given, so the command's availability is left to RelayCommand.
      return new RelayCommand<T>(new Action<T>(new ActionAdapter<T>(fn).Invoke));
    }

    public static ICommand command<T>(FSharpFunc<T, Unit> execute, FSharpFunc<T, bool> canExecute)
    {
      return new RelayCommand<T>(new Action<T>(new ExecuteAdapter<T>(execute).Invoke), new Predicate<T>(new CanExecuteAdapter<T>(canExecute).Invoke));
    }

    /// The element's place and size on the canvas.
    public static Rect getCanvasRect(FrameworkElement element)
    {
      // Canvas.GetLeft and GetTop give NaN when the property was never set; that case counts as 0.
      // Width and Height are the set values, not ActualWidth or ActualHeight.
      double left = Canvas.GetLeft(element), top = Canvas.GetTop(element);
      return new Rect(double.IsNaN(left) ? 0.0 : left, double.IsNaN(top) ? 0.0 : top, element.Width, element.Height);
    }

    /// The canvas drawn into a bitmap at the image's own size (the canvas shows it at the scale).
    public static System.Windows.Media.Imaging.BitmapSource renderCanvas(double scale, Canvas canvas)
    {
      double width = canvas.ActualWidth, height = canvas.ActualHeight;
      var visual = new DrawingVisual();
      using (var dc = visual.RenderOpen())
      {
        // The canvas shows the image enlarged by scale, so drawing at 1/scale brings it back to
        // image size; e.g. scale 2 on an 800x600 canvas draws at 400x300.
        dc.PushTransform(new ScaleTransform(1.0 / scale, 1.0 / scale));
        // The VisualBrush paints the canvas as it currently looks, including its children, over
        // its full actual size.
        dc.DrawRectangle(new VisualBrush(canvas), null, new Rect(0.0, 0.0, width, height));
      }
      // At 96 DPI one pixel equals one device-independent unit, so the bitmap is width/scale by
      // height/scale, rounded; for the example above, 400x300 pixels.
      var bitmap = new System.Windows.Media.Imaging.RenderTargetBitmap((int)Math.Round(width / scale), (int)Math.Round(height / scale), 96.0, 96.0, PixelFormats.Pbgra32);
      bitmap.Render(visual);
      return bitmap;
    }

    public static DrawOperation createOp(FSharpFunc<Unit, Unit> undo, FSharpFunc<Unit, Unit> redo)
    {
      return new DrawOperation(new UndoStep(undo), new RedoStep(redo));
    }

    /// Finds the first parent of a given type.
    public static FSharpOption<T> findParent<T>(DependencyObject element) where T : DependencyObject
    {
      while (true)
      {
        // Starts from the parent, so unlike FindDrawObject the element itself is never returned;
        // the element must be a Visual or Visual3D for GetParent.
        DependencyObject parent = VisualTreeHelper.GetParent(element);
        T typedParent = parent as T;
        if (typedParent != null)
          return FSharpOption<T>.Some(typedParent);
        if (parent == null)
          return null;
        element = parent;
      }
    }

    /// Maps the current canvas rect to a new canvas element
    /// <param name="rect">the rectangle describing the target canvas element.</param>
    /// <param name="element">the canvas element to to set the canvas.</param>
    public static void setCanvasRect(Rect rect, FrameworkElement element)
    {
      // Reverse of getCanvasRect: sets size and position so that getCanvasRect on the element
      // gives back this rect.
      element.Width = rect.Width;
      element.Height = rect.Height;
      Canvas.SetLeft(element, rect.Left);
      Canvas.SetTop(element, rect.Top);
    }

    internal sealed class ActionAdapter<T>
    {
      public FSharpFunc<T, Unit> fn;

      public ActionAdapter(FSharpFunc<T, Unit> fn)
      {
        this.fn = fn;
      }

      internal void Invoke(T value)
      {
        fn.Invoke(value);
      }
    }

    internal sealed class ExecuteAdapter<T>
    {
      public FSharpFunc<T, Unit> execute;

      public ExecuteAdapter(FSharpFunc<T, Unit> execute)
      {
        this.execute = execute;
      }

      internal void Invoke(T value)
      {
        execute.Invoke(value);
      }
    }

    internal sealed class CanExecuteAdapter<T>
    {
      public FSharpFunc<T, bool> canExecute;

      public CanExecuteAdapter(FSharpFunc<T, bool> canExecute)
      {
        this.canExecute = canExecute;
      }

      internal bool Invoke(T value)
      {
        return canExecute.Invoke(value);
      }
    }

    internal sealed class UndoStep : FSharpFunc<AnnotationState, AnnotationState>
    {
      public FSharpFunc<Unit, Unit> undo;

      internal UndoStep(FSharpFunc<Unit, Unit> undo)
      {
        this.undo = undo;
      }

      public override AnnotationState Invoke(AnnotationState state)
      {
        // null is how C# passes the F# Unit value.
        undo.Invoke(null);
        return state;
      }
    }

    internal sealed class RedoStep : FSharpFunc<AnnotationState, AnnotationState>
    {
      public FSharpFunc<Unit, Unit> redo;

      internal RedoStep(FSharpFunc<Unit, Unit> redo)
      {
        this.redo = redo;
      }

      public override AnnotationState Invoke(AnnotationState state)
      {
        redo.Invoke(null);
        return state;
      }
    }
  }
}
