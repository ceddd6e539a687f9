namespace CynoNo.Fusion.Studio
{
    /// <summary>
    /// What changed, handed to UpdateForm so that a screen refreshes only what it must.
    /// </summary>
    public enum EUpdateMode
    {
        None,
        Initial,
        Server,
        Database,
        Table,
        User,
        Show,
        Indicator,
        Analysis,
        Zoom,
        Clear
    }
}
