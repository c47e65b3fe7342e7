// Stand-in for Android (Mono.Android): the Android root classes and Android.Runtime, Android.OS, Android.Net,
// Android.Provider and Android.Bluetooth; called members only.
using System;

namespace Android
{
	public sealed class Manifest
	{
		public static class Permission
		{
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
		}
	}

	public sealed class Resource
	{
		public static class Id
		{
			public const int Content = 16908290;
		}

		public static class Attribute
		{
			public const int StateChecked = 16842912;
			public const int StateEnabled = 16842910;
			public const int StatePressed = 16842919;
			public const int StateSelected = 16842913;
		}
	}
}

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	public enum JniHandleOwnership { DoNotTransfer = 0 }
}

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object { }

	public enum BuildVersionCodes { }

	public class Build : Java.Lang.Object
	{
		public class VERSION : Java.Lang.Object
		{
			/// <summary>
			/// Fixed at 28 in this stub, whereas on a device Build.VERSION.SdkInt reports the
			/// running system's API level.
			/// </summary>
			public static BuildVersionCodes SdkInt => (BuildVersionCodes)28;
		}
	}

	public sealed class Looper : Java.Lang.Object
	{
		internal static readonly Looper main = new Looper();
		public static Looper MainLooper => main;
	}

	public class Handler : Java.Lang.Object
	{
		/// <summary>
		/// This stub ignores the looper and posts to one shared thread, always returning true; an
		/// Android Handler queues work on the given looper.
		/// </summary>
		public Handler(Looper looper) { }
		public bool Post(Action action) { AndroidStandIn.MainThread.Post(action, 0); return true; }
		public bool PostDelayed(Action action, long delayMillis) { AndroidStandIn.MainThread.Post(action, delayMillis); return true; }
	}
}

namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		readonly string text;
		Uri(string text) { this.text = text; }
		public static Uri Parse(string uriString) => new Uri(uriString);
		public override string ToString() => text;
	}
}

namespace Android.Provider
{
	// Only the target of a `using static`; kept empty (see notes/android-surface.md §0).
	public sealed class Settings { }
}

namespace Android.Bluetooth
{
	// Only imported by the app; a placeholder so the namespace exists.
	public sealed class BluetoothAdapter : Java.Lang.Object { }
}
