/*
 * A Serilog sink placed in front of another sink that forwards only events at or above the static
 * MinLogLevel, so one run-time change affects every wrapper at once. Disposing it disposes the
 * inner sink when that sink is disposable.
 */
using Serilog.Core;
using Serilog.Events;
using System;

namespace Priralin.PumpController
{
    internal class LogDNADynamicWrapper : ILogEventSink, IDisposable
    {
        public static LogEventLevel MinLogLevel { get; set; }

        /// <summary>
        /// Set by App when the LogDNA sink is attached.
        /// </summary>
        public static bool LogDNAEnabled { get; set; }

        private readonly ILogEventSink _wrappedSink;

        public LogDNADynamicWrapper(ILogEventSink wrappedSink)
        {
            _wrappedSink = wrappedSink;
            // Each construction resets the shared threshold to Information, replacing any level
            // set earlier.
            MinLogLevel = LogEventLevel.Information;
        }

        public void Emit(LogEvent logEvent)
        {
            if (logEvent.Level >= MinLogLevel)
            {
                _wrappedSink.Emit(logEvent);
            }
        }

        public void Dispose()
        {
            (_wrappedSink as IDisposable)?.Dispose();
        }
    }
}
