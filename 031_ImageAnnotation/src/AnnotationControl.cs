/*
 * Hosts an annotation surface on a WPF Canvas and hands all drawing, undo, rendering and resizing
 * work to a controller created by AnnotationCanvas.initialize. Public wrappers over WPF dependency
 * properties hold the tool mode, colours, callout font, background image and scale, and annotation
 * count, and static change callbacks pass new values to the controller's function fields. The
 * methods and ICommand properties are thin front doors that call those same controller functions,
 * passing null as the F# unit argument. The constructor must finish first: it sets InitState to 1,
 * and every instance member calls FailInit while InitState is below 1. Controller observables and
 * two routed events are wired to handler objects that hold a reference back to this control.
 */
namespace ImageAnnotation
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Input;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;
    
    /// Draw-On-Image User Control
    [Serializable]
    public class AnnotationControl : Canvas
    {
        /// <summary>
        /// Set once in the constructor and never replaced. Every public operation and every change
        /// callback reaches the drawing logic only through the function fields on this object, so
        /// the control holds no annotation state of its own apart from its dependency properties.
        /// </summary>
        internal AnnotationController controller;

        /// <summary>
        /// The order of steps matters. The controller comes first, then the event object, then
        /// InitState is set to 1, and only then are the handlers attached. Any member reached
        /// before InitState becomes 1 fails through FailInit, so moving the subscriptions above
        /// that assignment would let a handler trip the guard.
        /// </summary>
        public AnnotationControl()
        {
            // The FSharpRef cell wraps this control so the handler objects below can share a
            // single reference to it instead of each capturing the instance separately.
            var self = new FSharpRef<AnnotationControl>(this);
            // Passes the control itself into initialize, so the returned controller can work on
            // this Canvas directly. The controller must exist before the subscriptions below read
            // its event members.
            controller = AnnotationCanvas.initialize(this);
            drawObjectCreatedEvent = new FSharpEvent<ObjectCreatedEventArgs>();
            // Marks the instance as constructed. Each instance member compares InitState against 1
            // before doing anything else.
            InitState = 1;
            // Four subscriptions follow, one for each controller observable: selection, secondary
            // colour, callout font size and callout font family. Each handler gets the shared
            // reference cell as its @this.
            CommonExtensions.AddToObservable(controller.selectionChangedEvent, new Bindings.EventBindings.SelectionChangedHandler { @this = self });
            CommonExtensions.AddToObservable(controller.secondaryColorChangedEvent, new Bindings.EventBindings.SecondaryColorHandler { @this = self });
            CommonExtensions.AddToObservable(controller.calloutFontSizeChangedEvent, new Bindings.EventBindings.CalloutFontSizeHandler { @this = self });
            CommonExtensions.AddToObservable(controller.calloutFontFamilyChangedEvent, new Bindings.EventBindings.CalloutFontFamilyHandler { @this = self });
            // ObjectCreatedEvent is a routed event, so this handler also runs for creation events
            // raised by child elements that bubble up to this Canvas. This handler receives the
            // control directly, not the reference cell.
            AddHandler(DrawObjectEvent.ObjectCreatedEvent, new ObjectCreatedEventHandler(new Bindings.EventBindings.ObjectCreatedHandler { @this = this }.Invoke));
            // AnnotationCountChangedEvent is routed here as a plain RoutedEventHandler.
            // StateChangedHandler is the only handler given both the control and the reference
            // cell.
            AddHandler(DrawObjectEvent.AnnotationCountChangedEvent, new RoutedEventHandler(new Bindings.EventBindings.StateChangedHandler { @this = this, this0 = self }.Invoke));
        }
        
        /// <summary>
        /// Backing F# event for DrawObjectCreated. Subscribers attach to its Publish side, so it
        /// must be created in the constructor before any add or remove accessor can run.
        /// </summary>
        internal FSharpEvent<ObjectCreatedEventArgs> drawObjectCreatedEvent;
        
        /// <summary>
        /// The add and remove accessors forward to the F# event's Publish object, so .NET
        /// subscribers use the normal += and -= syntax.
        /// </summary>
        public event FSharpHandler<ObjectCreatedEventArgs> DrawObjectCreated
        {
            add
            {
                // FailInit from FSharp.Core throws when the object has not finished construction.
                // The same guard opens every instance member below.
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                drawObjectCreatedEvent.Publish.AddHandler(value);
            }
            remove
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                drawObjectCreatedEvent.Publish.RemoveHandler(value);
            }
        }
        
        /// <summary>
        /// Static backing field for the ToolMode wrapper. The wrapper casts whatever is stored
        /// under this key to ToolMode.
        /// </summary>
        internal static DependencyProperty ToolModeProperty;
        
        public ToolMode ToolMode
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // Besides the instance guard, this wrapper requires StaticInitState to be at least
                // 5 before it touches the static property field. Otherwise FailStaticInit throws.
                if ((StaticInitState < 5))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                // GetValue returns object, so the value is unboxed to ToolMode. The result depends
                // on what the property store holds for this key.
                return ((ToolMode)(self.GetValue(ToolModeProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 5))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                // Writes through the WPF property system, so bindings and styles see the value in
                // the same way as for any other dependency property.
                self.SetValue(ToolModeProperty, value);
            }
        }
        
        /// <summary>
        /// Static backing field for Color. It holds a System.Windows.Media.Color struct.
        /// </summary>
        internal static DependencyProperty ColorProperty;
        
        public System.Windows.Media.Color Color
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // This getter needs StaticInitState of at least 7, which is higher than ToolMode's
                // threshold of 5.
                if ((StaticInitState < 7))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                return ((System.Windows.Media.Color)(self.GetValue(ColorProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 7))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                self.SetValue(ColorProperty, value);
            }
        }
        
        /// <summary>
        /// Static backing field for SecondaryColor. It is separate from ColorProperty, so each
        /// colour has its own value and its own change callback.
        /// </summary>
        internal static DependencyProperty SecondaryColorProperty;
        
        public System.Windows.Media.Color SecondaryColor
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // This getter needs StaticInitState of at least 9.
                if ((StaticInitState < 9))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                return ((System.Windows.Media.Color)(self.GetValue(SecondaryColorProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 9))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                self.SetValue(SecondaryColorProperty, value);
            }
        }
        
        /// <summary>
        /// Static backing field for the callout font size. The value is a double.
        /// </summary>
        internal static DependencyProperty CalloutFontSizeProperty;
        
        public double CalloutFontSize
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // This getter needs StaticInitState of at least 11 before it reads the property.
                if ((StaticInitState < 11))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                // Unboxes the stored object to double. The stored value must therefore be a boxed
                // double, not an int.
                return ((double)(self.GetValue(CalloutFontSizeProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 11))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                self.SetValue(CalloutFontSizeProperty, value);
            }
        }
        
        /// <summary>
        /// Static backing field for the callout FontFamily. It holds a reference type, unlike the
        /// other value-typed properties.
        /// </summary>
        internal static DependencyProperty CalloutFontFamilyProperty;
        
        public FontFamily CalloutFontFamily
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // This getter needs StaticInitState of at least 13.
                if ((StaticInitState < 13))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                return ((FontFamily)(self.GetValue(CalloutFontFamilyProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 13))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                self.SetValue(CalloutFontFamilyProperty, value);
            }
        }
        
        /// <summary>
        /// Static backing field for the background ImageSource. BackgroundImageChanged reads this
        /// property's new value.
        /// </summary>
        internal static DependencyProperty BackgroundImageProperty;
        
        public System.Windows.Media.ImageSource BackgroundImage
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // This getter needs StaticInitState of at least 15.
                if ((StaticInitState < 15))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                return ((System.Windows.Media.ImageSource)(self.GetValue(BackgroundImageProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 15))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                self.SetValue(BackgroundImageProperty, value);
            }
        }
        
        /// <summary>
        /// Static backing field for the background scale factor. updateImage multiplies the image's
        /// width and height by this value.
        /// </summary>
        internal static DependencyProperty BackgroundScaleProperty;
        
        public double BackgroundScale
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // This getter needs StaticInitState of at least 17. BackgroundImageChanged calls
                // this getter, so it is subject to the same check.
                if ((StaticInitState < 17))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                return ((double)(self.GetValue(BackgroundScaleProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 17))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                self.SetValue(BackgroundScaleProperty, value);
            }
        }
        
        /// <summary>
        /// Static backing field for AnnotationCount. It stores an int.
        /// </summary>
        internal static DependencyProperty AnnotationCountProperty;
        
        public int AnnotationCount
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                // This wrapper has the highest threshold: StaticInitState must be at least 18.
                if ((StaticInitState < 18))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                return ((int)(self.GetValue(AnnotationCountProperty)));
            }
            set
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                AnnotationControl self = this;
                if ((StaticInitState < 18))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
                }
                else
                {
                }
                // The setter is public, so callers outside the control can also write the count.
                self.SetValue(AnnotationCountProperty, value);
            }
        }
        
        /// Undo
        public void Undo()
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // Passes null as the unit argument. All undo bookkeeping stays inside the controller's
            // undoFunc.
            controller.undoFunc.Invoke(null);
        }
        
        /// CanUndo
        public bool CanUndo()
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // Returns the controller's answer directly. UndoCommand uses this same check through
            // CanUndoFunc.
            return controller.canUndoFunc.Invoke(null);
        }
        
        /// Redo
        public void Redo()
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // Passes null as the unit argument to the controller's redo function.
            controller.redoFunc.Invoke(null);
        }
        
        /// CanRedo
        public bool CanRedo()
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // Returns the controller's answer directly. RedoCommand uses it through CanRedoFunc.
            return controller.canRedoFunc.Invoke(null);
        }
        
        /// DeleteSelection
        public void DeleteSelection()
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // Deletes whatever the controller currently has selected. This method takes no
            // argument that names the items.
            controller.deleteFunc.Invoke(null);
        }
        
        /// CanDeleteSelection
        public bool CanDeleteSelection()
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // Lets callers test whether deletion would apply before calling DeleteSelection.
            // DeleteSelectionCommand uses this through CanDeleteSelectionFunc.
            return controller.canDeleteFunc.Invoke(null);
        }
        
        /// Gets the annotated image as a "BitmapSource"
        public BitmapSource RenderImage()
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // The BitmapSource comes entirely from the controller's renderFunc. This control adds
            // nothing to the result.
            return controller.renderFunc.Invoke(null);
        }
        
        /// Resize Canvas
        public void ResizeCanvas(Size size)
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // resizeCanvasFunc is curried. InvokeFast applies width and height in one call, so
            // Size(640, 480) is passed as 640 and then 480.
            FSharpFunc<double, double>.InvokeFast<Unit>(controller.resizeCanvasFunc, size.Width, size.Height);
        }
        
        /// SelectToolCommand
        public ICommand SelectToolCommand
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                // A new ToolModeSetter bound to this control is built on every read of the
                // property. The command's parameter is typed as ToolMode.
                return Utils.relayCommand<ToolMode>(new Bindings.EventBindings.ToolModeSetter(this));
            }
        }
        
        /// UndoCommand
        public ICommand UndoCommand
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                // Pairs an execute action with a can-execute function. Both wrap this control, so
                // their results follow Undo and CanUndo.
                return Utils.command<Unit>(new Bindings.EventBindings.UndoAction(this), new Bindings.EventBindings.CanUndoFunc(this));
            }
        }
        
        /// RedoCommand
        public ICommand RedoCommand
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                // Built the same way as UndoCommand, using RedoAction with CanRedoFunc.
                return Utils.command<Unit>(new Bindings.EventBindings.RedoAction(this), new Bindings.EventBindings.CanRedoFunc(this));
            }
        }
        
        /// DeleteSelectionCommand
        public ICommand DeleteSelectionCommand
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                // Built the same way as UndoCommand, using DeleteSelectionAction with
                // CanDeleteSelectionFunc.
                return Utils.command<Unit>(new Bindings.EventBindings.DeleteSelectionAction(this), new Bindings.EventBindings.CanDeleteSelectionFunc(this));
            }
        }
        
        /// ResizeCanvasCommand
        public ICommand ResizeCanvasCommand
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                // The parameter is a Size, which ResizeCanvasAction receives for this control.
                return Utils.relayCommand<Size>(new Bindings.EventBindings.ResizeCanvasAction(this));
            }
        }
        
        /// <summary>
        /// Returns the controller's function field on each read. ToolModeChanged therefore calls
        /// whatever function the controller holds at that moment.
        /// </summary>
        internal FSharpFunc<ToolMode, Unit> updateTool
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                return controller.changeToolFunc;
            }
        }
        
        /// <summary>
        /// Used by ColorChanged to pass the new primary colour to the controller.
        /// </summary>
        internal FSharpFunc<System.Windows.Media.Color, Unit> updateColor
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                return controller.changeColorFunc;
            }
        }
        
        /// <summary>
        /// Used by SecondaryColorChanged. It maps to a separate controller function from
        /// updateColor.
        /// </summary>
        internal FSharpFunc<System.Windows.Media.Color, Unit> updateSecondaryColor
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                return controller.changeSecondaryColorFunc;
            }
        }
        
        /// <summary>
        /// Used by CalloutFontSizeChanged to pass the new double to the controller.
        /// </summary>
        internal FSharpFunc<double, Unit> updateFontSize
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                return controller.changeFontSizeFunc;
            }
        }
        
        /// <summary>
        /// Used by CalloutFontFamilyChanged to pass the new FontFamily to the controller.
        /// </summary>
        internal FSharpFunc<FontFamily, Unit> updateFontFamily
        {
            get
            {
                if ((InitState < 1))
                {
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                }
                return controller.changeFontFamilyFunc;
            }
        }
        
        /// <summary>
        /// The FSharp.Core attribute marks the method as taking two curried argument groups of one
        /// argument each.
        /// </summary>
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal void updateImage(ImageSource img, double scale)
        {
            if ((InitState < 1))
            {
                Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
            }
            // A null image returns early. The control's size and the controller's background are
            // left unchanged, so clearing BackgroundImage does not clear what is already shown.
            if ((img == null))
            {
                return;
            }
            // The control's size is the image size times the scale. For example, an 800 by 600
            // image at scale 0.5 gives Width 400 and Height 300.
            this.Width = (img.Width * scale);
            this.Height = (img.Height * scale);
            // Resizing comes before handing the image and scale to the controller's curried
            // setBackgroundFunc.
            FSharpFunc<ImageSource, double>.InvokeFast<Unit>(controller.setBackgroundFunc, img, scale);
        }
        
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal static void ToolModeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // The sender is cast to AnnotationControl. This throws if the callback is ever
            // attached to a different DependencyObject type.
            AnnotationControl ctrl = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AnnotationControl>(sender);
            // The signature matches a WPF PropertyChangedCallback. The new value is unboxed to
            // ToolMode and passed straight to the controller.
            ctrl.updateTool.Invoke(((ToolMode)(args.NewValue)));
        }
        
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal static void ColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            AnnotationControl ctrl = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AnnotationControl>(sender);
            // Only the new colour is forwarded. The old value in args is not used.
            ctrl.updateColor.Invoke(((System.Windows.Media.Color)(args.NewValue)));
        }
        
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal static void SecondaryColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            AnnotationControl ctrl = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AnnotationControl>(sender);
            // Forwards the new secondary colour through updateSecondaryColor.
            ctrl.updateSecondaryColor.Invoke(((System.Windows.Media.Color)(args.NewValue)));
        }
        
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal static void CalloutFontSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            AnnotationControl ctrl = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AnnotationControl>(sender);
            // The new value is unboxed as double, so a value of any other boxed type would fail
            // here.
            ctrl.updateFontSize.Invoke(((double)(args.NewValue)));
        }
        
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal static void CalloutFontFamilyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            AnnotationControl ctrl = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AnnotationControl>(sender);
            // Forwards the new FontFamily reference through updateFontFamily.
            ctrl.updateFontFamily.Invoke(((FontFamily)(args.NewValue)));
        }
        
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal static void BackgroundImageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            AnnotationControl ctrl = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AnnotationControl>(sender);
            // Pairs the new image with the control's current BackgroundScale. Changing the image
            // therefore keeps the existing scale, and a null image stops inside updateImage.
            ctrl.updateImage(((System.Windows.Media.ImageSource)(args.NewValue)), ctrl.BackgroundScale);
        }
        
        [CompilationArgumentCounts(new int[] {
                1, 
                1})]
        internal static void BackgroundScaleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            AnnotationControl ctrl = Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<AnnotationControl>(sender);
            // Pairs the new scale with the current BackgroundImage. Changing the scale alone
            // resizes the control and re-sends the image, unless no image is set.
            ctrl.updateImage(ctrl.BackgroundImage, ((double)(args.NewValue)));
        }
        /// <summary>
        /// The static constructor sets Bindings.EventBindings.CurrentGeneration to 0.
        /// </summary>
        static AnnotationControl()
        {
            Bindings.EventBindings.CurrentGeneration = 0;
            int init = Bindings.EventBindings.CurrentGeneration;
        }
        
        /// <summary>
        /// Shared across all instances. Each property wrapper compares it against its own minimum,
        /// from 5 for ToolMode up to 18 for AnnotationCount.
        /// </summary>
        internal static int StaticInitState;
        
        /// <summary>
        /// Per-instance flag, which stays 0 until the constructor sets it to 1. Every instance
        /// member checks it before running.
        /// </summary>
        internal int InitState;
    }
}
