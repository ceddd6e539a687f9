/*
 * Holds a capture area as four integer properties and converts to and from a WPF Rect. Assigning
 * Rect truncates each double toward zero, so Rect(10.7, 5.2, 100.9, 50.5) is read back as (10, 5,
 * 100, 50).
 */
using System.Windows;

namespace AutomatedTestInterfaces
{
    public class CaptureRect
    {
        public CaptureRect()
        {
        }

        public CaptureRect(Rect rect)
        {
            Rect = rect;
        }

        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public Rect Rect
        {
            get { return new Rect(OriginX, OriginY, Width, Height); }
            set
            {
                OriginX = (int)value.X;
                OriginY = (int)value.Y;
                Width = (int)value.Width;
                Height = (int)value.Height;
            }
        }
    }
}
