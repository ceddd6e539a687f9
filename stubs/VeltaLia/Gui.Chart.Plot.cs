// Stand-in for the host's chart plots (VeltaLia.Gui.Chart): a plot's colour, style and name; each plot a script adds
// gets a series of values (IndicatorBase.Values).
namespace VeltaLia.Gui.Chart
{
    using System.Drawing;

    public class Plot
    {
        public Plot(Color color, PlotStyle plotStyle, string name)
        {
            Pen = new Pen(color);
            PlotStyle = plotStyle;
            Name = name;
        }

        public Pen Pen { get; private set; }
        public PlotStyle PlotStyle { get; private set; }
        public string Name { get; private set; }
    }

    public enum PlotStyle { Line, Bar, Dot, Hash, Square, Cross, Block, Triangle }
}
