/*
 * Builds the annotation window and connects its commands to one annotation controller created over
 * the window's canvas. create builds the controller and wraps the open, save and copy operations
 * as function objects. It then pairs six standard application commands with an execute function
 * and a can-execute predicate. CommandBindingInitializer turns each triple into a CommandBinding:
 * it subscribes adapters to the binding's Executed and CanExecute events through F# event helpers
 * and adds the binding to the window. Tool, color, clipboard and bitmap commands are set as relay
 * commands. The window also receives five tool modes in a fixed order.
 */
namespace ImageAnnotation {
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using System.Windows;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using AnnotationControls;
[CompilationMapping(SourceConstructFlags.Module)]
public static class AnnotationWindow{
public static AnnotationControls.AnnotationWindow create() {
  var window = new AnnotationControls.AnnotationWindow();
  // The controller must exist before any action object is built, because each action stores it in
  // a field. All commands therefore act on the same canvas state.
  var controller = AnnotationCanvas.initialize(window.Canvas);
  var openOperation = (FSharpFunc<Unit, Unit>)(new AnnotationWindow.OpenImageAction(controller));
  // The one saveOperation object is shared by Save and SaveAs below, so both commands run the same
  // render-then-save path.
  var saveOperation = (FSharpFunc<Unit, Unit>)(new AnnotationWindow.SaveImageAction(controller));
  var copyOperation = (FSharpFunc<Unit, Unit>)(new AnnotationWindow.CopyToClipboardAction(controller));
  // Each tuple is (command, execute, canExecute). Delete, Undo and Redo use the controller's own
  // predicates, so their enabled state follows controller state. Open, Save and SaveAs use
  // predicates that return true on every call.
  var commands = ListModule.OfSeq((IEnumerable<Tuple<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>>)(new Tuple<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>[6]
  {
     Tuple.Create<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>(ApplicationCommands.Delete, controller.deleteFunc, controller.canDeleteFunc),
     Tuple.Create<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>(ApplicationCommands.Undo, controller.undoFunc, controller.canUndoFunc),
     Tuple.Create<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>(ApplicationCommands.Redo, controller.redoFunc, controller.canRedoFunc),
     Tuple.Create<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>(ApplicationCommands.Open, openOperation, (FSharpFunc<Unit, bool>)AnnotationWindow.OpenCanExecutePredicate.Instance),
     Tuple.Create<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>(ApplicationCommands.Save, saveOperation, (FSharpFunc<Unit, bool>)AnnotationWindow.SaveCanExecutePredicate.Instance),
     Tuple.Create<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>(ApplicationCommands.SaveAs, saveOperation, (FSharpFunc<Unit, bool>)AnnotationWindow.SaveAsCanExecutePredicate.Instance)
  }));
  // Iterate applies CommandBindingInitializer once per tuple, in list order, adding six bindings
  // to the window.
  ListModule.Iterate(new AnnotationWindow.CommandBindingInitializer(window), commands);
  // Unlike the routed commands above, these four are assigned as window properties, each built by
  // Utils.relayCommand from a controller function or an action object.
  window.SelectToolCommand = Utils.relayCommand(controller.changeToolFunc);
  window.SelectColorCommand = Utils.relayCommand(controller.changeColorFunc);
  window.CopyToClipboardCommand = Utils.relayCommand(copyOperation);
  // OpenBitmapAction receives an ImageSource as its argument, so this command sets the background
  // from a supplied image rather than calling ImageFile.openImage.
  window.OpenBitmapCommand = Utils.relayCommand(new AnnotationWindow.OpenBitmapAction(controller));
  // The five modes reach the window as a non-generic IEnumerable, in the order listed here.
  window.ToolModes = (IEnumerable)ListModule.OfSeq((IEnumerable<ToolMode>)(new ToolMode[5]
  {
     ToolMode.Arrow,
     ToolMode.Rectangle,
     ToolMode.Ellipse,
     ToolMode.StrokedText,
     ToolMode.Callout
  }));
  return window;
}
[Serializable]
internal sealed class OpenImageAction : FSharpFunc<Unit, Unit> {
  public AnnotationController controller;
  [DebuggerNonUserCode]
  internal OpenImageAction(AnnotationController controller) {
    this.controller = controller;
  }
  public override Unit Invoke(Unit unitVar0) {
    var fsOption = ImageFile.openImage();
    // A null option means openImage returned no image; the method then returns without touching
    // the controller.
    if (fsOption != null) {
      var bitmapImage = fsOption.Value;
      // InvokeFast applies the curried two-argument setBackgroundFunc in one call, passing the
      // bitmap and the fixed value 1.0, the same pair OpenBitmapAction uses.
      return FSharpFunc<ImageSource, double>.InvokeFast<Unit>(controller.setBackgroundFunc, (ImageSource)bitmapImage, 1.0);
    }
    // Null is the unit value here, so this is a plain no-op return.
    return null;
  }
}
[Serializable]
internal sealed class SaveImageAction : FSharpFunc<Unit, Unit> {
  public AnnotationController controller;
  [DebuggerNonUserCode]
  internal SaveImageAction(AnnotationController controller) {
    this.controller = controller;
  }
  public override Unit Invoke(Unit unitVar0) {
    // renderFunc runs on every invocation, so the saved output reflects the canvas annotations at
    // the moment Save or SaveAs is executed.
    ImageFile.saveImage(controller.renderFunc.Invoke((Unit)null));
    return null;
  }
}
[Serializable]
internal sealed class CopyToClipboardAction : FSharpFunc<Unit, Unit> {
  public AnnotationController controller;
  [DebuggerNonUserCode]
  internal CopyToClipboardAction(AnnotationController controller) {
    this.controller = controller;
  }
  public override Unit Invoke(Unit unitVar0) {
    // Clipboard.SetImage takes a BitmapSource, so whatever renderFunc produces is placed on the
    // system clipboard in that form.
    Clipboard.SetImage(controller.renderFunc.Invoke((Unit)null));
    return null;
  }
}
[Serializable]
internal sealed class OpenCanExecutePredicate : FSharpFunc<Unit, bool> {
  [DebuggerNonUserCode]
  internal OpenCanExecutePredicate() {
    }
  /// <summary>
  /// One shared stateless instance serves every binding that needs it. It returns true on every
  /// call, so Open is never disabled.
  /// </summary>
  internal static readonly OpenCanExecutePredicate Instance = new OpenCanExecutePredicate();
  public override bool Invoke(Unit _arg1) {
    return true;
  }
}
[Serializable]
internal sealed class SaveCanExecutePredicate : FSharpFunc<Unit, bool> {
  [DebuggerNonUserCode]
  internal SaveCanExecutePredicate() {
    }
  /// <summary>
  /// Same shape as the Open predicate: Save is never disabled.
  /// </summary>
  internal static readonly SaveCanExecutePredicate Instance = new SaveCanExecutePredicate();
  public override bool Invoke(Unit _arg2) {
    return true;
  }
}
[Serializable]
internal sealed class SaveAsCanExecutePredicate : FSharpFunc<Unit, bool> {
  [DebuggerNonUserCode]
  internal SaveAsCanExecutePredicate() {
    }
  /// <summary>
  /// Same shape again: SaveAs is never disabled.
  /// </summary>
  internal static readonly SaveAsCanExecutePredicate Instance = new SaveAsCanExecutePredicate();
  public override bool Invoke(Unit _arg3) {
    return true;
  }
}
[Serializable]
internal sealed class AddExecutedHandler : FSharpFunc<ExecutedRoutedEventHandler, Unit> {
  public CommandBinding binding;
  [DebuggerNonUserCode]
  internal AddExecutedHandler(CommandBinding binding) {
    this.binding = binding;
  }
  public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate) {
    binding.Executed += eventDelegate;
    return null;
  }
}
[Serializable]
internal sealed class RemoveExecutedHandler : FSharpFunc<ExecutedRoutedEventHandler, Unit> {
  public CommandBinding binding;
  [DebuggerNonUserCode]
  internal RemoveExecutedHandler(CommandBinding binding) {
    this.binding = binding;
  }
  public override Unit Invoke(ExecutedRoutedEventHandler eventDelegate) {
    binding.Executed -= eventDelegate;
    return null;
  }
}
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
internal sealed class ExecutedHandlerWrapper {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback;
  public ExecutedHandlerWrapper(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }
  internal void Invoke(object delegateArg0, ExecutedRoutedEventArgs delegateArg1) {
    FSharpFunc<object, ExecutedRoutedEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
  }
}
[Serializable]
internal sealed class ExecutedHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler> {
  [DebuggerNonUserCode]
  internal ExecutedHandlerFactory() {
    }
  internal static readonly ExecutedHandlerFactory Instance = new ExecutedHandlerFactory();
  public override ExecutedRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>> callback) {
    var eventHandler = new ExecutedRoutedEventHandler(new AnnotationWindow.ExecutedHandlerWrapper(callback).Invoke);
    return eventHandler;
  }
}
[Serializable]
internal sealed class ExecutedCommandAdapter : FSharpFunc<ExecutedRoutedEventArgs, Unit> {
  public FSharpFunc<Unit, Unit> execute;
  [DebuggerNonUserCode]
  internal ExecutedCommandAdapter(FSharpFunc<Unit, Unit> execute) {
    this.execute = execute;
  }
  /// <summary>
  /// Both the sender and the event args are ignored, so any command parameter carried by the args
  /// is not used. The command runs execute with unit.
  /// </summary>
  public override Unit Invoke(ExecutedRoutedEventArgs _arg4) {
    return execute.Invoke((Unit)null);
  }
}
[Serializable]
internal sealed class AddCanExecuteHandler : FSharpFunc<CanExecuteRoutedEventHandler, Unit> {
  public CommandBinding binding;
  [DebuggerNonUserCode]
  internal AddCanExecuteHandler(CommandBinding binding) {
    this.binding = binding;
  }
  public override Unit Invoke(CanExecuteRoutedEventHandler eventDelegate) {
    binding.CanExecute += eventDelegate;
    return null;
  }
}
[Serializable]
internal sealed class RemoveCanExecuteHandler : FSharpFunc<CanExecuteRoutedEventHandler, Unit> {
  public CommandBinding binding;
  [DebuggerNonUserCode]
  internal RemoveCanExecuteHandler(CommandBinding binding) {
    this.binding = binding;
  }
  public override Unit Invoke(CanExecuteRoutedEventHandler eventDelegate) {
    binding.CanExecute -= eventDelegate;
    return null;
  }
}
[CompilationMapping(SourceConstructFlags.Closure)]
[Serializable]
internal sealed class CanExecuteHandlerWrapper {
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  public FSharpFunc<object, FSharpFunc<CanExecuteRoutedEventArgs, Unit>> callback;
  public CanExecuteHandlerWrapper(FSharpFunc<object, FSharpFunc<CanExecuteRoutedEventArgs, Unit>> callback) {
    this.callback = callback;
  }
  internal void Invoke(object delegateArg0, CanExecuteRoutedEventArgs delegateArg1) {
    FSharpFunc<object, CanExecuteRoutedEventArgs>.InvokeFast<Unit>(this.callback, delegateArg0, delegateArg1);
  }
}
[Serializable]
internal sealed class CanExecuteHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<CanExecuteRoutedEventArgs, Unit>>, CanExecuteRoutedEventHandler> {
  [DebuggerNonUserCode]
  internal CanExecuteHandlerFactory() {
    }
  internal static readonly CanExecuteHandlerFactory Instance = new CanExecuteHandlerFactory();
  public override CanExecuteRoutedEventHandler Invoke(FSharpFunc<object, FSharpFunc<CanExecuteRoutedEventArgs, Unit>> callback) {
    var eventHandler = new CanExecuteRoutedEventHandler(new AnnotationWindow.CanExecuteHandlerWrapper(callback).Invoke);
    return eventHandler;
  }
}
[Serializable]
internal sealed class CanExecuteArgsAdapter : FSharpFunc<CanExecuteRoutedEventArgs, Unit> {
  public FSharpFunc<Unit, bool> canExecute;
  [DebuggerNonUserCode]
  internal CanExecuteArgsAdapter(FSharpFunc<Unit, bool> canExecute) {
    this.canExecute = canExecute;
  }
  public override Unit Invoke(CanExecuteRoutedEventArgs args) {
    // WPF reads args.CanExecute to decide whether controls bound to this command are enabled. The
    // predicate is re-evaluated each time WPF raises CanExecute, so Undo and Redo follow
    // controller state.
    args.CanExecute = this.canExecute.Invoke((Unit)null);
    return null;
  }
}
[Serializable]
internal sealed class CommandBindingInitializer : FSharpFunc<Tuple<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>>, Unit> {
  public AnnotationControls.AnnotationWindow window;
  [DebuggerNonUserCode]
  internal CommandBindingInitializer(AnnotationControls.AnnotationWindow window) {
    this.window = window;
  }
  /// <summary>
  /// Called once per command tuple from create.
  /// </summary>
  public override Unit Invoke(Tuple<RoutedUICommand, FSharpFunc<Unit, Unit>, FSharpFunc<Unit, bool>> tupledArg) {
    var command = tupledArg.Item1;
    var execute = tupledArg.Item2;
    var canExecute = tupledArg.Item3;
    // A fresh binding per command; Save and SaveAs get separate bindings even though both share
    // saveOperation.
    var binding = new CommandBinding();
    binding.Command = command;
    // CreateEvent wraps the add handler, remove handler and delegate factory as an observable, and
    // AddToObservable subscribes the adapter. No subscription object is kept, so the handler stays
    // attached for the binding's lifetime.
    CommonExtensions.AddToObservable<ExecutedRoutedEventArgs>((IObservable<ExecutedRoutedEventArgs>)RuntimeHelpers.CreateEvent<ExecutedRoutedEventHandler, ExecutedRoutedEventArgs>((FSharpFunc<ExecutedRoutedEventHandler, Unit>)(new AnnotationWindow.AddExecutedHandler(binding)), (FSharpFunc<ExecutedRoutedEventHandler, Unit>)(new AnnotationWindow.RemoveExecutedHandler(binding)), (FSharpFunc<FSharpFunc<object, FSharpFunc<ExecutedRoutedEventArgs, Unit>>, ExecutedRoutedEventHandler>)AnnotationWindow.ExecutedHandlerFactory.Instance), (FSharpFunc<ExecutedRoutedEventArgs, Unit>)(new AnnotationWindow.ExecutedCommandAdapter(execute)));
    // Same wiring for CanExecute, with CanExecuteArgsAdapter writing the predicate's result into
    // the args.
    CommonExtensions.AddToObservable<CanExecuteRoutedEventArgs>((IObservable<CanExecuteRoutedEventArgs>)RuntimeHelpers.CreateEvent<CanExecuteRoutedEventHandler, CanExecuteRoutedEventArgs>((FSharpFunc<CanExecuteRoutedEventHandler, Unit>)(new AnnotationWindow.AddCanExecuteHandler(binding)), (FSharpFunc<CanExecuteRoutedEventHandler, Unit>)(new AnnotationWindow.RemoveCanExecuteHandler(binding)), (FSharpFunc<FSharpFunc<object, FSharpFunc<CanExecuteRoutedEventArgs, Unit>>, CanExecuteRoutedEventHandler>)AnnotationWindow.CanExecuteHandlerFactory.Instance), (FSharpFunc<CanExecuteRoutedEventArgs, Unit>)(new AnnotationWindow.CanExecuteArgsAdapter(canExecute)));
    // Add returns the new binding's index, which is not used. Adding the binding to the window
    // lets routed invocations of the command reach these handlers.
    int num = ((UIElement)window).CommandBindings.Add(binding);
    return null;
  }
}
[Serializable]
internal sealed class OpenBitmapAction : FSharpFunc<ImageSource, Unit> {
  public AnnotationController controller;
  [DebuggerNonUserCode]
  internal OpenBitmapAction(AnnotationController controller) {
    this.controller = controller;
  }
  public override Unit Invoke(ImageSource src) {
    // Sets the background from the given source with the same 1.0 argument as OpenImageAction. No
    // file is opened here.
    return FSharpFunc<ImageSource, double>.InvokeFast<Unit>(controller.setBackgroundFunc, src, 1.0);
  }
}}}
