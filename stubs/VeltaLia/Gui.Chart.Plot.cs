// Stand-in for the host's chart plots (VeltaLia.Gui.Chart): each plot a script adds gets a series of values
// (IndicatorBase.Values); nothing is drawn here.
namespace VeltaLia.Gui.Chart
{
    using System.Drawing;

    public class Plot
    {
        public Plot(Color color, PlotStyle plotStyle, string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public enum PlotStyle { Line }
}
