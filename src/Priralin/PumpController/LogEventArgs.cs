/*
 * Pairs a log message with its Serilog level so a listener can forward or filter it.
 */
using Serilog.Events;

namespace Priralin.PumpController
{
  public class LogEventArgs
  {
    public LogEventArgs(string message, LogEventLevel level)
    {
      Message = message;
      Level = level;
    }

    public string Message { get; private set; }

    public LogEventLevel Level { get; private set; }
  }
}
