namespace WelbeBex.Xplat
{
	using System;
	using Android.App;
	using Android.Content;
	using Android.Content.Res;
	using WelbeBex.Xplat.Services;

	/// <summary>
	/// The host's services, set up lazily from Application.Context: nothing needs initialising.
	/// </summary>
	public static class Bootstrapper
	{
		const string SettingsName = "WelbeBex.Settings";

		/// <summary>
		/// The app's persistent key/value store, kept in the application's shared preferences.
		/// </summary>
		public static ISettingsStore SettingsStore => new SharedPreferencesSettingsStore(Application.Context.GetSharedPreferences(SettingsName, FileCreationMode.Private));

		/// <summary>
		/// The assets folder holding the bundled images, with @2x/@3x variants beside the plain file.
		/// </summary>
		public static string BundledImagesBasePath => "Images";

		public static class HostInfo
		{
			public static float ScreenDensity => Resources.System.DisplayMetrics.Density;
		}

		public static class AppInfo
		{
			/// <summary>
			/// The app's version, taken from the app assembly that this library is built into.
			/// </summary>
			public static Version Version => typeof(Bootstrapper).Assembly.GetName().Version;
		}
	}
}
