/*
 * Registers HockeyApp crash reporting and usage metrics for the whole app in Initialise, and crash
 * reporting for a single activity in RegisterCrashes, all under the same app identifier. The two
 * update methods do nothing.
 */
using HockeyApp.Android;
using HockeyApp.Android.Metrics;
using Android.Content;
using AppCompat = Android.Support.V7.App;

namespace Priralin.PumpController
{
    public static class Hockey
    {
        public static void Initialise()
        {
            CrashManager.Register(App.Instance.ApplicationContext, "HOCKEYAPP_APP_ID_PLACEHOLDER");
            MetricsManager.Register(App.Instance, "HOCKEYAPP_APP_ID_PLACEHOLDER");
        }

        public static void RegisterCrashes(AppCompat.AppCompatActivity activity)
        {
            CrashManager.Register(activity, "HOCKEYAPP_APP_ID_PLACEHOLDER");
        }

        public static void RegisterUpdates(AppCompat.AppCompatActivity activity)
        {
            // hockey App doesn't allow for auto update packages
        }

        public static void UnregisterUpdates ()
        {
        }
    }
}
