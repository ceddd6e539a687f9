/*
 * A black, one-unit-bordered box that joins the drawing-object interface as a non-annotation
 * element reporting the Crop tool mode. It can be shown, hidden and moved on a Canvas. Its
 * selection hooks and OperationStarted do nothing beyond the initialization check, OperationEnded
 * always returns false, and PaintColor ignores writes and always reads Transparent. Only
 * SecondaryColor keeps a value. Every interface member first checks initializationState and calls
 * the F# runtime's FailInit instead of running while construction is unfinished.
 */
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ImageAnnotation.Elements
{
    [Serializable, CompilationMapping(SourceConstructFlags.ObjectType)]
    public class CropVisual : Border, IDrawObject
    {
        /// <summary>
        /// Backing store for SecondaryColor only; nothing else in this class reads it, and it holds
        /// default(Color) until first set.
        /// </summary>
        internal Color storedSecondaryColor;
        /// <summary>
        /// Stays 0 until the constructor's last step sets it to 1. Each interface member reads it
        /// with Volatile.Read and runs its body only when it is at least 1.
        /// </summary>
        internal int initializationState;

        /// <summary>
        /// The border appearance is set before initializationState is raised, so members pass their
        /// checks only after the object is fully built.
        /// </summary>
        public CropVisual()
        {
            BorderBrush = Brushes.Black;
            BorderThickness = new Thickness(1.0);
            initializationState = 1;
        }

        bool IDrawObject.IsVisible
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return false;
                }
                else
                {
                    return base.Visibility == Visibility.Visible;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                    // Hiding calls OnDeselected first so the element leaves selection before it
                    // disappears; here that call only repeats the init check. Hidden, unlike
                    // Collapsed, keeps the element's layout space.
                    if (value)
                    {
                        Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((IDrawObject)this).OnDeselected();
                        Visibility = Visibility.Hidden;
                    }
                }
            }
        }

        void IDrawObject.OnDeselected()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
        }

        void IDrawObject.OnSelected()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
        }

        bool IDrawObject.OperationEnded()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
                return false;
            }
            else
            {
                // Always false, whatever the box's size, whereas the text elements in the other
                // files return true once both sides exceed 10.
                return false;
            }
        }

        void IDrawObject.OperationStarted()
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
        }

        void IDrawObject.Translate(Point offset)
        {
            bool initialized = Volatile.Read(ref initializationState) >= 1;
            if (!initialized)
            {
                LanguagePrimitives.IntrinsicFunctions.FailInit();
            }
            else
            {
                // Adds the offset to the Canvas Left/Top attached values. Those default to NaN
                // when never set, and NaN + 5 is still NaN, so the element must already have been
                // placed with SetLeft/SetTop for a move to work.
                Canvas.SetLeft(this, Canvas.GetLeft(this) + offset.X);
                Canvas.SetTop(this, Canvas.GetTop(this) + offset.Y);
            }
        }

        Color IDrawObject.PaintColor
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return default(Color);
                }
                else
                {
                    // Reads always give Transparent and the setter discards its value, so no paint
                    // color is ever kept for this element.
                    return Colors.Transparent;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
            }
        }

        FSharpOption<ToolMode> IDrawObject.Tool
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return null;
                }
                else
                {
                    // Some(Crop) whenever initialized; the null (None) result occurs only on the
                    // failed-init path above.
                    return FSharpOption<ToolMode>.Some(ToolMode.Crop);
                }
            }
        }

        bool IDrawObject.IsAnnotation
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return false;
                }
                else
                {
                    // Always false, so this element is not counted as an annotation.
                    return false;
                }
            }
        }

        Color IDrawObject.SecondaryColor
        {
            get
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                    return default(Color);
                }
                else
                {
                    // Returns whatever the setter stored last, with no effect on how the border is
                    // drawn.
                    return storedSecondaryColor;
                }
            }
            set
            {
                bool initialized = Volatile.Read(ref initializationState) >= 1;
                if (!initialized)
                {
                    LanguagePrimitives.IntrinsicFunctions.FailInit();
                }
                else
                {
                    storedSecondaryColor = value;
                }
            }
        }
    }
}
