/*
 * Four corner choices held by ScriptSetup.PipPosition, sized by PipScale.
 */
namespace AutomatedTestInterfaces
{
    public enum PipPosition
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
