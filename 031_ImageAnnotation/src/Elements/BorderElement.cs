/*
 * Base for box-shaped annotations and images on a Canvas, built on a WPF Border. It supplies
 * shared IDrawObject behaviour: a lazily created resize adorner shown on selection, moving through
 * the Canvas.Left and Canvas.Top attached properties, a minimum-size check when a drag ends, and
 * visibility changes that report annotation count changes. Subclasses provide the paint colour,
 * tool and annotation flag through abstract members, which the explicit interface members forward
 * to.
 */
namespace ImageAnnotation.Elements
{
    using ImageAnnotation.Adorners;
    using Microsoft.FSharp.Core;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    [Serializable, AbstractClass]
    public abstract class BorderElement : System.Windows.Controls.Border, IDrawObject
    {
        /// <summary>
        /// Self-reference cell set first in the constructor; the IDrawObject.PaintColor forwarders
        /// reach the subclass override through it.
        /// </summary>
        internal FSharpRef<BorderElement> @this;
        internal Lazy<ResizeAdorner> _adorner;

        protected BorderElement()
        {
            this.@this = new FSharpRef<BorderElement>(this);
            var adornerFactory = new ImageAnnotation.Bindings.BorderAdornerBindings.ResizeAdornerFactory { @this = this };
            // The resize adorner is built only when OnSelected or OnDeselected first reads Value.
            this._adorner = new Lazy<ResizeAdorner>(() => adornerFactory.Invoke(null));
        }

        void IDrawObject.OperationStarted()
        {
        }

        /// <summary>
        /// Keeps the box only if both width and height exceed 3, then grows a kept box to at least
        /// 10 on each side. Example: 5×40 passes and becomes 10×40; 3×40 fails because 3 is not
        /// above 3 and is left as is. An unset Width is NaN, which fails the test.
        /// </summary>
        bool IDrawObject.OperationEnded()
        {
            double width = this.Width;
            bool condition_a;
            if (width > 3.0)
            {
                double height = this.Height;
                condition_a = height > 3.0;
            }
            else
            {
                condition_a = false;
            }
            if (condition_a)
            {
                System.Windows.Controls.Border border = this;
                if (border.Width < 10.0)
                {
                    border.Width = 10.0;
                }
                System.Windows.Controls.Border local3 = this;
                if (local3.Height < 10.0)
                {
                    local3.Height = 10.0;
                }
            }
            return condition_a;
        }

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
            // Hiding collapses the adorner first; the count event is raised only when IsAnnotation
            // is true, so an ImageElement changes visibility without it.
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
                if (this.IsAnnotation)
                {
                    System.Windows.Controls.Border a = this;
                    RoutedEventArgs b = new RoutedEventArgs();
                    DrawEvents.raiseEvent(a, DrawObjectEvent.AnnotationCountChangedEvent, b);
                }
            }
        }

        void IDrawObject.OnDeselected()
        {
            this._adorner.Value.Visibility = Visibility.Collapsed;
        }

        void IDrawObject.OnSelected()
        {
            this._adorner.Value.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Adds the offset to the current Canvas.Left and Canvas.Top; if either was never set,
        /// GetLeft or GetTop returns NaN and the sum stays NaN.
        /// </summary>
        void IDrawObject.Translate(System.Windows.Point offset)
        {
            var property = Canvas.LeftProperty;
            var element = this;
            System.Windows.Controls.Border a = this;
            var value = (System.Windows.Controls.Canvas.GetLeft(a) + offset.X);
            element.SetValue(property, value);
            var property_ = System.Windows.Controls.Canvas.TopProperty;
            ImageAnnotation.Elements.BorderElement local4 = this;
            ImageAnnotation.Elements.BorderElement local5 = this;
            double local6 =
                System.Windows.Controls.Canvas.GetTop(local5) + offset.Y;
            local4.SetValue(property_, local6);
        }

        /// <summary>
        /// Each subclass decides where its colour lives and whether a change is recorded for undo.
        /// </summary>
        public abstract System.Windows.Media.Color PaintColor { get; set; }

        System.Windows.Media.Color IDrawObject.PaintColor
        {
            get
            {
                return this.@this.contents.PaintColor;
            }
            set
            {
                this.@this.contents.PaintColor = value;
            }
        }

        public abstract FSharpOption<ToolMode> Tool { get; }

        FSharpOption<ToolMode> IDrawObject.Tool
        {
            get
            {
                return this.Tool;
            }
        }

        public abstract bool IsAnnotation { get; }

        bool IDrawObject.IsAnnotation
        {
            get
            {
                return this.IsAnnotation;
            }
        }

        /// <summary>
        /// Stored as given, with no brush update or undo record.
        /// </summary>
        internal System.Windows.Media.Color secondaryColor;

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
    }
}
