using System;
using Android.App;
using Android.Runtime;
using Serilog;
using Serilog.Events;
using WelbeBex.Xplat.UI;

namespace Priralin.PumpController
{
    /// <summary>
    /// The Application: Android creates it before the first activity. OnCreate sets up logging
    /// and crash reporting from BuildConfig.
    /// </summary>
    [Application]
    public class App : Application
    {
        public static App Instance { get; private set; }

        /// <summary>
        /// Set by MainActivity when it is created.
        /// </summary>
        public static Activity CurrentActivity { get; set; }

        public App(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Instance = this;
            // Runs the app's own string overrides (Strings) into the tables before the first
            // lookup.
            new Strings();

            // Log drops events below its global level before they reach Serilog.
            Log.GlobalMinimumLogLevel = (LogEventLevel)BuildConfig.GlobalMinLogLevel;
            var logConfig = new LoggerConfiguration().MinimumLevel.Verbose();
            if (BuildConfig.LogDNALoggingEnabled)
            {
                logConfig.WriteTo.DynamicLevel(writeTo => writeTo.LogDNA(BuildConfig.LogDNALoggingIngestionKey));
                LogDNADynamicWrapper.LogDNAEnabled = true;
            }
            Serilog.Log.Logger = logConfig.CreateLogger();

            if (BuildConfig.HockeyCrashLoggingEnabled)
                Hockey.Initialise();
        }

        /// <summary>
        /// Replaces the activity's root controller. Callers are on BLE or timer threads, so the
        /// switch is posted to the main thread.
        /// </summary>
        public void SwitchToRootController(IViewController root)
        {
            CurrentActivity.RunOnUiThread(() => ((MainActivity)CurrentActivity).SetController(root));
        }

        /// <summary>
        /// The analytics service is not part of this build: each event is written to the log.
        /// </summary>
        public void SendAnalytics(string eventName, string parameterName, object value)
        {
            if (BuildConfig.FirebaseAnalyticsEnabled)
                Log.Info($"(Analytics) {eventName}: {parameterName} = {value}");
        }
    }
}
