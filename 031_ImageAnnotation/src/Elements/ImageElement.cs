/*
 * Shows a picture on the canvas as an Image inside the Border base, stretched to fill the box. It
 * takes part in selection, moving and resizing like the other elements but is not an annotation,
 * has no drawing tool, and keeps its paint colour only as a plain value.
 */
namespace ImageAnnotation.Elements
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Microsoft.FSharp.Core;
    using System.Runtime.CompilerServices;

    [Serializable]
    public class ImageElement : ImageAnnotation.Elements.BorderElement
    {
        internal System.Windows.Controls.Image _image;
        internal System.Windows.Media.Color paintColor;

        public ImageElement()
        {
            // Stretch.Fill ignores the picture's aspect ratio, so resizing the box distorts the
            // picture to match.
            this._image = new System.Windows.Controls.Image { Stretch = Stretch.Fill };
            this.Child = this._image;
        }

        public ImageSource Source
        {
            get
            {
                ImageSource local1 = this._image.Source;
                return local1;
            }
            set
            {
                System.Windows.Controls.Image a = this._image;
                a.Source = value;
            }
        }

        /// <summary>
        /// Stored only; it does not change what is drawn and records no undo step.
        /// </summary>
        public override System.Windows.Media.Color PaintColor
        {
            get
            {
                return this.paintColor;
            }
            set
            {
                this.paintColor = value;
            }
        }

        /// <summary>
        /// F# represents None for an option type as null, so no tool is linked to images.
        /// </summary>
        public override FSharpOption<ToolMode> Tool
        {
            get
            {
                return null;
            }
        }

        public override bool IsAnnotation
        {
            get
            {
                return false;
            }
        }
    }
}
