// Stand-in for Android (Mono.Android): the device itself, stand-in-only API (namespace AndroidStandIn). It holds the
// one main thread with its message queue, launches the app as Android would, and keeps what the device shows or
// was told (toasts, intents, permissions, folders, locale).
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace AndroidStandIn
{
	public static partial class Device
	{
		internal static readonly List<Intent> intents = new List<Intent>();
		internal static readonly List<Toast> toasts = new List<Toast>();

		// SharedPreferences files go here (and the app's log).
		public static string DataFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "data");
		// The app's Assets folder, read by AssetManager.
		public static string AssetsFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");
		// Java.Util.Locale.Default, as "ll_CC".
		public static string Locale { get; set; } = "en_US";
		// Permissions ContextCompat.CheckSelfPermission answers Denied for until the user has granted them; all
		// others are Granted.
		public static ISet<string> DeniedPermissions { get; } = new HashSet<string>();
		// How the user answers ActivityCompat.RequestPermissions.
		public static bool UserGrantsPermissions { get; set; } = true;
		// What the user answered for each permission (true: granted), kept in permissions.json in the data folder as
		// a phone keeps it between starts; a new data folder is a fresh install, with nothing answered yet.
		internal static Dictionary<string, bool> PermissionAnswers
		{
			get => File.Exists(PermissionsFile) ? JsonSerializer.Deserialize<Dictionary<string, bool>>(File.ReadAllText(PermissionsFile)) : new Dictionary<string, bool>();
			set => File.WriteAllText(PermissionsFile, JsonSerializer.Serialize(value));
		}
		static string PermissionsFile => Path.Combine(DataFolder, "permissions.json");
		// The resumed activity; null before Launch and once it has finished.
		public static Activity CurrentActivity { get; internal set; }

		public static IReadOnlyList<Intent> Intents { get { lock (intents) return intents.ToList(); } }
		// The texts of the toasts on the screen now.
		public static IReadOnlyList<string> Toasts { get { lock (toasts) return toasts.Select(t => t.text).ToList(); } }

		// Runs on the main thread and waits for it; exceptions come back to the caller.
		public static void RunOnMain(Action action) => RunOnMain<object>(() => { action(); return null; });

		public static T RunOnMain<T>(Func<T> func)
		{
			if (MainThread.IsCurrent) return func();
			T result = default;
			ExceptionDispatchInfo error = null;
			using (var done = new ManualResetEventSlim())
			{
				MainThread.Post(() =>
				{
					try { result = func(); }
					catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
					finally { done.Set(); }
				}, 0);
				done.Wait();
			}
			error?.Throw();
			return result;
		}

		// Waits until the main thread has run every message due and nothing more came for a moment (at most 10 s);
		// rethrows an exception that escaped a message meanwhile (the app's crash).
		public static void WaitIdle() => MainThread.WaitIdle();

		// As Android starts an app: the Application subclass, its OnCreate, then the launcher activity's
		// OnCreate, OnStart and OnResume, all on the main thread.
		public static void Launch(Type applicationType, Type activityType)
		{
			RunOnMain(() =>
			{
				var app = (Application)Activator.CreateInstance(applicationType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
				Application.app = app;
				app.OnCreate();
				var activity = (Activity)Activator.CreateInstance(activityType, true);
				CurrentActivity = activity;
				activity.Create();
			});
			WaitIdle();
		}

		// The back key: the current activity's OnBackPressed.
		public static void Back()
		{
			RunOnMain(() => (CurrentActivity ?? throw new InvalidOperationException("No activity is running.")).OnBackPressed());
			WaitIdle();
		}
	}

	// The main (UI) thread: a message queue ordered by due time, run by one thread that carries a
	// SynchronizationContext posting to it, so an await on it resumes on it.
	static class MainThread
	{
		static readonly object gate = new object();
		static readonly List<(long due, Action action)> queue = new List<(long, Action)>();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static Thread thread;
		static bool busy;
		static long posted;
		static Exception failure;

		internal static bool IsCurrent => Thread.CurrentThread == thread;

		internal static void Post(Action action, long delayMillis)
		{
			lock (gate)
			{
				if (thread == null)
				{
					thread = new Thread(Loop) { IsBackground = true, Name = "main" };
					thread.Start();
				}
				var due = clock.ElapsedMilliseconds + Math.Max(0, delayMillis);
				var i = queue.Count;
				while (i > 0 && queue[i - 1].due > due) i--;
				queue.Insert(i, (due, action));
				posted++;
				Monitor.PulseAll(gate);
			}
		}

		static bool Due => queue.Count > 0 && queue[0].due <= clock.ElapsedMilliseconds;

		static void Loop()
		{
			SynchronizationContext.SetSynchronizationContext(new Context());
			while (true)
			{
				Action action;
				lock (gate)
				{
					while (!Due) Monitor.Wait(gate, queue.Count == 0 ? Timeout.Infinite : (int)Math.Max(1, queue[0].due - clock.ElapsedMilliseconds));
					action = queue[0].action;
					queue.RemoveAt(0);
					busy = true;
				}
				try { action(); }
				catch (Exception e)
				{
					Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e);
					lock (gate) failure = failure ?? e;
				}
				finally
				{
					lock (gate) { busy = false; Monitor.PulseAll(gate); }
				}
			}
		}

		internal static void WaitIdle()
		{
			if (IsCurrent) throw new InvalidOperationException("WaitIdle would block the main thread.");
			var limit = clock.ElapsedMilliseconds + 10000;
			lock (gate)
			{
				while (clock.ElapsedMilliseconds < limit)
				{
					while ((busy || Due) && clock.ElapsedMilliseconds < limit) Monitor.Wait(gate, 50);
					var mark = posted;
					Monitor.Wait(gate, 100);
					if (!busy && !Due && posted == mark) break;
				}
				var crash = failure;
				failure = null;
				if (crash != null) ExceptionDispatchInfo.Capture(crash).Throw();
			}
		}

		sealed class Context : SynchronizationContext
		{
			public override void Post(SendOrPostCallback d, object state) => MainThread.Post(() => d(state), 0);
			public override void Send(SendOrPostCallback d, object state) => Device.RunOnMain(() => d(state));
			public override SynchronizationContext CreateCopy() => this;
		}
	}
}
