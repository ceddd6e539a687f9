/*
 * Defines a canvas-resize frame: a WPF Border that joins the drawing system as an IDrawObject but
 * is neither an annotation nor a tool. Its constructor builds a selection adorner and a
 * resize-handle adorner lazily, sets the initialization flag, and hooks the handles to the Loaded
 * event. Selecting and deselecting only toggle the selection adorner and border. When a drag ends,
 * the frame hides its adorner and raises a routed ApplyCropEvent carrying its canvas rectangle, so
 * an ancestor can apply the new canvas bounds.
 */
using ImageAnnotation;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ImageAnnotation.Elements
{
	[Serializable]
	public class ResizeCanvasVisual : System.Windows.Controls.Border, IDrawObject
	{
		// selection adorner of the visual
		internal System.Lazy<ImageAnnotation.Adorners.SelectionAdorner> _rect;

		// backing field for the secondary color of the visual
		internal System.Windows.Media.Color secondaryColorValue;

		/// <summary>
		/// Set to 1 as the constructor's last assignment; every member reads it with Volatile.Read
		/// and calls FailInit while it is still below 1, so members reached during construction
		/// fail instead of touching unset lazies.
		/// </summary>
		internal int initializationState;

		public ResizeCanvasVisual()
		{
			// The ref cell lets both lazy factories reach this instance when their values are
			// first requested.
			var self = new Microsoft.FSharp.Core.FSharpRef<ResizeCanvasVisual>(this);
			// The selection adorner is created only when _rect.Value is first read, for example by
			// OnSelected.
			_rect = new System.Lazy<ImageAnnotation.Adorners.SelectionAdorner>(() => new Bindings.ResizeCanvasBindings.SelectionAdornerFactory { @this = self }.Invoke(null));
			// This lazy is local, so only the Loaded handler below ever reaches the resize
			// handles.
			var handles = new System.Lazy<ImageAnnotation.Adorners.ResizeAdorner>(() => new Bindings.ResizeCanvasBindings.ResizeAdornerFactory { @this = self }.Invoke(null));
			initializationState = 1;
			var showHandles = new Bindings.ResizeCanvasBindings.ShowHandlesOnLoad(handles);
			// The handler passes the Loaded event args to ShowHandlesOnLoad, which holds the
			// handles lazy.
			Loaded += (sender, args) => showHandles.Invoke(args);
		}

		// specifies the visibility of the visual
		bool IDrawObject.IsVisible
		{
			get
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
				return base.Visibility == System.Windows.Visibility.Visible;
			}
			set
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
				if (value)
				{
					base.Visibility = System.Windows.Visibility.Visible;
				}
				else
				{
					// Hiding deselects first, clearing the border brush and the selection adorner,
					// so no adorner stays visible over a hidden frame.
					IDrawObject drawObject = this;
					drawObject.OnDeselected();
					// Hidden keeps the element's layout space, unlike Collapsed.
					base.Visibility = System.Windows.Visibility.Hidden;
				}
			}
		}

		// hides the adorner and requests the crop of the canvas; no undo operation is performed
		bool IDrawObject.OperationEnded()
		{
			if (System.Threading.Volatile.Read(ref initializationState) < 1)
			{
				Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
			}
			else
			{
			}
			((ImageAnnotation.Adorners.SelectionAdorner)_rect.Value).Visibility = System.Windows.Visibility.Hidden;
			// The event carries the frame's rectangle from Utils.getCanvasRect and bubbles or
			// tunnels from this element as the routed event defines.
			ImageAnnotation.ApplyCropEventArgs applyCropEventArgs = new ImageAnnotation.ApplyCropEventArgs(Utils.getCanvasRect(this));
			applyCropEventArgs.RoutedEvent = ImageAnnotation.DrawObjectEvent.ApplyCropEvent;
			applyCropEventArgs.Source = this;
			base.RaiseEvent(applyCropEventArgs);
			// Returning false tells the caller that no undo entry results from this drag.
			return false;
		}

		// raised when a draw operation is started
		void IDrawObject.OperationStarted()
		{
			if (System.Threading.Volatile.Read(ref initializationState) < 1)
			{
				Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
			}
			else
			{
			}
			Adorners.SelectionAdorner selectionAdorner = (Adorners.SelectionAdorner)_rect.Value;
			selectionAdorner.Visibility = System.Windows.Visibility.Hidden;
		}

		// raised when the visual is deselected
		void IDrawObject.OnDeselected()
		{
			if (System.Threading.Volatile.Read(ref initializationState) < 1)
			{
				Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
			}
			else
			{
			}
			base.BorderBrush = System.Windows.Media.Brushes.Transparent;
			((ImageAnnotation.Adorners.SelectionAdorner)_rect.Value).Visibility = System.Windows.Visibility.Hidden;
		}

		// raised when the visual is selected
		void IDrawObject.OnSelected()
		{
			if (System.Threading.Volatile.Read(ref initializationState) < 1)
			{
				Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
			}
			else
			{
			}
			((ImageAnnotation.Adorners.SelectionAdorner)_rect.Value).Visibility = System.Windows.Visibility.Visible;
		}

		// Moves the visual by the specified offset
		void IDrawObject.Translate(Point offset)
		{
			if (System.Threading.Volatile.Read(ref initializationState) < 1)
			{
				Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
			}
			else
			{
			}
			// The offset is added to the attached Canvas.Left and Canvas.Top values; with Left 10
			// and Top 20, offset (5, -3) yields Left 15 and Top 17. If Left was never set, WPF's
			// default NaN stays NaN after the addition.
			base.SetValue(System.Windows.Controls.Canvas.LeftProperty, (double)base.GetValue(System.Windows.Controls.Canvas.LeftProperty) + offset.X);
			base.SetValue(System.Windows.Controls.Canvas.TopProperty, (double)base.GetValue(System.Windows.Controls.Canvas.TopProperty) + offset.Y);
		}

		// Primary color of the visual, always transparent
		System.Windows.Media.Color IDrawObject.PaintColor
		{
			get
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
				return System.Windows.Media.Colors.Transparent;
			}
			// Assignments are accepted but discarded, so the getter always returns Transparent.
			set
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
			}
		}

		// drawing tool of the visual, none
		Microsoft.FSharp.Core.FSharpOption<ImageAnnotation.ToolMode> IDrawObject.Tool
		{
			get
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
				// null is the F# None value, meaning the frame belongs to no drawing tool.
				return null;
			}
		}

		// Indicates whether the visual is an annotation
		bool IDrawObject.IsAnnotation
		{
			get
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
				return false;
			}
		}

		// Secondary color of the visual
		Color IDrawObject.SecondaryColor
		{
			get
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
				return this.secondaryColorValue;
			}
			set
			{
				if (System.Threading.Volatile.Read(ref initializationState) < 1)
				{
					Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
				}
				else
				{
				}
				// The color is only stored; nothing in this class draws with it.
				this.secondaryColorValue = value;
			}
		}
	}
}
