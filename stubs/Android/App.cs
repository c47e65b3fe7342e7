// Stand-in for Android (Mono.Android and the Android support libraries): Android.App, Android.Support.V4.App,
// Android.Support.V4.Content, Android.Support.V7.App; called members only, with the activity lifecycle that
// AndroidStandIn.Device drives.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidStandIn;

namespace Android.App
{
	public class Activity : ContextThemeWrapper
	{
		Window window;
		bool finishing;

		public Window Window => window ?? (window = new Window(this));
		public IWindowManager WindowManager => Window.manager;

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnResume() { }
		protected virtual void OnPause() { }
		protected virtual void OnStop() { }
		protected virtual void OnDestroy() { }
		public virtual void OnBackPressed() { Finish(); }
		public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

		public void SetContentView(View view)
		{
			var content = (ViewGroup)Window.DecorView.FindViewById(Android.Resource.Id.Content);
			content.RemoveAllViews();
			content.AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
		}

		public void RunOnUiThread(Action action)
		{
			if (MainThread.IsCurrent) action(); else MainThread.Post(action, 0);
		}

		// As on Android, the activity is paused, stopped and destroyed after the current message.
		public void Finish()
		{
			if (finishing) return;
			finishing = true;
			MainThread.Post(() =>
			{
				OnPause();
				OnStop();
				OnDestroy();
				if (Device.CurrentActivity == this) Device.CurrentActivity = null;
			}, 0);
		}

		/// <summary>
		/// This always passes a null bundle to OnCreate. Android passes the saved state when it
		/// recreates an activity.
		/// </summary>
		internal void Create() { OnCreate(null); OnStart(); OnResume(); }
	}

	public class Application : ContextWrapper
	{
		internal static Application app;

		/// <summary>
		/// Both arguments are ignored here. Context stays null until Device.Launch stores the new
		/// instance in app.
		/// </summary>
		public Application(IntPtr javaReference, JniHandleOwnership transfer) { }
		public static Context Context => app;
		public virtual void OnCreate() { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public string Theme { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
	}

	public enum LaunchMode { SingleTask = 2 }
}

namespace Android.Support.V4.App
{
	public class FragmentActivity : Android.App.Activity { }

	public class ActivityCompat : Java.Lang.Object
	{
		public interface IOnRequestPermissionsResultCallback
		{
			void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults);
		}

		// The device's user answers as Device.UserGrantsPermissions says, and the device keeps the answer; it comes
		// back on the main thread.
		public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
		{
			var results = permissions.Select(p => Device.UserGrantsPermissions ? Permission.Granted : Permission.Denied).ToArray();
			var answers = Device.PermissionAnswers;
			foreach (var p in permissions)
				answers[p] = Device.UserGrantsPermissions;
			Device.PermissionAnswers = answers;
			MainThread.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results), 0);
		}

		// True for a permission the user has refused, so the app explains why it asks again.
		public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) =>
			Device.PermissionAnswers.TryGetValue(permission, out var granted) && !granted;
	}
}

namespace Android.Support.V4.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission)
		{
			// The context is ignored and no real grant is checked. A permission is Denied only
			// while it is listed in Device.DeniedPermissions and has not been answered true; every
			// other permission is Granted.
			return Device.DeniedPermissions.Contains(permission) && !Device.PermissionAnswers.GetValueOrDefault(permission) ? Permission.Denied : Permission.Granted;
		}
	}
}

namespace Android.Support.V7.App
{
	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity { }
}
