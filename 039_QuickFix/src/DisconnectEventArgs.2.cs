/*
 * Declares seven event handler delegate types. Each takes the object that raised the event and a
 * matching arguments object, so publishers and subscribers in the namespace share one signature
 * per kind of event.
 */
using QuickFix;

namespace QuickFix
{
  public delegate void MessageEventHandler(object sender, MessageEventArgs e);
  public delegate void DisconnectEventHandler(object sender, DisconnectEventArgs e);
  public delegate void SettingsEventHandler(object sender, SettingsEventArgs e);
  public delegate void TablesEventHandler(object sender, TablesEventArgs e);
  public delegate void SessionEventHandler(object sender, SessionEventArgs e);
  public delegate void MonitorEventHandler(object sender, MonitorEventArgs e);
  public delegate void SessionPropertiesEventHandler(object sender, SessionPropertiesEventArgs e);
}
