/*
 * Supplies the drag-handle logic for adorners on elements placed in a Canvas. Each nested point
 * class maps one handle to a coordinate pair. Reading a coordinate gives the handle's position
 * from Canvas.Left/Top plus ActualWidth/Height. Writing one either moves an edge through the
 * adorner's setLeft/setTop or sets Width/Height, clamped to _minimumSize. ThumbCreator turns such
 * a point into a DragThumb, sets its cursor, adds it to the adorner, and returns the pair.
 * ThumbArranger later centres each pair's thumb on its point, scaled down by a factor.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ImageAnnotation;
using ImageAnnotation.Adorners;

namespace ImageAnnotation.Bindings
{
    internal static class HandleGeometry
    {
        /// <summary>
        /// Centres a handle-sized rectangle on the given point, so a 10x6 handle at (50,20) gives
        /// Rect(45,17,10,6).
        /// </summary>
        internal static Rect GetCenteredRect(Size handleSize, double centerX, double centerY)
        {
            return new Rect(centerX - handleSize.Width / 2.0, centerY - handleSize.Height / 2.0, handleSize.Width, handleSize.Height);
        }

		[Serializable]
		internal sealed class TopLeftDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;

			double DragThumb.IDragPoint.X
			{
				get
				{
					// Canvas.GetLeft returns NaN when Left was never set on the element, and that
					// NaN flows into every coordinate built from it.
					return Canvas.GetLeft(this.@this.element);
				}
				set
				{
				    this.@this.setLeft(value);
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element);
				}
				set
				{
				    this.@this.setTop(value);
				}
			}
		}

		[Serializable]
		internal sealed class TopRightDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;
			double DragThumb.IDragPoint.X
			{
				get
				{
					// Uses ActualWidth from the last layout pass, so right after a Width change
					// this still reports the old right edge until layout reruns.
					return Canvas.GetLeft(this.@this.element) + this.@this.element.ActualWidth;
				}
				set
				{
				    // Only the width changes while Left stays put, so just the right edge moves:
				    // with left 100 and minimum 20, dragging to 130 gives width 30, and dragging
				    // to 110 gives 20.
				    this.@this.element.Width = Math.Max(value - Canvas.GetLeft(this.@this.element), this.@this._minimumSize);
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element);
				}
				set
				{
				    this.@this.setTop(value);
				}
			}
		}

		[Serializable]
		internal sealed class BottomLeftDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;

			double DragThumb.IDragPoint.X
			{
				get
				{
					return Canvas.GetLeft(this.@this.element);
				}
				set
				{
				    this.@this.setLeft(value);
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element) + this.@this.element.ActualHeight;
				}
				set
				{
				    // Top stays fixed and the height follows the drag, clamped the same way: top
				    // 50, dragged to 55 with minimum 20, gives height 20.
				    this.@this.element.Height = Math.Max(value - Canvas.GetTop(this.@this.element), this.@this._minimumSize);
				}
			}
		}

		[Serializable]
		internal sealed class BottomRightDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;
			double DragThumb.IDragPoint.X
			{
				get
				{
					return Canvas.GetLeft(this.@this.element) + this.@this.element.ActualWidth;
				}
				set
				{
				    this.@this.element.Width = Math.Max(value - Canvas.GetLeft(this.@this.element), this.@this._minimumSize);
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element) + this.@this.element.ActualHeight;
				}
				set
				{
				    this.@this.element.Height = Math.Max(value - Canvas.GetTop(this.@this.element), this.@this._minimumSize);
				}
			}
		}

		[Serializable]
		internal sealed class TopMiddleDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;
			double DragThumb.IDragPoint.X
			{
				get
				{
					// Horizontal centre of the element: left 100 with ActualWidth 60 gives 130.
					return Canvas.GetLeft(this.@this.element) + this.@this.element.ActualWidth / 2.0;
				}
				// Horizontal drags on this handle are discarded, so it can only move the top edge.
				set
				{
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element);
				}
				set
				{
				    this.@this.setTop(value);
				}
			}
		}

		[Serializable]
		internal sealed class BottomMiddleDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;
			double DragThumb.IDragPoint.X
			{
				get
				{
					return Canvas.GetLeft(this.@this.element) + this.@this.element.ActualWidth / 2.0;
				}
				set
				{
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element) + this.@this.element.ActualHeight;
				}
				set
				{
				    this.@this.element.Height = Math.Max(value - Canvas.GetTop(this.@this.element), this.@this._minimumSize);
				}
			}
		}

		[Serializable]
		internal sealed class LeftMiddleDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;
			double DragThumb.IDragPoint.X
			{
				get
				{
					return Canvas.GetLeft(this.@this.element);
				}
				set
				{
				    this.@this.setLeft(value);
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element) + this.@this.element.ActualHeight / 2.0;
				}
				// Vertical drags are discarded, so this handle only moves the left edge.
				set
				{
				}
			}
		}

		[Serializable]
		internal sealed class RightMiddleDragPoint : DragThumb.IDragPoint
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ResizeAdorner @this;
			double DragThumb.IDragPoint.X
			{
				get
				{
					return Canvas.GetLeft(this.@this.element) + this.@this.element.ActualWidth;
				}
				set
				{
				    this.@this.element.Width = Math.Max(value - Canvas.GetLeft(this.@this.element), this.@this._minimumSize);
				}
			}

			double DragThumb.IDragPoint.Y
			{
				get
				{
					return Canvas.GetTop(this.@this.element) + this.@this.element.ActualHeight / 2.0;
				}
				set
				{
				}
			}
		}

		[Serializable]
		internal sealed class ThumbIgnoreHandler : FSharpFunc<Thumb, Unit>
		{
			internal ThumbIgnoreHandler()
			{
			}

			public override Unit Invoke(Thumb _arg1)
			{
				return null;
			}

			internal static readonly HandleGeometry.ThumbIgnoreHandler Instance = new HandleGeometry.ThumbIgnoreHandler();
		}
    }
}
namespace ImageAnnotation.Bindings
{
    internal static class ArrowAdornerHandlers
    {
        [Serializable]
        internal sealed class CursorUpdater : FSharpFunc<Thumb, Unit>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ArrowAdorner @this;

            public override Unit Invoke(Thumb thumb)
            {
                // Refreshes the cursor whenever DragThumb invokes this callback with the thumb.
                this.@this.updateCursor(thumb);
                return null;
            }
        }

		[Serializable]
		internal sealed class ThumbCreator : FSharpFunc<DragThumb.IDragPoint, Tuple<DragThumb.IDragPoint, Thumb>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public ArrowAdorner @this;

			/// <summary>
			/// Passed to DragThumb.create along with the point and the adorned element.
			/// </summary>
			public IDrawObject drawObj;

			/// <summary>
			/// Ref cell whose contents receives the new thumbs as children.
			/// </summary>
			public FSharpRef<ArrowAdorner> this0;

			public override Tuple<DragThumb.IDragPoint, Thumb> Invoke(DragThumb.IDragPoint point)
			{
				// The cursor is set right after creation, so the thumb shows the right cursor
				// before any drag callback fires.
				Thumb thumb = DragThumb.create(point, this.drawObj, this.@this.adornedElement, new CursorUpdater { @this = this.@this });
				this.@this.updateCursor(thumb);
				this.this0.contents.AddChild(thumb);
				// Keeping the point with its thumb lets ThumbArranger position the thumb from the
				// point's live coordinates.
				return new Tuple<DragThumb.IDragPoint, Thumb>(point, thumb);
			}
		}

		[Serializable]
		internal sealed class ThumbArranger : FSharpFunc<Tuple<DragThumb.IDragPoint, Thumb>, Unit>
		{
			/// <summary>
			/// Divides the thumb size, so zero would give infinite sizes; 2 halves each handle.
			/// </summary>
			public double scale;

			internal ThumbArranger(double scale)
			{
				this.scale = scale;
			}

			public override Unit Invoke(Tuple<DragThumb.IDragPoint, Thumb> tupledArg)
			{
				DragThumb.IDragPoint item = tupledArg.Item1;
				Thumb item2 = tupledArg.Item2;
				// Shrinks the thumb by the scale and keeps it centred: point (50,40), a 10x10
				// thumb and scale 2 give Rect(47.5,37.5,5,5).
				item2.Arrange(new Rect(item.X - item2.Width / (scale * 2.0), item.Y - item2.Height / (scale * 2.0), item2.Width / scale, item2.Height / scale));
				return null;
			}
		}
    }
}
