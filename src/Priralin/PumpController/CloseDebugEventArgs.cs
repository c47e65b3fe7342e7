/*
 * Immutable event payload holding one flag, fixed at construction, about closing the debug
 * console.
 */
namespace Priralin.PumpController
{
  public class CloseDebugEventArgs
  {
    public CloseDebugEventArgs(bool closeDebug)
    {
      CloseDebugConsole = closeDebug;
    }

    public bool CloseDebugConsole { get; private set; }
  }
}
