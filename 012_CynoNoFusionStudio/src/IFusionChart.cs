namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// Marks a chart screen (FormChart).
    /// </summary>
    public interface IFusionChart
    {
    }
}
