namespace ImageAnnotation
{
	using System;
	using Microsoft.FSharp.Control;
	using Microsoft.FSharp.Core;
	using System.Windows.Media;

	[Serializable]
	[NoComparison]
	[NoEquality]
	public sealed class AnnotationController
	{
		/// <summary>
		/// delete current selection
		/// </summary>
		internal FSharpFunc<Unit, Unit> deleteFunc;

		/// <summary>
		/// indicates whether delete operation can be performed
		/// </summary>
		internal FSharpFunc<Unit, bool> canDeleteFunc;

		/// <summary>
		/// method to request undo
		/// </summary>
		internal FSharpFunc<Unit, Unit> undoFunc;

		/// <summary>
		/// indicates whether undo can be performed
		/// </summary>
		internal FSharpFunc<Unit, bool> canUndoFunc;

		/// <summary>
		/// method to request redo
		/// </summary>
		internal FSharpFunc<Unit, Unit> redoFunc;

		/// <summary>
		/// indicates whether redo can be performed
		/// </summary>
		internal FSharpFunc<Unit, bool> canRedoFunc;

		/// <summary>
		/// change the current selection tool
		/// </summary>
		internal FSharpFunc<ToolMode, Unit> changeToolFunc;

		/// <summary>
		/// changes the current primary color
		/// </summary>
		internal FSharpFunc<System.Windows.Media.Color, Unit> changeColorFunc;

		/// <summary>
		/// changes the secondary color
		/// </summary>
		internal FSharpFunc<System.Windows.Media.Color, Unit> changeSecondaryColorFunc;

		/// <summary>
		/// changes the font size
		/// </summary>
		internal FSharpFunc<double, Unit> changeFontSizeFunc;

		/// <summary>
		/// changes the font family
		/// </summary>
		internal FSharpFunc<System.Windows.Media.FontFamily, Unit> changeFontFamilyFunc;

		/// <summary>
		/// method to set the background photo
		/// </summary>
		internal FSharpFunc<System.Windows.Media.ImageSource, FSharpFunc<double, Unit>> setBackgroundFunc;

		/// <summary>
		/// method to render the annotation image
		/// </summary>
		internal FSharpFunc<Unit, System.Windows.Media.Imaging.BitmapSource> renderFunc;

		/// <summary>
		/// method to clear the current selection
		/// </summary>
		internal FSharpFunc<Unit, Unit> clearSelectionFunc;

		/// <summary>
		/// method to change the size of the canvas
		/// </summary>
		internal FSharpFunc<double, FSharpFunc<double, Unit>> resizeCanvasFunc;

		/// <summary>
		/// method to check the state of the annotation
		/// </summary>
		internal FSharpFunc<FSharpFunc<AnnotationState, Unit>, Unit> checkFunc;

		/// <summary>
		///	event when the current selection changes
		/// </summary>
		internal IEvent<AnnotationCanvasSelectionChangedEventHandler, AnnotationCanvasSelectionChangedEventArgs> selectionChangedEvent;

		/// <summary>
		/// event when the secondary color of the selected item could change
		/// </summary>
		internal IEvent<SelectSecondaryColorEventHandler, SelectSecondaryColorEventArgs> secondaryColorChangedEvent;

		/// <summary>
		/// event when callout font size of the selected item could change
		/// </summary>
		internal IEvent<SelectCalloutFontSizeEventHandler, SelectCalloutFontSizeEventArgs> calloutFontSizeChangedEvent;

		/// <summary>
		/// event when callout font family of the selected item could change
		/// </summary>
		internal IEvent<SelectCalloutFontFamilyEventHandler, SelectCalloutFontFamilyEventArgs> calloutFontFamilyChangedEvent;

		public FSharpFunc<Unit, Unit> Delete
		{
			get
			{
				return this.deleteFunc;
			}
		}

		public FSharpFunc<Unit, bool> CanDelete
		{
			get
			{
				return this.canDeleteFunc;
			}
		}

		public FSharpFunc<Unit, Unit> Undo
		{
			get
			{
				return this.undoFunc;
			}
		}

		public FSharpFunc<Unit, bool> CanUndo
		{
			get
			{
				return this.canUndoFunc;
			}
		}

		public FSharpFunc<Unit, Unit> Redo
		{
			get
			{
				return this.redoFunc;
			}
		}

		public FSharpFunc<Unit, bool> CanRedo
		{
			get
			{
				return this.canRedoFunc;
			}
		}

		public FSharpFunc<ToolMode, Unit> ChangeTool
		{
			get
			{
				return this.changeToolFunc;
			}
		}

		public FSharpFunc<System.Windows.Media.Color, Unit> ChangeColor
		{
			get
			{
				return this.changeColorFunc;
			}
		}

		public FSharpFunc<System.Windows.Media.Color, Unit> ChangeSecondaryColor
		{
			get
			{
				return this.changeSecondaryColorFunc;
			}
		}

		public FSharpFunc<double, Unit> ChangeFontSize
		{
			get
			{
				return this.changeFontSizeFunc;
			}
		}

		public FSharpFunc<System.Windows.Media.FontFamily, Unit> ChangeFontFamily
		{
			get
			{
				return this.changeFontFamilyFunc;
			}
		}

		public FSharpFunc<System.Windows.Media.ImageSource, FSharpFunc<double, Unit>> SetBackground
		{
			get
			{
				return this.setBackgroundFunc;
			}
		}

		public FSharpFunc<Unit, System.Windows.Media.Imaging.BitmapSource> Render
		{
			get
			{
				return this.renderFunc;
			}
		}

		public FSharpFunc<Unit, Unit> ClearSelection
		{
			get
			{
				return this.clearSelectionFunc;
			}
		}

		public FSharpFunc<double, FSharpFunc<double, Unit>> ResizeCanvas
		{
			get
			{
				return this.resizeCanvasFunc;
			}
		}

		public FSharpFunc<FSharpFunc<AnnotationState, Unit>, Unit> Check
		{
			get
			{
				return this.checkFunc;
			}
		}

		public IEvent<AnnotationCanvasSelectionChangedEventHandler, AnnotationCanvasSelectionChangedEventArgs> SelectionChanged
		{
			get
			{
				return this.selectionChangedEvent;
			}
		}

		public IEvent<SelectSecondaryColorEventHandler, SelectSecondaryColorEventArgs> SecondaryColorChanged
		{
			get
			{
				return this.secondaryColorChangedEvent;
			}
		}

		public IEvent<SelectCalloutFontSizeEventHandler, SelectCalloutFontSizeEventArgs> CalloutFontSizeChanged
		{
			get
			{
				return this.calloutFontSizeChangedEvent;
			}
		}

		public IEvent<SelectCalloutFontFamilyEventHandler, SelectCalloutFontFamilyEventArgs> CalloutFontFamilyChanged
		{
			get
			{
				return this.calloutFontFamilyChangedEvent;
			}
		}

		public AnnotationController(FSharpFunc<Unit, Unit> delete, FSharpFunc<Unit, bool> canDelete, FSharpFunc<Unit, Unit> undo, FSharpFunc<Unit, bool> canUndo, FSharpFunc<Unit, Unit> redo, FSharpFunc<Unit, bool> canRedo, FSharpFunc<ToolMode, Unit> changeTool, FSharpFunc<System.Windows.Media.Color, Unit> changeColor, FSharpFunc<System.Windows.Media.Color, Unit> changeSecondaryColor, FSharpFunc<double, Unit> changeFontSize, FSharpFunc<System.Windows.Media.FontFamily, Unit> changeFontFamily, FSharpFunc<System.Windows.Media.ImageSource, FSharpFunc<double, Unit>> setBackground, FSharpFunc<Unit, System.Windows.Media.Imaging.BitmapSource> render, FSharpFunc<Unit, Unit> clearSelection, FSharpFunc<double, FSharpFunc<double, Unit>> resizeCanvas, FSharpFunc<FSharpFunc<AnnotationState, Unit>, Unit> check, IEvent<AnnotationCanvasSelectionChangedEventHandler, AnnotationCanvasSelectionChangedEventArgs> selectionChanged, IEvent<SelectSecondaryColorEventHandler, SelectSecondaryColorEventArgs> secondaryColorChanged, IEvent<SelectCalloutFontSizeEventHandler, SelectCalloutFontSizeEventArgs> calloutFontSizeChanged, IEvent<SelectCalloutFontFamilyEventHandler, SelectCalloutFontFamilyEventArgs> calloutFontFamilyChanged)
		{
			deleteFunc = delete;
			canDeleteFunc = canDelete;
			undoFunc = undo;
			canUndoFunc = canUndo;
			redoFunc = redo;
			canRedoFunc = canRedo;
			changeToolFunc = changeTool;
			changeColorFunc = changeColor;
			changeSecondaryColorFunc = changeSecondaryColor;
			changeFontSizeFunc = changeFontSize;
			changeFontFamilyFunc = changeFontFamily;
			setBackgroundFunc = setBackground;
			renderFunc = render;
			clearSelectionFunc = clearSelection;
			resizeCanvasFunc = resizeCanvas;
			checkFunc = check;
			selectionChangedEvent = selectionChanged;
			secondaryColorChangedEvent = secondaryColorChanged;
			calloutFontSizeChangedEvent = calloutFontSizeChanged;
			calloutFontFamilyChangedEvent = calloutFontFamilyChanged;
		}

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<AnnotationController, string>, Unit, string, string, AnnotationController>("%+A")).Invoke(this);
		}
	}
}
