/*
 * Recolours a DevExpress chart by pushing one of two static palettes through the chart background,
 * the legend, every axis of its XY diagram, all panes and the series labels. Constant-line titles
 * take their own line colours instead. ResetColors applies a palette whose four roles are all
 * Color.Empty, while SetFinanceColors applies white text on black with dark grey axes and grid
 * lines.
 */
using DevExpress.XtraCharts;
using DevExpress.Utils;

using CynoNo.Util;
using CynoNo.Core;

using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio
{
    class ChartSkin
    {
        static private ChartColors DefaultPalette = new ChartColors()
        {
            Text = System.Drawing.Color.Empty,
            Background = System.Drawing.Color.Empty,
            Axis = System.Drawing.Color.Empty,
            AxisMinor = System.Drawing.Color.Empty,
        };
        static private ChartColors FinancePalette = new ChartColors()
        {
            Text = System.Drawing.Color.White,
            Background = System.Drawing.Color.Black,
            Axis = System.Drawing.Color.FromArgb(64, 64, 64),
            AxisMinor = System.Drawing.Color.FromArgb(16, 16, 16),
        };

        /// <summary>
        /// Background doubles as the interlaced band colour, and Axis colours both the axis line
        /// and its major grid lines.
        /// </summary>
        private static void SetAxisColors(Axis axis, ChartColors colors)
        {
            axis.Color = colors.Axis;
            axis.Label.TextColor = colors.Text;
            axis.GridLines.Color = colors.Axis;
            axis.GridLines.MinorColor = colors.AxisMinor;
            axis.InterlacedColor = colors.Background;
        }

        private static void SetChartColors(DevExpress.XtraCharts.ChartControl chart, ChartColors colors)
        {
            chart.BackColor = colors.Background;
            chart.Legend.BackColor = colors.Background;
            chart.Legend.TextColor = colors.Text;
            // A null diagram ends recolouring after the chart and legend; a diagram of another
            // type makes this cast throw InvalidCastException.
            XYDiagram diag = (XYDiagram)chart.Diagram;
            if (diag == null)
                return;

            SetAxisColors(diag.AxisX, colors);
            SetAxisColors(diag.AxisY, colors);

            foreach (Axis ax in diag.SecondaryAxesX)
            {
                SetAxisColors(ax, colors);
            }

            foreach (DevExpress.XtraCharts.Axis ay in diag.SecondaryAxesY)
            {
                SetAxisColors(ay, colors);
            }

            foreach (XYDiagramPane pane in diag.Panes)
            {
                pane.BackColor = colors.Background;
                pane.BorderColor = colors.Axis;
            }

            // The default pane is not a member of Panes, so it is coloured separately.
            diag.DefaultPane.BackColor = colors.Background;
            diag.DefaultPane.BorderColor = colors.Axis;


            // Change the series labels.
            foreach (Series s in chart.Series)
            {
                s.Label.BackColor = colors.Background;
                s.Label.Border.Visible = false;
            }
            // Change the constant line labels.
            foreach (ConstantLine c in diag.AxisY.ConstantLines)
            {

                // Each title takes its own line's colour rather than a palette colour, so a title
                // matches its line under both palettes.
                c.Title.TextColor = c.Color;
            }
            // Only the primary and secondary Y axes are scanned for constant lines; X-axis
            // constant lines keep their title colours.
            foreach (Axis a in diag.SecondaryAxesY)
            {
                foreach (ConstantLine c in a.ConstantLines)
                {
                    c.Title.TextColor = c.Color;
                }
            }
        }

        static public void ResetColors(DevExpress.XtraCharts.ChartControl chart)
        {
            // Change the color scheme to the default one.
            SetChartColors(chart, DefaultPalette);
        }

        static public void SetFinanceColors(DevExpress.XtraCharts.ChartControl chart)
        {
            SetChartColors(chart, FinancePalette);
        }
    }
}
