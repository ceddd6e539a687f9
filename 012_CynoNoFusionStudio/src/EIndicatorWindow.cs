namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// The pane below the prices that shows an indicator (Storage.Algorithm.Window); any other
    /// value draws it over the prices.
    /// </summary>
    public enum EIndicatorWindow
    {
        Indicator = 1,
        Volume = 2,
        Filter = 3
    }
}
