namespace AutomatedTestInterfaces
{
    /// <summary>
    /// One scripted action, passed to IScriptTarget.ExecuteStep with Location and Time.
    /// </summary>
    public class ScriptStep
    {
        public ScriptAction Action { get; set; }

        public string Location { get; set; }

        public int Time { get; set; }
    }
}
