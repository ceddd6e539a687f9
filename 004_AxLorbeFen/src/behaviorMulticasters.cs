/*
 * Two sink classes receive the embedded controls' native COM event callbacks. Each callback wraps
 * its argument in an event object and calls the matching Raise method on the wrapper it was built
 * with, passing that wrapper as the sender. The only state is that wrapper reference, so a sink
 * built with a null parent throws on its first callback.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxLorbeFen;


namespace AxLorbeFen

{
  /// <summary>
  /// ClassInterfaceType.None generates no class interface, so COM sees only the implemented event
  /// interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
public class  AxMiroliaFXEventMulticaster :LorbeFen._DMiroliaFXEvents

{
  private AxMiroliaFX parent;

public  AxMiroliaFXEventMulticaster(AxMiroliaFX  parent)     
{
  this.parent = parent;
}

public  virtual  void OnFXBoardChanged(string newList)
{
  _DMiroliaFXEvents_OnFXBoardChangedEvent e = new  _DMiroliaFXEvents_OnFXBoardChangedEvent(newList);
  parent.RaiseOnOnFXBoardChanged( parent, e);
}
public  virtual  void OnManualSymbolFocusChanged(string symbol)
{
  _DMiroliaFXEvents_OnManualSymbolFocusChangedEvent e = new  _DMiroliaFXEvents_OnManualSymbolFocusChangedEvent(symbol);
  parent.RaiseOnOnManualSymbolFocusChanged( parent, e);
}
public  virtual  void OnAccountChanged(object pNewAcct)
{
  // The account arrives as an untyped object and is forwarded unchanged, with no cast or check.
  _DMiroliaFXEvents_OnAccountChangedEvent e = new  _DMiroliaFXEvents_OnAccountChangedEvent(pNewAcct);
  parent.RaiseOnOnAccountChanged( parent, e);
}
public  virtual  void OnOETemplateChanged(int newTemplate)
{
  _DMiroliaFXEvents_OnOETemplateChangedEvent e = new  _DMiroliaFXEvents_OnOETemplateChangedEvent(newTemplate);
  parent.RaiseOnOnOETemplateChanged( parent, e);
}
}
} namespace AxLorbeFen

{
  /// <summary>
  /// Same pattern as the board sink, but for the chart control's callbacks.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
public class  AxMiroliaChartEventMulticaster :LorbeFen._DMiroliaChartEvents

{
  private AxMiroliaChart parent;

public  AxMiroliaChartEventMulticaster(AxMiroliaChart  parent)     
{
  this.parent = parent;
}

public  virtual  void OnSymbolChanged(string symbol)
{
  _DMiroliaChartEvents_OnSymbolChangedEvent e = new  _DMiroliaChartEvents_OnSymbolChangedEvent(symbol);
  parent.RaiseOnOnSymbolChanged( parent, e);
}
public  virtual  void OnIntervalChanged(string interval)
{
  _DMiroliaChartEvents_OnIntervalChangedEvent e = new  _DMiroliaChartEvents_OnIntervalChangedEvent(interval);
  parent.RaiseOnOnIntervalChanged( parent, e);
}
public  virtual  void OnLayoutChanged(string layout)
{
  _DMiroliaChartEvents_OnLayoutChangedEvent e = new  _DMiroliaChartEvents_OnLayoutChangedEvent(layout);
  parent.RaiseOnOnLayoutChanged( parent, e);
}
}
}
