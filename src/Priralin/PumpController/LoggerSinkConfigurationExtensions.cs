/*
 * Adds a DynamicLevel step to Serilog's WriteTo: sinks configured inside writeTo are wrapped in
 * LogDNADynamicWrapper and obey its run-time MinLogLevel.
 */
using Serilog;
using Serilog.Configuration;
using System;

namespace Priralin.PumpController
{
    internal static class LoggerSinkConfigurationExtensions
    {
        public static LoggerConfiguration DynamicLevel(
            this LoggerSinkConfiguration lsc,
            Action<LoggerSinkConfiguration> writeTo)
        {
            return LoggerSinkConfiguration.Wrap(lsc, wrapped => new LogDNADynamicWrapper(wrapped), writeTo);
        }
    }
}
