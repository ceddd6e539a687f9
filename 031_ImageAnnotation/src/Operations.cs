/*
 * Turns a mouse drag on the annotation canvas into a new drawing element or a crop, and yields the
 * next AnnotationState through F# async workflows. executeAsync picks the element from the current
 * tool mode. Arrows go through createArrowAsync and box-shaped tools through addRectElementAsync;
 * both end in addToCanvasAsync, which adds the element, feeds pointer positions from DragHelper
 * into an update callback, and then selects the element and pushes an undo entry. Crop mode draws
 * a CropVisual the same way and passes its rectangle to Crop.applyCrop. The state records are
 * rebuilt, but the canvas and its children are changed in place.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using System.Windows.Controls;
using ImageAnnotation.Elements;
using System.Windows;

namespace ImageAnnotation
{
    public static class CreateOperation 
    { 
        /// <summary>
        /// Delay keeps every side effect from running until the workflow is started. Colors are set
        /// before the element joins the canvas, and OperationStarted runs before the drag begins.
        /// When the drag finishes, OperationEnded decides whether the element is kept. If it is not
        /// kept, the element is taken off the canvas and the state from before the drag is returned
        /// unchanged.
        /// </summary>
        internal static FSharpAsync<AnnotationState> addToCanvasAsync<a>(AnnotationState state, a drawElement, FSharpFunc<Point, Unit> update) where a : FrameworkElement ,IDrawObject
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            return builder.Delay(FSharpFunc<Unit, FSharpAsync<AnnotationState>>.FromConverter(unitVar =>
            {
                drawElement.PaintColor = state.colorValue;
                drawElement.SecondaryColor = state.secondaryColorValue;
                state.canvasValue.Children.Add(drawElement);
                drawElement.OperationStarted();
                var dragHelperTask = DragHelper.handleDragAsync(state.canvasValue, update);
                return builder.Bind(dragHelperTask, FSharpFunc<Unit, FSharpAsync<AnnotationState>>.FromConverter(x =>
                {
                    if (drawElement.OperationEnded())
                    {
                        // The created event is raised before selection and before the undo entry
                        // exists.
                        DrawEvents.raiseObjectCreated(drawElement, drawElement);
                        // The first function undoes and the second redoes, matching how
                        // Crop.applyCrop calls redoAction. Undo only hides and deselects the
                        // element and leaves it on the canvas, so redo just makes it visible
                        // again.
                        var op = new DrawOperation(
                                    FSharpFunc<AnnotationState, AnnotationState>.FromConverter(erstate => 
                                    { 
                                        ((IDrawObject)drawElement).IsVisible = false;
                                        return Selection.deselectObject(drawElement, erstate);
                                    }),
                                    FSharpFunc<AnnotationState, AnnotationState>.FromConverter(
                                        arg => 
                                        {
                                            ((IDrawObject)drawElement).IsVisible = true;
                                            return arg;
                                        }));
                        // The undo list is built from the pre-drag state.undoValue and not from
                        // selected. A new entry always clears the other operation list.
                        var selected = Selection.selectObject(drawElement, state);
                        var finalState = new AnnotationState(
                            selected.canvasValue,
                            selected.scaleValue,
                            selected.enableResizeValue,
                            selected.resizerValue,
                            selected.colorValue,
                            selected.secondaryColorValue,
                            selected.calloutFontFamilyValue,
                            selected.calloutFontSizeValue,
                            selected.toolModeValue,
                            selected.selectedObjectValue,
                            FSharpList<DrawOperation>.Cons(op, state.undoValue),
                            FSharpList<DrawOperation>.Empty);
                        return builder.Return(finalState);
                    }
                    //return state if element was not drawn but removed
                    state.canvasValue.Children.Remove(drawElement);
                    return builder.Return(state);
                }));
            }));
        }

        /// <summary>
        /// The arrow starts with zero length at the press point. Each pointer update moves only the
        /// X2/Y2 end, so X1/Y1 stay fixed at the start.
        /// </summary>
        internal static FSharpAsync<AnnotationState> createArrowAsync(AnnotationState state, Point start) 
        {
            var arrow = new ArrowElement();
            arrow.X1 = start.X;
            arrow.X2 = start.X;
            arrow.Y1 = start.Y;
            arrow.Y2 = start.Y;
            return addToCanvasAsync(state, arrow, 
                FSharpFunc<Point, Unit>.FromConverter(point => {
                    arrow.X2 = point.X;
                    arrow.Y2 = point.Y;
                    // null is how the F# unit value is returned from C#.
                    return null;
                }));
        }

        /// <summary>
        /// The element starts at 1x1 at the press point. Each update rebuilds the box from the
        /// start point and the pointer, so a drag in any direction gives a positive size. For
        /// example, start (100,50) and pointer (40,80) give width 60, height 30, left 40 and top
        /// 50.
        /// </summary>
        internal static FSharpAsync<AnnotationState> addRectElementAsync<a>(AnnotationState state, Point start, a element) where a :  FrameworkElement, IDrawObject
        {
            element.Width = 1;
            element.Height = 1;

            Canvas.SetLeft(element, start.X);
            Canvas.SetTop(element, start.Y);

            var update = FSharpFunc<Point, Unit>.FromConverter(update1 =>  {
                    element.Width = Math.Abs(start.X - update1.X);
                    element.Height = Math.Abs(start.Y - update1.Y);
                    Canvas.SetTop(element, Math.Min(start.Y, update1.Y));
                    Canvas.SetLeft(element, Math.Min(start.X, update1.X));
                    return null;
            });
            return addToCanvasAsync(state, element, update);
        }

        /// <summary>
        /// Each drawing tool builds a fresh element per drag. Tool modes not listed fall to the
        /// default branch, which returns the state unchanged.
        /// </summary>
        public static FSharpAsync<AnnotationState> executeAsync(AnnotationState state, Point dragStart)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            switch (state.toolModeValue)
            {
                case ToolMode.Arrow:
                    return createArrowAsync(state, dragStart);
                case ToolMode.Rectangle:
                    return addRectElementAsync(state, dragStart, new RectangleElement());
                case ToolMode.Ellipse:
                    return addRectElementAsync(state, dragStart, new EllipseElement());
                case ToolMode.Highlight:
                    return addRectElementAsync(state, dragStart, new HighlightElement());
                case ToolMode.Callout:

                    // The callout font comes from the state at the moment the drag begins; later
                    // font changes do not reach this element.
                    var textBlock = new TextBlockElement();
                    textBlock.TextFontSize = state.calloutFontSizeValue;
                    textBlock.TextFontFamily = state.calloutFontFamilyValue;
                    return addRectElementAsync(state, dragStart, textBlock);
                case ToolMode.StrokedText:
                    return addRectElementAsync(state, dragStart, new StrokedTextElement());
                case ToolMode.Crop:
                    // The crop rectangle passes through addToCanvasAsync like any shape, so a kept
                    // CropVisual gets its own create entry on the undo list first. The crop is
                    // applied only when both sides exceed 10. A drag of 8 by 200, for example,
                    // leaves drawnState as it is.
                    return builder.Delay(FSharpFunc<Unit, FSharpAsync<AnnotationState>>.FromConverter(unitVar =>
                    {
                        var cropVisual = new CropVisual();
                        var workflow = CreateOperation.addRectElementAsync(state, dragStart, cropVisual);
                        var nestedWorkflow = FSharpFunc<AnnotationState, FSharpAsync<AnnotationState>>.FromConverter(drawnState =>
                                    {   
                                        var rect = Utils.getCanvasRect(cropVisual);
                                        if (rect.Width > 10 && rect.Height > 10) 
                                        { 
                                            var newState = Crop.applyCrop(rect, drawnState);
                                            return builder.Return(newState);
                                        }
                                        else
                                        {
                                            return builder.Return(drawnState);
                                        }
                                    });
                        return builder.Bind(workflow, nestedWorkflow);
                    }));
                default:
                    return builder.Delay(FSharpFunc<Unit, FSharpAsync<AnnotationState>>.FromConverter(unitVar => 
                    {
                        return builder.Return(state);
                    }));
            }
        }
    }

    public static class Crop
    {
        /// <summary>
        /// The returned action captures state, so it always acts on that state's canvas and
        /// resizer. It moves every child by (-x,-y), resizes the canvas to w by h, and stretches a
        /// resizer, if one exists, over the new canvas from the origin. Cast requires every canvas
        /// child to be an IDrawObject. ToList takes a snapshot before translating.
        /// </summary>
        internal static FSharpFunc<Unit, Unit> CreateCropAction(AnnotationState state, double x, double y, double w, double h)
        {
            return FSharpFunc<Unit, Unit>.FromConverter(unitVar1 =>
            {
                // Shift elements
                state.canvasValue.Children
                    .Cast<IDrawObject>()
                    .ToList()
                    .ForEach(child => child.Translate(new Point(-x, -y)));

                state.canvasValue.Width = w;
                state.canvasValue.Height = h;

                OptionModule.Iterate(FSharpFunc<FrameworkElement, Unit>.FromConverter(e =>
                    {
                        e.Width = w;
                        e.Height = h;
                        Canvas.SetLeft(e, 0);
                        Canvas.SetTop(e, 0);
                        return null;
                    }), state.resizerValue);

                return null;
            });
        }

        /// <summary>
        /// The old canvas size is read before redo runs, so undo can restore it. For a canvas of
        /// 800x600 and a rect of (100,50,300,200), redo shifts children by (-100,-50) and sizes the
        /// canvas 300x200; undo shifts them by (+100,+50) and restores 800x600.
        /// </summary>
        public static AnnotationState applyCrop(Rect rect, AnnotationState state)
        {
            var canvasWidth = state.canvasValue.Width;
            var canvasHeight = state.canvasValue.Height;

            var undo = Crop.CreateCropAction(state, -rect.X, -rect.Y, canvasWidth, canvasHeight); 
            var redo = Crop.CreateCropAction(state, rect.X, rect.Y, rect.Width, rect.Height);
            var op = new DrawOperation(
                FSharpFunc<AnnotationState, AnnotationState>.FromConverter(arg => { undo.Invoke(null); return arg; }),
                FSharpFunc<AnnotationState, AnnotationState>.FromConverter(arg => { redo.Invoke(null); return arg; }));
            // The crop takes effect at once through redoAction. The wrapped actions return their
            // argument, so newState is the same state.
            var newState = op.redoAction.Invoke(state);
            // As with drawing, the entry is added to state.undoValue and the other operation list
            // is emptied.
            return new AnnotationState(
                newState.canvasValue,
                newState.scaleValue,
                newState.enableResizeValue,
                newState.resizerValue,
                newState.colorValue,
                newState.secondaryColorValue,
                newState.calloutFontFamilyValue,
                newState.calloutFontSizeValue,
                newState.toolModeValue,
                newState.selectedObjectValue,
                FSharpList<DrawOperation>.Cons(op, state.undoValue),
                FSharpList<DrawOperation>.Empty);
        }
    }

}
