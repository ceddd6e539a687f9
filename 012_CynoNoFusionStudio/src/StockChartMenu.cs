using DevExpress.Utils.Menu;

namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The price chart's right-click menu.
    /// </summary>
    public class StockChartMenu : DXPopupMenu
    {
    }
}
