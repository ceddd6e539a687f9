using System.Drawing;
using Color = System.Drawing.Color;

namespace CynoNo.Core
{
    /// <summary>
    /// The visual characteristics of a line drawn by algorithms.
    /// </summary>
    public class LineProperties
    {
        private string  sName;
        private string  sPanel;
        private Color   cColor;
        private LineStyle eStyle;
        private int     iThickness;

        /// <summary>
        /// Name of the line.
        /// </summary>
        public string Name
        {
            get { return sName; }
        }

        /// <summary>
        /// Panel name, if the line should be drawn in a different panel
        /// than it's associated algorithm.
        /// </summary>
        public string Panel
        {
            get { return sPanel; }
        }

        /// <summary>
        /// Color of the line.
        /// </summary>
        public Color Color
        {
            get { return cColor; }
        }

        /// <summary>
        /// Outline or fill style of the line.
        /// </summary>
        public LineStyle Style
        {
            get { return eStyle; }
        }

        /// <summary>
        /// Thickness (width) in pixels.
        /// </summary>
        public int Thickness
        {
            get { return iThickness; }
        }

        /// <summary>
        /// Create line properties.
        /// </summary>
        /// <param name="name">Name of the algorithm that will plot this line.</param>
        /// <param name="panel">An optional name the algorithm will use to draw this line.</param>
        /// <param name="color">The color of the plot line.  If not specified, the color of a neighboring plot will be used.</param>
        /// <param name="thickness">The thickness in pixels.  Defaults to 1.</param>
        /// <param name="style">Line or fill style.  Defaults to solid line.</param>
        public LineProperties(string                      name,
                              string                      panel     = null,
                              Color?                      color     = null,
                              int                         thickness = 1,
                              LineStyle                   style     = LineStyle.Solid)
        {
            sName       = name;
            sPanel      = panel;
            cColor      = color ?? Color.Empty;
            eStyle      = style;
            iThickness  = thickness;
        }

        /// <summary>
        /// Create line properties.
        /// </summary>
        /// <param name="name">Name of the algorithm.</param>
        /// <param name="color">The color of the plot line.  If not specified, the color of a neighboring plot will be used.</param>
        /// <param name="thickness">The thickness in pixels.  Defaults to 1.</param>
        /// <param name="style">Line or fill style.  Defaults to solid line.</param>
        public LineProperties(string    name,
                              Color?    color     = null,
                              int       thickness = 1,
                              LineStyle style     = LineStyle.Solid)
            : this(name, null, color, thickness, style)
        {
        }

        protected LineProperties()
        {
        }
    }
}
