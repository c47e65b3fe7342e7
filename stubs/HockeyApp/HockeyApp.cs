// Stand-in for HockeyApp (crash reporting and metrics service): registrations are recorded only.
using System.Collections.Generic;

namespace HockeyApp.Android
{
    public static class CrashManager
    {
        // The app ids registered, one per call.
        public static readonly List<string> Registrations = new List<string>();

        public static void Register(global::Android.Content.Context context, string appId) => Registrations.Add(appId);
    }
}

namespace HockeyApp.Android.Metrics
{
    public static class MetricsManager
    {
        // The app ids registered, one per call.
        public static readonly List<string> Registrations = new List<string>();

        public static void Register(global::Android.App.Application application, string appId) => Registrations.Add(appId);
    }
}
