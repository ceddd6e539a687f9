/*
 * Declares the routed events, event args, handler delegates, the IDrawObject contract and the
 * ToolMode enum used by the annotation drawing objects. The static constructor of
 * RoutedEventRegistry registers seven bubbling routed events with WPF's EventManager, all owned by
 * DrawObjectEvent, and stores each into a DrawObjectEvent field. After each store it raises
 * DrawObjectEvent.initStage with a volatile write, so the stage number counts the fields already
 * filled. ApplyCropEventArgs and OperationCompletedEventArgs pass their routed event to the base
 * constructor. The other routed args types leave it for the raiser to set.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Microsoft.FSharp.Core;

namespace ImageAnnotation.Bindings
{
  internal static class RoutedEventRegistry
  {
    internal static int RegistrationCount;

    /// <summary>
    /// A static constructor runs at most once, which matters because EventManager rejects a second
    /// registration of the same name for the same owner type.
    /// </summary>
    static RoutedEventRegistry()
    {
      DrawObjectEvent._operationCompleted = EventManager.RegisterRoutedEvent("OperationCompleted", RoutingStrategy.Bubble, typeof(OperationCompletedEventHandler), typeof(DrawObjectEvent));
      // The volatile write comes after the field store, so a thread that sees stage 1 through a
      // volatile read also sees _operationCompleted; the same holds for each later stage.
      Volatile.Write(ref DrawObjectEvent.initStage, 1);
      DrawObjectEvent._selectCalloutFontFamily = EventManager.RegisterRoutedEvent("SelectCalloutFontFamily", RoutingStrategy.Bubble, typeof(SelectCalloutFontFamilyEventHandler), typeof(DrawObjectEvent));
      Volatile.Write(ref DrawObjectEvent.initStage, 2);
      DrawObjectEvent._selectCalloutFontSize = EventManager.RegisterRoutedEvent("SelectCalloutFontSize", RoutingStrategy.Bubble, typeof(SelectCalloutFontSizeEventHandler), typeof(DrawObjectEvent));
      Volatile.Write(ref DrawObjectEvent.initStage, 3);
      DrawObjectEvent._selectSecondaryColor = EventManager.RegisterRoutedEvent("SelectSecondaryColor", RoutingStrategy.Bubble, typeof(SelectSecondaryColorEventHandler), typeof(DrawObjectEvent));
      Volatile.Write(ref DrawObjectEvent.initStage, 4);
      DrawObjectEvent._applyCrop = EventManager.RegisterRoutedEvent("ApplyCrop", RoutingStrategy.Bubble, typeof(ApplyCropEventHandler), typeof(DrawObjectEvent));
      Volatile.Write(ref DrawObjectEvent.initStage, 5);
      DrawObjectEvent._objectCreated = EventManager.RegisterRoutedEvent("ObjectCreated", RoutingStrategy.Bubble, typeof(ObjectCreatedEventHandler), typeof(DrawObjectEvent));
      Volatile.Write(ref DrawObjectEvent.initStage, 6);
      // This event uses the plain RoutedEventHandler, so it carries no extra data.
      DrawObjectEvent._annotationCountChanged = EventManager.RegisterRoutedEvent("AnnotationCountChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawObjectEvent));
      Volatile.Write(ref DrawObjectEvent.initStage, 7);
    }
  }
}

namespace ImageAnnotation
{
  public class AnnotationCanvasSelectionChangedEventArgs : EventArgs
  {
    /// <summary>
    /// An F# option; None is null from C#.
    /// </summary>
    internal FSharpOption<ToolMode> toolModeId;
    internal Color color;

    public AnnotationCanvasSelectionChangedEventArgs(Color color, FSharpOption<ToolMode> toolModeId) { this.color = color; this.toolModeId = toolModeId; }
  }

  public delegate void AnnotationCanvasSelectionChangedEventHandler(object sender, AnnotationCanvasSelectionChangedEventArgs e);

  public class ApplyCropEventArgs : RoutedEventArgs
  {
    internal Rect rect;

    /// <summary>
    /// Passing ApplyCropEvent to the base sets RoutedEvent, so the args can be raised as they are.
    /// </summary>
    public ApplyCropEventArgs(Rect rect) : base(DrawObjectEvent.ApplyCropEvent) { this.rect = rect; }
  }

  public delegate void ApplyCropEventHandler(object sender, ApplyCropEventArgs e);

  /// <summary>
  /// Implemented by elements placed on the annotation canvas; Utils.FindDrawObject locates the
  /// nearest one from any visual inside it.
  /// </summary>
  public interface IDrawObject
  {
    void OperationStarted();
    bool OperationEnded();
    void OnSelected();
    void OnDeselected();
    void Translate(Point offset);
    Color PaintColor { get; set; }
    FSharpOption<ToolMode> Tool { get; }
    Color SecondaryColor { get; set; }
    bool IsAnnotation { get; }
    bool IsVisible { get; set; }
  }

  public class ObjectCreatedEventArgs : RoutedEventArgs
  {
    internal ToolMode tool;

    /// <summary>
    /// No routed event is given to the base here, so RoutedEvent must be set on these args before
    /// they are raised.
    /// </summary>
    public ObjectCreatedEventArgs(ToolMode tool) { this.tool = tool; }
  }

  public delegate void ObjectCreatedEventHandler(object sender, ObjectCreatedEventArgs e);

  public class OperationCompletedEventArgs : RoutedEventArgs
  {
    internal DrawOperation operation;

    public OperationCompletedEventArgs(DrawOperation operation) : base(DrawObjectEvent.OperationCompletedEvent) { this.operation = operation; }
  }

  public delegate void OperationCompletedEventHandler(object sender, OperationCompletedEventArgs e);

  public class SelectCalloutFontFamilyEventArgs : RoutedEventArgs
  {
    internal FontFamily family;
  }

  public delegate void SelectCalloutFontFamilyEventHandler(object sender, SelectCalloutFontFamilyEventArgs e);

  public class SelectCalloutFontSizeEventArgs : RoutedEventArgs
  {
    internal double size;
  }

  public delegate void SelectCalloutFontSizeEventHandler(object sender, SelectCalloutFontSizeEventArgs e);

  public class SelectSecondaryColorEventArgs : RoutedEventArgs
  {
    internal Color color;
  }

  public delegate void SelectSecondaryColorEventHandler(object sender, SelectSecondaryColorEventArgs e);

  /// <summary>
  /// Values are fixed from 0 to 6, so code that stores or compares the numbers keeps its meaning.
  /// </summary>
  public enum ToolMode
  {
    Arrow = 0,
    Rectangle = 1,
    Ellipse = 2,
    Highlight = 3,
    Callout = 4,
    StrokedText = 5,
    Crop = 6,
  }
}
