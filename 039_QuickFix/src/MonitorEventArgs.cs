/*
 * Carries one read-only snapshot of a monitor's state change: the session name, the new status and
 * its display color, all fixed when the object is built.
 */
using System.Drawing;

namespace QuickFix
{
    public class MonitorEventArgs
    {
        private readonly string name;
        private readonly MonitorExecutor.MonitorStatus state;
        private readonly Color color;

        public MonitorEventArgs(string name, MonitorExecutor.MonitorStatus state, Color color)
        {
            this.name = name;
            this.state = state;
            this.color = color;
        }

        public string Name { get { return name; } }
        public MonitorExecutor.MonitorStatus State { get { return state; } }
        public Color Color { get { return color; } }
    }
}
