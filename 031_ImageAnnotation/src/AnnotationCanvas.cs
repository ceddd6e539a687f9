/*
 * Connects a WPF Canvas to one state dispatcher and returns an AnnotationController whose
 * functions either send a state-transforming step to that dispatcher or read a value from its
 * state. Most nested classes come in pairs: a step that maps one AnnotationState to the next,
 * usually through Edit, Selection or Crop, and a dispatch object that wraps its arguments into
 * such a step and calls Dispatch. Queries pass a predicate to Check and fall back to a default
 * when no value comes back. Left mouse presses and routed events caught on the canvas enter the
 * same dispatcher. Several handlers then re-raise events with the controller as sender, so the
 * controller must exist before those handlers are attached.
 */
using AnnotationControls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ImageAnnotation
{
    public static class AnnotationCanvas
    {
        /// <summary>
        /// Reads the current scale through the dispatcher's Check and returns 1 when Check yields
        /// no value. For example, a state with scaleValue 0.5 gives 0.5, and no value gives 1.0,
        /// the natural size. The unit argument lets it be called like an F# function with no
        /// inputs.
        /// </summary>
        internal static double ReadScale(StateDispatcher.OperationDispatcher dispatcher, Unit unitVar0)
        {
            return OptionModule.DefaultValue<double>(1d, dispatcher.Check<double>(CanvasScaleReader.CanvasScaleInstance));
        }

        /// <summary>
        /// Builds the controller for the given canvas and subscribes every input handler on it.
        /// Each call creates its own dispatcher, so calling it twice on one canvas attaches a
        /// second dispatcher and a second set of handlers beside the first.
        /// </summary>
        public static AnnotationController initialize(Canvas canvas)
        {
            // This single dispatcher is captured by every function and handler created below, so
            // edits, queries and mouse input all act on the same state.
            StateDispatcher.OperationDispatcher dispatcher = new StateDispatcher.OperationDispatcher(canvas);
            // The four events are created first so that the controller can expose their Publish
            // sides, while the handlers attached later keep the FSharpEvent objects they call
            // Trigger on.
            FSharpEvent<AnnotationCanvasSelectionChangedEventHandler, AnnotationCanvasSelectionChangedEventArgs> changedEvent = new FSharpEvent<AnnotationCanvasSelectionChangedEventHandler, AnnotationCanvasSelectionChangedEventArgs>();
            FSharpEvent<SelectSecondaryColorEventHandler, SelectSecondaryColorEventArgs> secondaryColorChanged = new FSharpEvent<SelectSecondaryColorEventHandler, SelectSecondaryColorEventArgs>();
            FSharpEvent<SelectCalloutFontSizeEventHandler, SelectCalloutFontSizeEventArgs> fontSizeChanged = new FSharpEvent<SelectCalloutFontSizeEventHandler, SelectCalloutFontSizeEventArgs>();
            FSharpEvent<SelectCalloutFontFamilyEventHandler, SelectCalloutFontFamilyEventArgs> fontFamilyChanged = new FSharpEvent<SelectCalloutFontFamilyEventHandler, SelectCalloutFontFamilyEventArgs>();
            // The argument order must match the AnnotationController constructor exactly. Several
            // parameters share a function type, such as the four unit-to-unit actions and the
            // three unit-to-bool queries, so a swapped pair would still compile but call the wrong
            // operation.
            AnnotationController result = new AnnotationController(new DeleteSelectionDispatch(dispatcher), new HasSelectionQuery(dispatcher), new UndoDispatch(dispatcher), new HasUndoQuery(dispatcher), new RedoDispatch(dispatcher), new HasRedoQuery(dispatcher), new ChangeToolDispatch(dispatcher), new SelectColorDispatch(dispatcher), new SelectSecondaryColorDispatch(dispatcher), new ChangeFontSizeDispatch(dispatcher), new ChangeFontFamilyDispatch(dispatcher), new ResetImageDispatch(dispatcher), new RenderCanvasFunc(canvas, dispatcher), new DeselectDispatch(dispatcher), new ApplyCropDispatch(dispatcher), new NotifyDispatch(dispatcher), changedEvent.Publish, secondaryColorChanged.Publish, fontSizeChanged.Publish, fontFamilyChanged.Publish);
            // Created after the controller because the relay raises the selection event with the
            // controller as its sender.
            FSharpFunc<IDrawObject, Unit> selectionChangedCallback = new SelectionChangedRelay(changedEvent, result);
            // CreateEvent turns the canvas's MouseLeftButtonDown into an observable, using the
            // adder, remover and delegate factory defined below. AddToObservable then runs
            // MouseDownHandler for each press, and the selection callback is handed on to the
            // mouse-down logic.
            CommonExtensions.AddToObservable<MouseButtonEventArgs>((IObservable<MouseButtonEventArgs>)RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>(new MouseLeftDownAdder(canvas), new MouseLeftDownRemover(canvas), MouseButtonHandlerFactory.HandlerFactoryInstance), new MouseDownHandler(canvas, dispatcher, selectionChangedCallback));
            // DrawObjectEvent routed events are handled at the canvas. A completed operation is
            // pushed onto the undo list, and the redo list is cleared.
            canvas.AddHandler(DrawObjectEvent.OperationCompletedEvent, new OperationCompletedEventHandler(new OperationCompletedRelay(dispatcher).Invoke));
            // Font family, font size and secondary colour selections each dispatch a state change
            // and are then re-raised to the controller's subscribers.
            canvas.AddHandler(DrawObjectEvent.SelectCalloutFontFamilyEvent, new SelectCalloutFontFamilyEventHandler(new FontFamilySelectedHandler(dispatcher, fontFamilyChanged, result).Invoke));
            canvas.AddHandler(DrawObjectEvent.SelectCalloutFontSizeEvent, new SelectCalloutFontSizeEventHandler(new FontSizeSelectedHandler(dispatcher, fontSizeChanged, result).Invoke));
            canvas.AddHandler(DrawObjectEvent.SelectSecondaryColorEvent, new SelectSecondaryColorEventHandler(new SecondaryColorSelectedHandler(dispatcher, secondaryColorChanged, result).Invoke));
            // A crop request only changes the state; no controller event is raised for it.
            canvas.AddHandler(DrawObjectEvent.ApplyCropEvent, new ApplyCropEventHandler(new ApplyCropHandler(dispatcher).Invoke));
            return result;
        }

        /// <summary>
        /// Step that hands the state to Edit.deleteSelection. It captures no values, so one shared
        /// instance serves every call.
        /// </summary>
        [Serializable]
        internal sealed class DeleteSelectionStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DeleteSelectionStep()
            {
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.deleteSelection(state);
            }

            internal static readonly DeleteSelectionStep DeleteSelectionInstance = new DeleteSelectionStep();
        }

        /// <summary>
        /// Controller action for deleting the selection. It ignores its unit argument and
        /// dispatches the shared step.
        /// </summary>
        [Serializable]
        internal sealed class DeleteSelectionDispatch : FSharpFunc<Unit, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DeleteSelectionDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(Unit _arg5)
            {
                dispatcher.Dispatch(DeleteSelectionStep.DeleteSelectionInstance);
                // Null is how F# represents the unit value, so this is the normal "no result"
                // return for these function objects.
                return null;
            }
        }

        /// <summary>
        /// Predicate given to Check: a state counts as having a selection when selectedObjectValue
        /// is not null.
        /// </summary>
        [Serializable]
        internal sealed class HasSelectionPredicate : FSharpFunc<AnnotationState, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HasSelectionPredicate()
            {
            }
            public override bool Invoke(AnnotationState state)
            {
                // The cast to object makes this a plain reference comparison, so null is the only
                // value treated as "nothing selected".
                return (object)state.selectedObjectValue != null;
            }

            internal static readonly HasSelectionPredicate HasSelectionInstance = new HasSelectionPredicate();
        }

        /// <summary>
        /// Controller query that returns false when Check yields no value, so a missing answer
        /// reads as "no selection".
        /// </summary>
        [Serializable]
        internal sealed class HasSelectionQuery : FSharpFunc<Unit, bool>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HasSelectionQuery(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override bool Invoke(Unit _arg6)
            {
                return OptionModule.DefaultValue<bool>(false, dispatcher.Check<bool>(HasSelectionPredicate.HasSelectionInstance));
            }
        }

        /// <summary>
        /// Step that hands the state to Edit.undo. It captures nothing and is shared as a single
        /// instance.
        /// </summary>
        [Serializable]
        internal sealed class UndoStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UndoStep()
            {
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.undo(state);
            }

            internal static readonly UndoStep UndoInstance = new UndoStep();
        }

        /// <summary>
        /// Controller action for undo. It ignores its argument and dispatches the shared undo step.
        /// </summary>
        [Serializable]
        internal sealed class UndoDispatch : FSharpFunc<Unit, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal UndoDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(Unit _arg1)
            {
                dispatcher.Dispatch(UndoStep.UndoInstance);
                return null;
            }
        }

        /// <summary>
        /// Predicate: undo is available when the undo list holds at least one operation. For
        /// example, a two-operation list gives true and the empty list gives false.
        /// </summary>
        [Serializable]
        internal sealed class HasUndoPredicate : FSharpFunc<AnnotationState, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HasUndoPredicate()
            {
            }

            public override bool Invoke(AnnotationState state)
            {
                return state.undoValue.Length > 0;
            }

            internal static readonly HasUndoPredicate HasUndoInstance = new HasUndoPredicate();
        }

        /// <summary>
        /// Controller query for undo availability. It returns false when Check yields no value.
        /// </summary>
        [Serializable]
        internal sealed class HasUndoQuery : FSharpFunc<Unit, bool>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HasUndoQuery(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override bool Invoke(Unit _arg2)
            {
                return OptionModule.DefaultValue<bool>(false, dispatcher.Check<bool>(HasUndoPredicate.HasUndoInstance));
            }
        }

        /// <summary>
        /// Step that hands the state to Edit.redo, shared as a single instance.
        /// </summary>
        [Serializable]
        internal sealed class RedoStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RedoStep()
            {
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.redo(state);
            }

            internal static readonly RedoStep RedoInstance = new RedoStep();
        }

        /// <summary>
        /// Controller action for redo. It dispatches the shared redo step.
        /// </summary>
        [Serializable]
        internal sealed class RedoDispatch : FSharpFunc<Unit, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RedoDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(Unit _arg3)
            {
                dispatcher.Dispatch(RedoStep.RedoInstance);
                return null;
            }
        }

        /// <summary>
        /// Predicate: redo is available when the redo list is non-empty. OperationCompletedStep
        /// empties that list, so any newly completed operation turns this false.
        /// </summary>
        [Serializable]
        internal sealed class HasRedoPredicate : FSharpFunc<AnnotationState, bool>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HasRedoPredicate()
            {
            }

            public override bool Invoke(AnnotationState state)
            {
                return state.redoValue.Length > 0;
            }

            internal static readonly HasRedoPredicate HasRedoInstance = new HasRedoPredicate();
        }

        /// <summary>
        /// Controller query for redo availability. It returns false when Check yields no value.
        /// </summary>
        [Serializable]
        internal sealed class HasRedoQuery : FSharpFunc<Unit, bool>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HasRedoQuery(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override bool Invoke(Unit _arg4)
            {
                return OptionModule.DefaultValue<bool>(false, dispatcher.Check<bool>(HasRedoPredicate.HasRedoInstance));
            }
        }

        /// <summary>
        /// Step carrying the chosen tool into Edit.changeTool. It captures the mode, so a new
        /// instance is built for every request.
        /// </summary>
        [Serializable]
        internal sealed class ChangeToolStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public ToolMode mode;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChangeToolStep(ToolMode mode)
            {
                this.mode = mode;
            }

            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.changeTool(mode, state);
            }
        }

        /// <summary>
        /// Controller action taking a ToolMode. Each call wraps the mode in a new step and
        /// dispatches it.
        /// </summary>
        [Serializable]
        internal sealed class ChangeToolDispatch : FSharpFunc<ToolMode, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChangeToolDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(ToolMode mode)
            {
                dispatcher.Dispatch(new ChangeToolStep(mode));
                return null;
            }
        }

        /// <summary>
        /// Step that applies the primary colour through Edit.selectColor, using the colour captured
        /// at dispatch time.
        /// </summary>
        [Serializable]
        internal sealed class SelectColorStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public System.Windows.Media.Color color;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SelectColorStep(System.Windows.Media.Color color)
            {
                this.color = color;
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.selectColor(color, state);
            }
        }

        /// <summary>
        /// Controller action for the primary colour. Unlike the secondary colour, no controller
        /// event is raised for it here.
        /// </summary>
        [Serializable]
        internal sealed class SelectColorDispatch : FSharpFunc<System.Windows.Media.Color, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SelectColorDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(System.Windows.Media.Color color)
            {
                dispatcher.Dispatch(new SelectColorStep(color));
                return null;
            }
        }

        /// <summary>
        /// Step for the secondary colour when the controller requests it. It performs the same
        /// transform as SecondaryColorChangedStep, which serves the canvas's routed event instead.
        /// </summary>
        [Serializable]
        internal sealed class SelectSecondaryColorStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public System.Windows.Media.Color color;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SelectSecondaryColorStep(System.Windows.Media.Color color)
            {
                this.color = color;
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.selectSecondaryColor(color, state);
            }
        }

        /// <summary>
        /// Controller action for the secondary colour. It only dispatches and raises no event; the
        /// event is raised only when the change comes from the canvas.
        /// </summary>
        [Serializable]
        internal sealed class SelectSecondaryColorDispatch : FSharpFunc<System.Windows.Media.Color, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SelectSecondaryColorDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(System.Windows.Media.Color color)
            {
                dispatcher.Dispatch(new SelectSecondaryColorStep(color));
                return null;
            }
        }

        /// <summary>
        /// Step that passes the captured size to Edit.changeFontSize as given, with no range check
        /// here.
        /// </summary>
        [Serializable]
        internal sealed class ChangeFontSizeStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public double size;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChangeFontSizeStep(double size)
            {
                this.size = size;
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.changeFontSize(size, state);
            }
        }

        /// <summary>
        /// Controller action for the font size. It dispatches only and raises no event.
        /// </summary>
        [Serializable]
        internal sealed class ChangeFontSizeDispatch : FSharpFunc<double, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChangeFontSizeDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(double size)
            {
                dispatcher.Dispatch(new ChangeFontSizeStep(size));
                return null;
            }
        }

        /// <summary>
        /// Step that passes the captured family to Edit.changeFontFamily. It matches
        /// FontFamilyChangedStep, which serves the routed event.
        /// </summary>
        [Serializable]
        internal sealed class ChangeFontFamilyStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public System.Windows.Media.FontFamily Family;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChangeFontFamilyStep(System.Windows.Media.FontFamily fam)
            {
                this.Family = fam;
            }

            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.changeFontFamily(Family, state);
            }
        }

        /// <summary>
        /// Controller action for the font family. It dispatches only and raises no event.
        /// </summary>
        [Serializable]
        internal sealed class ChangeFontFamilyDispatch : FSharpFunc<System.Windows.Media.FontFamily, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ChangeFontFamilyDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(System.Windows.Media.FontFamily fam)
            {
                dispatcher.Dispatch(new ChangeFontFamilyStep(fam));
                return null;
            }
        }

        /// <summary>
        /// Step that replaces the image. The source and scale are fixed when the step is built and
        /// passed together to Edit.resetImage.
        /// </summary>
        [Serializable]
        internal sealed class ResetImageStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public System.Windows.Media.ImageSource src;

            public double scale;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ResetImageStep(System.Windows.Media.ImageSource src, double scale)
            {
                this.src = src;
                this.scale = scale;
            }

            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.resetImage(src, scale, state);
            }
        }

        /// <summary>
        /// Two-argument controller action. Deriving from the optimized closure type lets a caller
        /// supply the source and scale in one Invoke.
        /// </summary>
        [Serializable]
        internal sealed class ResetImageDispatch : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<System.Windows.Media.ImageSource, double, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ResetImageDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(System.Windows.Media.ImageSource src, double scale)
            {
                dispatcher.Dispatch(new ResetImageStep(src, scale));
                return null;
            }
        }

        /// <summary>
        /// Controller function that renders the canvas to a bitmap.
        /// </summary>
        [Serializable]
        internal sealed class RenderCanvasFunc : FSharpFunc<Unit, System.Windows.Media.Imaging.BitmapSource>
        {
            public System.Windows.Controls.Canvas canvas;
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal RenderCanvasFunc(System.Windows.Controls.Canvas canvas, StateDispatcher.OperationDispatcher dispatcher)
            {
                this.canvas = canvas;
                this.dispatcher = dispatcher;
            }
            public override System.Windows.Media.Imaging.BitmapSource Invoke(Unit _arg7)
            {
                // The scale is read through the dispatcher on every call, so rendering uses
                // whatever scale the state holds at that moment, or 1 if Check yields none.
                return Utils.renderCanvas(ReadScale(dispatcher, null), canvas);
            }
        }

        /// <summary>
        /// Step that clears the selection through Selection.deselect, shared as a single instance.
        /// </summary>
        [Serializable]
        internal sealed class DeselectStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DeselectStep()
            {
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Selection.deselect(state);
            }

            internal static readonly DeselectStep DeselectInstance = new DeselectStep();
        }

        /// <summary>
        /// Controller action for deselecting. It dispatches the shared step.
        /// </summary>
        [Serializable]
        internal sealed class DeselectDispatch : FSharpFunc<Unit, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DeselectDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(Unit _arg8)
            {
                dispatcher.Dispatch(DeselectStep.DeselectInstance);
                return null;
            }
        }

        /// <summary>
        /// Crop step built from a size alone: the rectangle always starts at the canvas origin.
        /// </summary>
        [Serializable]
        internal sealed class ApplyCropStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public double width;

            public double height;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ApplyCropStep(double width, double height)
            {
                this.width = width;
                this.height = height;
            }

            public override AnnotationState Invoke(AnnotationState state)
            {
                // Width 200 and height 100 give Rect(0, 0, 200, 100). The Rect constructor throws
                // ArgumentException for a negative width or height, and that happens when this
                // step runs.
                return Crop.applyCrop(new System.Windows.Rect(0d, 0d, width, height), state);
            }
        }

        /// <summary>
        /// Controller crop action taking only width and height. ApplyCropHandler below instead uses
        /// the event's full rectangle, including its position.
        /// </summary>
        [Serializable]
        internal sealed class ApplyCropDispatch : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<double, double, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ApplyCropDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(double width, double height)
            {
                dispatcher.Dispatch(new ApplyCropStep(width, height));
                return null;
            }
        }

        /// <summary>
        /// Step that runs a callback on the current state and returns that same state unchanged.
        /// Callers can read the state through the dispatcher without editing it.
        /// </summary>
        [Serializable]
        internal sealed class NotifyStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public FSharpFunc<AnnotationState, Unit> callback;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NotifyStep(FSharpFunc<AnnotationState, Unit> callback)
            {
                this.callback = callback;
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                // The callback's effects are its own; the returned state is the one passed in, so
                // nothing is altered.
                callback.Invoke(state);
                return state;
            }
        }

        /// <summary>
        /// Controller action that wraps a caller's callback in a NotifyStep and dispatches it.
        /// </summary>
        [Serializable]
        internal sealed class NotifyDispatch : FSharpFunc<FSharpFunc<AnnotationState, Unit>, Unit>
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal NotifyDispatch(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            public override Unit Invoke(FSharpFunc<AnnotationState, Unit> callback)
            {
                dispatcher.Dispatch(new NotifyStep(callback));
                return null;
            }
        }

        /// <summary>
        /// Relay that turns a selected draw object into the controller's selection-changed event,
        /// reporting the object's colour and tool.
        /// </summary>
        [Serializable]
        internal sealed class SelectionChangedRelay : FSharpFunc<IDrawObject, Unit>
        {
            public FSharpEvent<AnnotationCanvasSelectionChangedEventHandler, AnnotationCanvasSelectionChangedEventArgs> selectionChangedEvent;
            public AnnotationController result;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SelectionChangedRelay(FSharpEvent<AnnotationCanvasSelectionChangedEventHandler, AnnotationCanvasSelectionChangedEventArgs> selectionChangedEvent, AnnotationController result)
            {
                this.selectionChangedEvent = selectionChangedEvent;
                this.result = result;
            }
            public override Unit Invoke(IDrawObject drawObj)
            {
                // Color is a struct, so this is a copy; changing its alpha leaves the object's
                // PaintColor untouched.
                System.Windows.Media.Color a = drawObj.PaintColor;
                // Forces full opacity in the report. For example, A 128, R 255, G 0, B 0 is
                // reported as A 255 with the same RGB values.
                a.A = (byte)255;
                // The sender is the controller, not the canvas or the draw object.
                selectionChangedEvent.Trigger(result, new AnnotationCanvasSelectionChangedEventArgs(a, drawObj.Tool));
                return null;
            }
        }

        /// <summary>
        /// Subscribe function given to CreateEvent. It attaches the delegate to the canvas's
        /// MouseLeftButtonDown.
        /// </summary>
        [Serializable]
        internal sealed class MouseLeftDownAdder : FSharpFunc<MouseButtonEventHandler, Unit>
        {
            public Canvas canvas;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MouseLeftDownAdder(Canvas canvas)
            {
                this.canvas = canvas;
            }
            public override Unit Invoke(MouseButtonEventHandler eventDelegate)
            {
                canvas.MouseLeftButtonDown += eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Unsubscribe function given to CreateEvent. It must detach from the same event the adder
        /// attached to, or a removed subscription would keep firing.
        /// </summary>
        [Serializable]
        internal sealed class MouseLeftDownRemover : FSharpFunc<MouseButtonEventHandler, Unit>
        {
            public Canvas canvas;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MouseLeftDownRemover(Canvas canvas)
            {
                this.canvas = canvas;
            }
            public override Unit Invoke(MouseButtonEventHandler eventDelegate)
            {
                canvas.MouseLeftButtonDown -= eventDelegate;
                return null;
            }
        }

        /// <summary>
        /// Adapts a curried function, taking the sender and then the event args, into the
        /// two-parameter method that a MouseButtonEventHandler delegate needs.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class MouseButtonHandlerWrapper
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback;
            public MouseButtonHandlerWrapper(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
            {
                this.callback = callback;
            }
            internal void Invoke(object delegateArg0, MouseButtonEventArgs delegateArg1)
            {
                // InvokeFast applies both arguments in one call, instead of applying the sender
                // and then invoking the returned function.
                FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>(callback, delegateArg0, delegateArg1);
            }
        }

        /// <summary>
        /// Delegate factory used by CreateEvent. Each subscription gets a fresh wrapper around its
        /// callback.
        /// </summary>
        [Serializable]
        internal sealed class MouseButtonHandlerFactory : FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MouseButtonHandlerFactory()
            {
            }

            public override MouseButtonEventHandler Invoke(FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>> callback)
            {
                return new MouseButtonEventHandler(new MouseButtonHandlerWrapper(callback).Invoke);
            }

            internal static readonly MouseButtonHandlerFactory HandlerFactoryInstance = new MouseButtonHandlerFactory();
        }

        /// <summary>
        /// Asynchronous step: it runs the mouse-down logic at the stored position against the
        /// current state and yields the next state when that finishes.
        /// </summary>
        [Serializable]
        internal sealed class MouseDownAsyncFunc : FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>>
        {
            public FSharpFunc<IDrawObject, Unit> selectionChangedCallback;
            public System.Windows.Point position;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MouseDownAsyncFunc(FSharpFunc<IDrawObject, Unit> selectionChangedCallback, System.Windows.Point position)
            {
                this.selectionChangedCallback = selectionChangedCallback;
                this.position = position;
            }
            public override FSharpAsync<AnnotationState> Invoke(AnnotationState state)
            {
                return MouseInput.onMouseDownAsync(position, selectionChangedCallback, state);
            }
        }

        /// <summary>
        /// Observer for left-button presses on the canvas. It holds what it needs to start an
        /// asynchronous state update per press.
        /// </summary>
        [Serializable]
        internal sealed class MouseDownHandler : FSharpFunc<MouseButtonEventArgs, Unit>
        {
            public System.Windows.Controls.Canvas canvas;

            public StateDispatcher.OperationDispatcher dispatcher;

            public FSharpFunc<IDrawObject, Unit> selectionChangedCallback;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MouseDownHandler(System.Windows.Controls.Canvas canvas, StateDispatcher.OperationDispatcher dispatcher, FSharpFunc<IDrawObject, Unit> selectionChangedCallback)
            {
                this.canvas = canvas;
                this.dispatcher = dispatcher;
                this.selectionChangedCallback = selectionChangedCallback;
            }

            public override Unit Invoke(MouseButtonEventArgs args)
            {
                // The position is taken relative to the canvas, so coordinates are in the canvas's
                // own space wherever the canvas sits in the window.
                System.Windows.Point a = ((MouseEventArgs)args).MouseDevice.GetPosition(canvas);
                FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>> b = new MouseDownAsyncFunc(selectionChangedCallback, a);
                // AsyncDispatch only describes the work; nothing runs until the computation is
                // started on the next line.
                FSharpAsync<Unit> c = dispatcher.AsyncDispatch(b);
                // StartImmediate runs on the current thread until the first asynchronous wait. The
                // null option means the default cancellation token is used. The handler returns
                // without waiting for the computation to finish.
                FSharpAsync.StartImmediate(c, null);
                return null;
            }
        }

        /// <summary>
        /// Step recording an operation that a draw object reports as finished.
        /// </summary>
        [Serializable]
        internal sealed class OperationCompletedStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            public OperationCompletedEventArgs args;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OperationCompletedStep(OperationCompletedEventArgs args)
            {
                this.args = args;
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                // Copies every field except the last two. The operation is pushed onto the head of
                // the undo list and the redo list is emptied. For example, undo [B; A] and redo
                // [C] with operation D become undo [D; B; A] and redo []. Arguments are
                // positional, so a field added to AnnotationState must be added here in its place.
                return new AnnotationState(state.canvasValue, state.scaleValue, state.enableResizeValue, state.resizerValue, state.colorValue, state.secondaryColorValue, state.calloutFontFamilyValue, state.calloutFontSizeValue, state.toolModeValue, state.selectedObjectValue, FSharpList<DrawOperation>.Cons(args.operation, state.undoValue), FSharpList<DrawOperation>.Empty);
            }
        }

        /// <summary>
        /// Routed-event handler for completed operations. It dispatches the step and raises no
        /// controller event.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class OperationCompletedRelay
        {
            public StateDispatcher.OperationDispatcher dispatcher;
            public OperationCompletedRelay(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }
            internal void Invoke(object _arg9, OperationCompletedEventArgs args)
            {
                dispatcher.Dispatch(new OperationCompletedStep(args));
            }
        }

        /// <summary>
        /// Step that applies a font family chosen on the canvas.
        /// </summary>
        [Serializable]
        internal sealed class FontFamilyChangedStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public System.Windows.Media.FontFamily fontFamily;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FontFamilyChangedStep(System.Windows.Media.FontFamily fontFamily)
            {
                this.fontFamily = fontFamily;
            }

            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.changeFontFamily(fontFamily, state);
            }
        }

        /// <summary>
        /// Routed-event handler for font family selections. It updates the state and then forwards
        /// the event to controller subscribers.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FontFamilySelectedHandler
        {
            public StateDispatcher.OperationDispatcher dispatcher;

            public FSharpEvent<SelectCalloutFontFamilyEventHandler, SelectCalloutFontFamilyEventArgs> fontFamilyChanged;

            public AnnotationController result;

            public FontFamilySelectedHandler(StateDispatcher.OperationDispatcher dispatcher, FSharpEvent<SelectCalloutFontFamilyEventHandler, SelectCalloutFontFamilyEventArgs> fontFamilyChanged, AnnotationController result)
            {
                this.dispatcher = dispatcher;
                this.fontFamilyChanged = fontFamilyChanged;
                this.result = result;
            }

            internal void Invoke(object _arg10, SelectCalloutFontFamilyEventArgs args)
            {
                StateDispatcher.OperationDispatcher b = dispatcher;
                System.Windows.Media.FontFamily a = args.family;
                // The state change is dispatched before subscribers are notified.
                b.Dispatch(new FontFamilyChangedStep(a));
                // The original event args are passed on unchanged, with the controller as sender.
                fontFamilyChanged.Trigger(result, args);
            }
        }

        /// <summary>
        /// Step that applies a font size chosen on the canvas, passing the value through unchecked.
        /// </summary>
        [Serializable]
        internal sealed class FontSizeChangedStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public double size;

            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal FontSizeChangedStep(double size)
            {
                this.size = size;
            }

            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.changeFontSize(size, state);
            }
        }

        /// <summary>
        /// Routed-event handler for font size selections. It follows the same dispatch-then-trigger
        /// order as the font family handler.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FontSizeSelectedHandler
        {
            public StateDispatcher.OperationDispatcher dispatcher;

            public FSharpEvent<SelectCalloutFontSizeEventHandler, SelectCalloutFontSizeEventArgs> fontSizeChanged;

            public AnnotationController result;

            public FontSizeSelectedHandler(StateDispatcher.OperationDispatcher dispatcher, FSharpEvent<SelectCalloutFontSizeEventHandler, SelectCalloutFontSizeEventArgs> fontSizeChanged, AnnotationController result)
            {
                this.dispatcher = dispatcher;
                this.fontSizeChanged = fontSizeChanged;
                this.result = result;
            }

            internal void Invoke(object _arg11, SelectCalloutFontSizeEventArgs args)
            {
                StateDispatcher.OperationDispatcher b = dispatcher;
                double a = args.size;
                // The size step is dispatched before the event is re-raised with the same args.
                b.Dispatch(new FontSizeChangedStep(a));
                fontSizeChanged.Trigger(result, args);
            }
        }

        /// <summary>
        /// Step that applies a secondary colour chosen on the canvas through
        /// Edit.selectSecondaryColor.
        /// </summary>
        [Serializable]
        internal sealed class SecondaryColorChangedStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public System.Windows.Media.Color color;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SecondaryColorChangedStep(System.Windows.Media.Color color)
            {
                this.color = color;
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Edit.selectSecondaryColor(color, state);
            }
        }

        /// <summary>
        /// Routed-event handler for secondary colour selections. It dispatches first and then
        /// triggers the controller event.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class SecondaryColorSelectedHandler
        {
            public StateDispatcher.OperationDispatcher dispatcher;

            public FSharpEvent<SelectSecondaryColorEventHandler, SelectSecondaryColorEventArgs> secondaryColorChanged;

            public AnnotationController result;

            public SecondaryColorSelectedHandler(StateDispatcher.OperationDispatcher dispatcher, FSharpEvent<SelectSecondaryColorEventHandler, SelectSecondaryColorEventArgs> secondaryColorChanged, AnnotationController result)
            {
                this.dispatcher = dispatcher;
                this.secondaryColorChanged = secondaryColorChanged;
                this.result = result;
            }

            internal void Invoke(object _arg12, SelectSecondaryColorEventArgs args)
            {
                StateDispatcher.OperationDispatcher b = dispatcher;
                System.Windows.Media.Color a = args.color;
                b.Dispatch(new SecondaryColorChangedStep(a));
                // Subscribers receive the canvas's original args, with the controller as sender.
                secondaryColorChanged.Trigger(result, args);
            }
        }

        /// <summary>
        /// Crop step that uses the rectangle exactly as given, offset included, unlike
        /// ApplyCropStep, which anchors at the origin.
        /// </summary>
        [Serializable]
        internal sealed class ApplyCropRectStep : FSharpFunc<AnnotationState, AnnotationState>
        {
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            public System.Windows.Rect rect;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ApplyCropRectStep(System.Windows.Rect rect)
            {
                this.rect = rect;
            }
            public override AnnotationState Invoke(AnnotationState state)
            {
                return Crop.applyCrop(rect, state);
            }
        }

        /// <summary>
        /// Routed-event handler for crop requests. It changes the state only and raises no
        /// controller event.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ApplyCropHandler
        {
            public StateDispatcher.OperationDispatcher dispatcher;

            public ApplyCropHandler(StateDispatcher.OperationDispatcher dispatcher)
            {
                this.dispatcher = dispatcher;
            }

            internal void Invoke(object _arg13, ApplyCropEventArgs args)
            {
                StateDispatcher.OperationDispatcher b = dispatcher;
                // The event's rectangle is copied out and captured by the step as it stands.
                System.Windows.Rect a = args.rect;
                b.Dispatch(new ApplyCropRectStep(a));
            }
        }

        /// <summary>
        /// Check function that reads scaleValue from the state. It is shared as one instance and
        /// used by ReadScale.
        /// </summary>
        [Serializable]
        internal sealed class CanvasScaleReader : FSharpFunc<AnnotationState, double>
        {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal CanvasScaleReader()
            {
            }
            public override double Invoke(AnnotationState s)
            {
                return s.scaleValue;
            }

            internal static readonly CanvasScaleReader CanvasScaleInstance = new CanvasScaleReader();
        }
    }
}
