// 031's modules that the decompiled files call and the sources lacked, written from their callers: Selection,
// MouseInput, DragHelper, ImageFile, DrawEvents' raisers, DragThumb.ScaleToZoom and the registration of
// AnnotationControl's dependency properties.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using AnnotationControls;

namespace ImageAnnotation
{
    /// <summary>
    /// Selection changes never modify an AnnotationState; each one returns a new state, or the same
    /// instance when nothing changes.
    /// </summary>
    public static class Selection
    {
        /// <summary>
        /// Copies every field of s into a new AnnotationState except the selection, which is
        /// replaced by selected (null means nothing is selected). A field added to AnnotationState
        /// must also be passed here, or selection changes would drop it.
        /// </summary>
        internal static AnnotationState withSelection(AnnotationState s, FSharpOption<IDrawObject> selected)
        {
            return new AnnotationState(s.canvasValue, s.scaleValue, s.enableResizeValue, s.resizerValue, s.colorValue, s.secondaryColorValue,
                s.calloutFontFamilyValue, s.calloutFontSizeValue, s.toolModeValue, selected, s.undoValue, s.redoValue);
        }

        /// <summary>
        /// With nothing selected, the same instance comes back untouched. Otherwise the old object
        /// gets OnDeselected before the cleared state is built, so it can remove its selection
        /// visuals.
        /// </summary>
        public static AnnotationState deselect(AnnotationState state)
        {
            if (state.selectedObjectValue == null)
                return state;
            state.selectedObjectValue.Value.OnDeselected();
            return withSelection(state, null);
        }

        /// <summary>
        /// Clears the selection only when drawObj is the selected object by reference. For any
        /// other object, the state is returned as it is, and the current selection is kept.
        /// </summary>
        public static AnnotationState deselectObject(IDrawObject drawObj, AnnotationState state)
        {
            var selected = state.selectedObjectValue;
            return selected != null && ReferenceEquals(selected.Value, drawObj) ? deselect(state) : state;
        }

        /// <summary>
        /// Selecting the object that is already selected returns the state unchanged, so OnSelected
        /// is not raised twice. Otherwise the previous object is deselected first and the new one
        /// second, so at most one object shows as selected.
        /// </summary>
        public static AnnotationState selectObject(IDrawObject drawObj, AnnotationState state)
        {
            var selected = state.selectedObjectValue;
            if (selected != null && ReferenceEquals(selected.Value, drawObj))
                return state;
            var s = deselect(state);
            drawObj.OnSelected();
            return withSelection(s, FSharpOption<IDrawObject>.Some(drawObj));
        }
    }

    public static class MouseInput
    {
        /// A press on an annotation selects and moves it; elsewhere it draws with the current tool.
        public static FSharpAsync<AnnotationState> onMouseDownAsync(Point position, FSharpFunc<IDrawObject, Unit> selectionChanged, AnnotationState state)
        {
            // InputHitTest gives the innermost element under the point, or null over empty space.
            // FindDrawObject turns that element into an optional draw object, which is null when
            // none is found.
            var hit = state.canvasValue.InputHitTest(position) as DependencyObject;
            var found = hit == null ? null : Utils.FindDrawObject(hit);
            // Only visible annotations are hit targets. A press on a hidden object, on a
            // non-annotation object or on empty canvas falls through to drawing.
            if (found != null && found.Value.IsAnnotation && found.Value.IsVisible)
            {
                var drawObj = found.Value;
                var selected = Selection.selectObject(drawObj, state);
                // The callback runs after the selection state is built and before the move starts.
                selectionChanged.Invoke(drawObj);
                return MoveOperation.executeAsync(selected, drawObj, position);
            }
            // The current selection is cleared first, so a newly drawn object starts with nothing
            // else selected.
            return CreateOperation.executeAsync(Selection.deselect(state), position);
        }
    }

    public static class DragHelper
    {
        /// Captures the mouse on the canvas, hands each position to update, and ends when the left button is released.
        public static FSharpAsync<Unit> handleDragAsync(Canvas canvas, FSharpFunc<Point, Unit> update)
        {
            // Delay defers the subscription and capture until the async is run, so each run
            // attaches its own handlers.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unitVar =>
            {
                var done = new TaskCompletionSource<Unit>();
                // Positions are taken relative to the canvas, which holds the capture, so they
                // keep arriving while the pointer is outside it.
                MouseEventHandler move = (s, e) => update.Invoke(e.GetPosition(canvas));
                // up and lost start as null so that each lambda can refer to the other when it
                // unsubscribes.
                MouseButtonEventHandler up = null;
                MouseEventHandler lost = null;
                // On release, all three handlers are removed before ReleaseMouseCapture. The
                // LostMouseCapture that the release raises therefore finds lost already detached.
                // The release point is reported once more, so the drag ends exactly where the
                // button came up.
                up = (s, e) =>
                {
                    canvas.MouseMove -= move;
                    canvas.MouseLeftButtonUp -= up;
                    canvas.LostMouseCapture -= lost;
                    update.Invoke(e.GetPosition(canvas));
                    canvas.ReleaseMouseCapture();
                    done.TrySetResult(null);
                };
                // The capture was taken away without a release: the drag ends with no final
                // update. TrySetResult lets either handler complete the task without throwing if
                // the other already did.
                lost = (s, e) =>
                {
                    canvas.MouseMove -= move;
                    canvas.MouseLeftButtonUp -= up;
                    canvas.LostMouseCapture -= lost;
                    done.TrySetResult(null);
                };
                // Handlers are attached before CaptureMouse, so no event raised by the capture is
                // missed.
                canvas.MouseMove += move;
                canvas.MouseLeftButtonUp += up;
                canvas.LostMouseCapture += lost;
                canvas.CaptureMouse();
                // The async finishes when up or lost completes done.
                return FSharpAsync.AwaitTask(done.Task);
            }));
        }
    }

    public static class ImageFile
    {
        /// <summary>
        /// Entries come as description|pattern pairs; ; separates several patterns inside one
        /// entry.
        /// </summary>
        const string Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg;*.jpeg|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif;*.tiff";

        public static FSharpOption<BitmapImage> openImage()
        {
            // A combined Images entry goes first, so every supported format is listed by default.
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif;*.tiff|" + Filter };
            // ShowDialog returns a nullable bool. Cancel gives false and closing gives null, and
            // both lead to no image.
            if (dialog.ShowDialog() != true)
                return null;
            var image = new BitmapImage();
            image.BeginInit();
            // OnLoad reads the whole file during EndInit, so the file is not held open afterwards.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new Uri(dialog.FileName);
            image.EndInit();
            return FSharpOption<BitmapImage>.Some(image);
        }

        public static void saveImage(BitmapSource image)
        {
            // DefaultExt adds .png when the user types a name with no extension.
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = Filter, DefaultExt = ".png" };
            if (dialog.ShowDialog() != true)
                return;
            BitmapEncoder encoder;
            // The encoder is chosen from the lowercased extension, and any other extension falls
            // back to PNG. Example: Photo.JPEG gives .jpeg, which gives a JPEG encoder; notes.txt
            // would be written as PNG data.
            switch (Path.GetExtension(dialog.FileName).ToLowerInvariant())
            {
                case ".jpg": case ".jpeg": encoder = new JpegBitmapEncoder(); break;
                case ".bmp": encoder = new BmpBitmapEncoder(); break;
                case ".gif": encoder = new GifBitmapEncoder(); break;
                case ".tif": case ".tiff": encoder = new TiffBitmapEncoder(); break;
                default: encoder = new PngBitmapEncoder(); break;
            }
            encoder.Frames.Add(BitmapFrame.Create(image));
            // File.Create creates the file, or truncates it if it already exists, before the
            // encoded frame is written.
            using (var stream = File.Create(dialog.FileName))
                encoder.Save(stream);
        }
    }

    public static partial class DrawEvents
    {
        /// <summary>
        /// The args are built without a routed event, so it is set here before raising. source must
        /// be a UIElement, or the cast throws InvalidCastException.
        /// </summary>
        public static void raiseEvent(object source, RoutedEvent routedEvent, RoutedEventArgs args)
        {
            args.RoutedEvent = routedEvent;
            ((UIElement)source).RaiseEvent(args);
        }

        /// <summary>
        /// Each raiser below wraps its value in the matching args type and raises it from source
        /// through raiseEvent.
        /// </summary>
        public static void raiseOperationCompleted(object source, DrawOperation operation)
        {
            raiseEvent(source, DrawObjectEvent.OperationCompletedEvent, new OperationCompletedEventArgs(operation));
        }

        public static void raiseSelectSecondaryColor(object source, Color color)
        {
            raiseEvent(source, DrawObjectEvent.SelectSecondaryColorEvent, new SelectSecondaryColorEventArgs { color = color });
        }

        public static void raiseSelectFontSize(object source, double size)
        {
            raiseEvent(source, DrawObjectEvent.SelectCalloutFontSizeEvent, new SelectCalloutFontSizeEventArgs { size = size });
        }

        public static void raiseSelectFontFamily(object source, FontFamily family)
        {
            raiseEvent(source, DrawObjectEvent.SelectCalloutFontFamilyEvent, new SelectCalloutFontFamilyEventArgs { family = family });
        }
    }
}

namespace ImageAnnotation.Adorners
{
    public static partial class DragThumb
    {
        /// The adorners size their thumbs by the zoom when they arrange them: a new zoom arranges them again.
        internal static void ScaleToZoom(UIElement adornedElement, Thumb thumb, Unit unitVar)
        {
            (VisualTreeHelper.GetParent(thumb) as UIElement)?.InvalidateArrange();
        }
    }
}

namespace ImageAnnotation.Bindings
{
    internal static partial class EventBindings
    {
        /// <summary>
        /// The property type is T, taken from the default value. Example: 1.0 registers
        /// BackgroundScale as double, while 1 would register an int. After registering, stage is
        /// published with Volatile.Write, so other threads read the latest progress value.
        /// </summary>
        static DependencyProperty register<T>(string name, T value, Action<DependencyObject, DependencyPropertyChangedEventArgs> changed, int stage)
        {
            var metadata = changed == null ? new PropertyMetadata(value) : new PropertyMetadata(value, new PropertyChangedCallback(changed));
            var property = DependencyProperty.Register(name, typeof(T), typeof(AnnotationControl), metadata);
            Volatile.Write(ref AnnotationControl.StaticInitState, stage);
            return property;
        }

        /// <summary>
        /// Runs once, before EventBindings is first used. Properties register in this fixed order,
        /// and the stage written after each one rises from 5 to 18.
        /// </summary>
        static EventBindings()
        {
            AnnotationControl.ToolModeProperty = register("ToolMode", ToolMode.Arrow, ToolModeChangedCallback.Invoke, 5);
            AnnotationControl.ColorProperty = register("Color", Colors.Red, ColorChangedCallback.Invoke, 7);
            AnnotationControl.SecondaryColorProperty = register("SecondaryColor", Colors.White, SecondaryColorChangedCallback.Invoke, 9);
            AnnotationControl.CalloutFontSizeProperty = register("CalloutFontSize", StateDispatcher.DefaultFontSize, CalloutFontSizeChangedCallback.Invoke, 11);
            AnnotationControl.CalloutFontFamilyProperty = register("CalloutFontFamily", StateDispatcher.DefaultFontFamily, CalloutFontFamilyChangedCallback.Invoke, 13);
            // The explicit type argument is needed because a null default carries no type of its
            // own.
            AnnotationControl.BackgroundImageProperty = register<ImageSource>("BackgroundImage", null, BackgroundImageChangedCallback.Invoke, 15);
            AnnotationControl.BackgroundScaleProperty = register("BackgroundScale", 1.0, BackgroundScaleChangedCallback.Invoke, 17);
            // AnnotationCount has no change callback, so register builds metadata with just its
            // int default of 0.
            AnnotationControl.AnnotationCountProperty = register("AnnotationCount", 0, null, 18);
        }
    }
}
