// Stand-in for Android (Mono.Android): Android.Content, Android.Content.PM, Android.Content.Res; called members
// only, SharedPreferences persisted to a file in Device.DataFolder, assets read from Device.AssetsFolder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using Android.Content.Res;
using AndroidStandIn;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		/// <summary>
		/// Every context gets the shared system Resources, which hold no app resources. On Android,
		/// a context returns its own package's resources.
		/// </summary>
		public Resources Resources => Resources.System;
		public AssetManager Assets => AssetManager.instance;
		/// <summary>
		/// This is a fixed string, whatever app is running.
		/// </summary>
		public string PackageName => "com.priralin.pumpcontroller";
		public Context ApplicationContext => Android.App.Application.Context;
		/// <summary>
		/// Nothing is started: the intent is only recorded in Device.intents. Android launches the
		/// matching activity, or throws ActivityNotFoundException when none handles the intent.
		/// </summary>
		public void StartActivity(Intent intent) { lock (Device.intents) Device.intents.Add(intent); }
		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
	}

	public class ContextWrapper : Context { }

	public enum FileCreationMode { Private = 0 }

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraCc = "android.intent.extra.CC";

		readonly string action;
		readonly Android.Net.Uri data;
		string type;
		readonly List<string> extras = new List<string>();

		public Intent(string action) { this.action = action; }
		public Intent(string action, Android.Net.Uri uri) { this.action = action; data = uri; }
		public Intent SetType(string type) { this.type = type; return this; }
		public Intent PutExtra(string name, string value) { extras.Add(name + "=" + value); return this; }
		public Intent PutExtra(string name, string[] value) { extras.Add(name + "=" + string.Join(",", value ?? new string[0])); return this; }
		public Intent PutExtra(string name, Java.Lang.ICharSequence value) { extras.Add(name + "=" + value); return this; }

		// As Android prints an intent, with its extras.
		public override string ToString() => "Intent { act=" + action + (data != null ? " dat=" + data : "")
			+ (type != null ? " typ=" + type : "") + (extras.Count > 0 ? " extras={" + string.Join(", ", extras) + "}" : "") + " }";
	}

	public interface ISharedPreferences
	{
		bool Contains(string key);
		ISharedPreferencesEditor Edit();
		bool GetBoolean(string key, bool defValue);
		int GetInt(string key, int defValue);
		long GetLong(string key, long defValue);
		string GetString(string key, string defValue);
	}

	public interface ISharedPreferencesEditor
	{
		void Apply();
		bool Commit();
		ISharedPreferencesEditor PutBoolean(string key, bool value);
		ISharedPreferencesEditor PutInt(string key, int value);
		ISharedPreferencesEditor PutLong(string key, long value);
		ISharedPreferencesEditor PutString(string key, string value);
		ISharedPreferencesEditor Remove(string key);
	}

	// One instance per file; every Apply/Commit writes the whole file (<DataFolder>/<name>.json).
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
		readonly string file;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		SharedPreferences(string file)
		{
			this.file = file;
			if (File.Exists(file))
				foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
					values[p.Key] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
						: p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt64() : (object)p.Value.GetBoolean();
		}

		internal static SharedPreferences Open(string name)
		{
			var file = Path.GetFullPath(Path.Combine(Device.DataFolder, name + ".json"));
			lock (open)
			{
				if (!open.TryGetValue(file, out var prefs))
					open[file] = prefs = new SharedPreferences(file);
				return prefs;
			}
		}

		/// <summary>
		/// Convert.ChangeType converts the stored value, so reading a key with another getter
		/// succeeds here. For example, GetLong on a key put with PutInt works, where Android throws
		/// ClassCastException.
		/// </summary>
		T Get<T>(string key, T defValue) { lock (values) return values.TryGetValue(key, out var v) ? (T)Convert.ChangeType(v, typeof(T)) : defValue; }
		public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
		public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
		public int GetInt(string key, int defValue) => Get(key, defValue);
		public long GetLong(string key, long defValue) => Get(key, defValue);
		public string GetString(string key, string defValue) => Get(key, defValue);
		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly List<(string key, object value, bool remove)> edits = new List<(string, object, bool)>();
			internal Editor(SharedPreferences prefs) { this.prefs = prefs; }

			ISharedPreferencesEditor Put(string key, object value, bool remove = false) { edits.Add((key, value, remove)); return this; }
			public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
			public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, (long)value);
			public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
			// Android removes the key when a null string is put.
			public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value, value == null);
			public ISharedPreferencesEditor Remove(string key) => Put(key, null, true);
			/// <summary>
			/// The file is written synchronously on the calling thread. Android updates memory at
			/// once and writes to disk in the background.
			/// </summary>
			public void Apply() => Commit();

			public bool Commit()
			{
				lock (prefs.values)
				{
					foreach (var (key, value, remove) in edits)
						if (remove) prefs.values.Remove(key); else prefs.values[key] = value;
					edits.Clear();
					Directory.CreateDirectory(Path.GetDirectoryName(prefs.file));
					File.WriteAllText(prefs.file, JsonSerializer.Serialize(prefs.values));
				}
				return true;
			}
		}
	}
}

namespace Android.Content.PM
{
	public enum Permission { Denied = -1, Granted = 0 }

	public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		static readonly Resources system = new Resources();
		public static Resources System => system;
		// A 1080x1920 phone at density 3 (xxhdpi).
		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { Density = 3, WidthPixels = 1080, HeightPixels = 1920 };
		// The stand-in has no compiled resources.
		public int GetIdentifier(string name, string defType, string defPackage) => 0;
		/// <summary>
		/// This returns 0 for any id, where Android throws Resources.NotFoundException for an id it
		/// does not have.
		/// </summary>
		public int GetDimensionPixelSize(int id) => 0;
	}

	public class ColorStateList : Java.Lang.Object
	{
		public ColorStateList(int[][] states, int[] colors) { }
		public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { new int[0] }, new int[] { color });
	}

	public sealed class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager instance = new AssetManager();

		public string[] List(string path)
		{
			var dir = Path.Combine(Device.AssetsFolder, path ?? "");
			return Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray() : new string[0];
		}

		public Stream Open(string fileName) => File.OpenRead(Path.Combine(Device.AssetsFolder, fileName));
	}
}
