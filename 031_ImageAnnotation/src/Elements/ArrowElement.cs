/*
 * Draws an arrow annotation as a WPF shape whose geometry comes from two endpoints, (X1, Y1) and
 * (X2, Y2), held in dependency properties. It implements the IDrawObject members the drawing code
 * calls. Selecting or deselecting shows or hides a drag adorner that is built lazily on first use,
 * moving shifts both endpoints, and a finished drag is kept only if the endpoints differ. The
 * paint colour is read from the Fill brush but changed through ElementHelper.updateWithUndo so the
 * change can be undone, while updatePaintColor puts one brush on both Stroke and Fill.
 */
namespace ImageAnnotation.Elements
{
    using ImageAnnotation.Adorners;
    using Microsoft.FSharp.Core;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;

    [Serializable]
    public class ArrowElement : System.Windows.Shapes.Shape, IDrawObject
    {
        /// <summary>
        /// Self-reference cell set in the constructor; updatePaintColor reaches the element through
        /// its contents.
        /// </summary>
        internal FSharpRef<ArrowElement> @this;

        internal static int staticInitState;
        internal static DependencyProperty X1Property;
        internal static DependencyProperty Y1Property;
        internal static DependencyProperty X2Property;
        internal static DependencyProperty Y2Property;
        /// <summary>
        /// Created on first access of Value, so the adorner factory, which holds this element and
        /// its tail and head drag points, runs only when the arrow is first selected or deselected.
        /// </summary>
        internal Lazy<ArrowAdorner> _dragAdorner;
        /// <summary>
        /// Plain backing store for IDrawObject.SecondaryColor, with no brush update or undo record
        /// on change.
        /// </summary>
        internal System.Windows.Media.Color secondaryColor;

        public ArrowElement()
        {
            // Must run before updatePaintColor, which reads contents through this cell; if the
            // cell were still null, that read would throw.
            this.@this = new FSharpRef<ArrowElement>(this);
            var adornerFactory = new ImageAnnotation.Bindings.ArrowBindings.ArrowAdornerFactory
            {
                @this = this,
                _tailDragPoint = new ImageAnnotation.Bindings.ArrowBindings.ArrowTailDragPoint { arrow = this },
                _headDragPoint = new ImageAnnotation.Bindings.ArrowBindings.ArrowHeadDragPoint { arrow = this }
            };
            // The factory is invoked with null as its argument, and Lazy caches the adorner it
            // returns, so it runs once.
            this._dragAdorner = new Lazy<ArrowAdorner>(() => adornerFactory.Invoke(null));
            this.StrokeThickness = 3.0;
            // Default colour is red, and because Fill shares the Stroke brush, filled areas and
            // outline match.
            this.updatePaintColor(Colors.Red);
        }

        public double X1
        {
            get
            {
                return (double)this.GetValue(X1Property);
            }
            set
            {
                this.SetValue(X1Property, value);
            }
        }

        public double Y1
        {
            get
            {
                return (double)this.GetValue(Y1Property);
            }
            set
            {
                this.SetValue(Y1Property, value);
            }
        }

        public double X2
        {
            get
            {
                return (double)this.GetValue(X2Property);
            }
            set
            {
                this.SetValue(X2Property, value);
            }
        }

        public double Y2
        {
            get
            {
                return (double)this.GetValue(Y2Property);
            }
            set
            {
                this.SetValue(Y2Property, value);
            }
        }

        /// <summary>
        /// WPF reads this when rendering, and it rebuilds the geometry from the four current
        /// coordinates on each read.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                return ArrowGeometry.create(this.X1, this.Y1, this.X2, this.Y2);
            }
        }

        void IDrawObject.OperationStarted()
        {
        }

        /// <summary>
        /// Keeps the arrow only if the endpoints differ on either axis. Example: (10,10) to (10,25)
        /// has an X gap of 0 but a Y gap of 15, so true; a click with no drag gives 0 and 0, so
        /// false.
        /// </summary>
        bool IDrawObject.OperationEnded()
        {
            double num = Math.Abs(this.X1 - this.X2);
            if (num > 0.0)
            {
                return true;
            }
            double num2 = Math.Abs(this.Y1 - this.Y2);
            return num2 > 0.0;
        }

        void IDrawObject.OnDeselected()
        {
            // Reading Value here builds the adorner if it does not exist yet.
            this._dragAdorner.Value.Visibility = Visibility.Collapsed;
        }

        void IDrawObject.OnSelected()
        {
            this._dragAdorner.Value.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The setter collapses the adorner before hiding the arrow so no handles are left behind.
        /// It raises AnnotationCountChangedEvent on both showing and hiding.
        /// </summary>
        bool IDrawObject.IsVisible
        {
            get
            {
                bool local1;
                if (this.Visibility == Visibility.Visible)
                {
                    local1 = true;
                }
                else
                {
                    local1 = false;
                }
                return local1;
            }
            set
            {
                if (value)
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    ((IDrawObject)this).OnDeselected();
                    this.Visibility = Visibility.Collapsed;
                }
                ImageAnnotation.Elements.ArrowElement a = this;
                RoutedEventArgs b = new RoutedEventArgs();
                DrawEvents.raiseEvent(a, DrawObjectEvent.AnnotationCountChangedEvent, b);
            }
        }

        /// <summary>
        /// The getter assumes Fill is a SolidColorBrush, as updatePaintColor sets it; any other
        /// brush type would make the cast throw.
        /// </summary>
        System.Windows.Media.Color IDrawObject.PaintColor
        {
            get
            {
                return ((SolidColorBrush)this.Fill).Color;
            }
            set
            {
                // The old colour is captured first; updateWithUndo, given this element and the
                // ArrowColorSetter, returns a function taking the old and then the new colour,
                // applied here with both.
                System.Windows.Media.Color a = ((IDrawObject)this).PaintColor;
                FSharpFunc<System.Windows.Media.Color, FSharpFunc<System.Windows.Media.Color, Unit>> b = ElementHelper.updateWithUndo<System.Windows.Media.Color>(this, new ImageAnnotation.Bindings.ArrowBindings.ArrowColorSetter(this));
                FSharpFunc<System.Windows.Media.Color, System.Windows.Media.Color>.InvokeFast<Unit>(new ImageAnnotation.Bindings.ArrowBindings.ArrowColorCurry(b), a, value);
            }
        }

        /// <summary>
        /// Shifts both endpoints by the same offset, so length and direction are kept; e.g.
        /// (0,0)-(40,30) moved by (5,-2) becomes (5,-2)-(45,28).
        /// </summary>
        void IDrawObject.Translate(System.Windows.Point offset)
        {
            ImageAnnotation.Elements.ArrowElement a = this;
            a.X1 = a.X1 + offset.X;
            ImageAnnotation.Elements.ArrowElement local3 = this;
            local3.X2 = local3.X2 + offset.X;
            ImageAnnotation.Elements.ArrowElement local4 = this;
            local4.Y1 = local4.Y1 + offset.Y;
            ImageAnnotation.Elements.ArrowElement local5 = this;
            local5.Y2 = local5.Y2 + offset.Y;
        }

        FSharpOption<ToolMode> IDrawObject.Tool
        {
            get
            {
                return FSharpOption<ToolMode>.Some(ToolMode.Arrow);
            }
        }

        bool IDrawObject.IsAnnotation
        {
            get
            {
                return true;
            }
        }

        System.Windows.Media.Color IDrawObject.SecondaryColor
        {
            get
            {
                return this.secondaryColor;
            }
            set
            {
                this.secondaryColor = value;
            }
        }

        /// <summary>
        /// Builds a double property with default 0 and AffectsMeasure, so changing a coordinate
        /// makes WPF measure the element again.
        /// </summary>
        internal static DependencyProperty registerProperty(string name)
        {
            FrameworkPropertyMetadata local1 = new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsMeasure);
            return DependencyProperty.Register(name, typeof(double), typeof(ImageAnnotation.Elements.ArrowElement), local1);
        }

        /// <summary>
        /// Creates one SolidColorBrush and assigns the same instance to Stroke and Fill, so the
        /// PaintColor getter, which reads Fill, returns the colour last passed here.
        /// </summary>
        internal void updatePaintColor(System.Windows.Media.Color c)
        {
            ArrowElement local1 = this.@this.contents;
            SolidColorBrush local2 = new SolidColorBrush();
            local2.Color = c;
            local1.Stroke = local2;
            ArrowElement local3 = this.@this.contents;
            Brush local4 = this.@this.contents.Stroke;
            local3.Fill = local4;
        }

        /// <summary>
        /// Resets the shared ArrowBindings.InitializationCount to 0 the first time the type is
        /// used.
        /// </summary>
        static ArrowElement()
        {
            ImageAnnotation.Bindings.ArrowBindings.InitializationCount = 0;
        }
    }
}
