/*
 * Wraps a pointer to a native FIX.HttpServer and forwards the global stop call to native code.
 */
namespace QuickFix
{
/**
 * http server wrapper
 */
public class HttpServer
{
  public static void stopGlobal()
  {
    global::FIX.HttpServer.stopGlobal();
  }

  /// <summary>
  /// The constructor is private, so only this class can create wrappers.
  /// </summary>
  private unsafe HttpServer(FIX.HttpServer* unmanaged) {this.m_pUnmanaged = unmanaged;}
  private unsafe FIX.HttpServer* unmanaged() {return this.m_pUnmanaged;}
  private unsafe FIX.HttpServer* m_pUnmanaged;
};
}
