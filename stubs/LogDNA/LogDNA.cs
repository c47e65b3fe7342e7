// Stand-in for the LogDNA Serilog sink (a log-ingestion service): instead of sending, it writes each
// event as one line to <AndroidStandIn.Device.DataFolder>/logdna.log; the ingestion key is not used.
using System;
using System.Globalization;
using System.IO;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Sinks.LogDNA;

namespace Serilog
{
    public static class LogDNALoggerConfigurationExtensions
    {
        public static LoggerConfiguration LogDNA(this LoggerSinkConfiguration sinkConfiguration, string ingestionKey) =>
            sinkConfiguration.Sink(new LogDNASink(Path.Combine(AndroidStandIn.Device.DataFolder, "logdna.log")));
    }
}

namespace Serilog.Sinks.LogDNA
{
    public class LogDNASink : ILogEventSink, IDisposable
    {
        readonly StreamWriter writer;

        public LogDNASink(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
        }

        public void Emit(LogEvent logEvent)
        {
            var line = $"{logEvent.Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{logEvent.Level}] {logEvent.RenderMessage(CultureInfo.InvariantCulture)}"
                + (logEvent.Exception == null ? "" : $" ({logEvent.Exception.GetType().Name}: {logEvent.Exception.Message})");
            lock (writer)
                writer.WriteLine(line.Replace("\r", "").Replace('\n', ' '));
        }

        public void Dispose() => writer.Dispose();
    }
}
