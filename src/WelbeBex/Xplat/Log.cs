namespace WelbeBex.Xplat
{
	using System;
	using Serilog.Core;
	using Serilog.Events;

	/// <summary>
	/// Static facade over Serilog's static logger. Events below GlobalMinimumLogLevel are dropped
	/// here, before they reach the logger and its sinks.
	/// </summary>
	public static class Log
	{
		static readonly LoggingLevelSwitch levelSwitch = new LoggingLevelSwitch(LogEventLevel.Information);

		/// <summary>
		/// Process-wide minimum level, Information until set.
		/// </summary>
		public static LogEventLevel GlobalMinimumLogLevel
		{
			get => levelSwitch.MinimumLevel;
			set => levelSwitch.MinimumLevel = value;
		}

		public static void Verbose(string message) => Write(LogEventLevel.Verbose, null, message);

		public static void Debug(string message) => Write(LogEventLevel.Debug, null, message);

		public static void Info(string message, Exception exception = null) => Write(LogEventLevel.Information, exception, message);

		public static void Warning(string message, Exception exception = null) => Write(LogEventLevel.Warning, exception, message);

		public static void Warning(Exception exception, string message) => Write(LogEventLevel.Warning, exception, message);

		public static void Error(string message) => Write(LogEventLevel.Error, null, message);

		static void Write(LogEventLevel level, Exception exception, string message)
		{
			if (level >= levelSwitch.MinimumLevel)
			{
				Serilog.Log.Write(level, exception, message ?? exception?.Message ?? "");
			}
		}
	}
}
