namespace WelbeBex.Xplat
{
	using System;
	using Android.OS;

	/// <summary>
	/// Runs actions on the main (UI) thread. Actions are always queued, even when the caller is
	/// already on the main thread, so a read straight after a queued set can still see the old
	/// value.
	/// </summary>
	public static class Async
	{
		public static void DoOnMain(Action action)
		{
			new Handler(Looper.MainLooper).Post(action);
		}

		public static void DoAfter(double seconds, Action action)
		{
			DoAfter(TimeSpan.FromSeconds(seconds), action);
		}

		public static void DoAfter(TimeSpan delay, Action action)
		{
			new Handler(Looper.MainLooper).PostDelayed(action, (long)delay.TotalMilliseconds);
		}
	}
}
