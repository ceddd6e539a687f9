using System.Drawing;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Colours of a chart skin.
    /// </summary>
    public class ChartColors
    {
        public Color Text;
        public Color Background;
        public Color Axis;
        public Color AxisMinor;
    }
}
