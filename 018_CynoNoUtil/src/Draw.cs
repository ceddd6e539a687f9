using System.Drawing;

namespace CynoNo.Util {
    public static class Draw {
        // A transparent image with the text centred on it in black (gallery icons such as period names).
        public static Image TextImage(int width, int height, string font, float size, string text) {
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            using (Font f = new Font(font, size))
            using (StringFormat format = new StringFormat()) {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, f, Brushes.Black, new RectangleF(0, 0, width, height), format);
            }
            return image;
        }
    }
}
