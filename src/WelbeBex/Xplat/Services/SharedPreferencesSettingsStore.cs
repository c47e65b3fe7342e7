/*
 * Maps each ISettingsStore call onto one shared-preferences call. A getter reads the key. A setter
 * opens an editor, puts or removes the key, and commits before returning. Setting null removes the
 * key rather than storing a value.
 */
namespace WelbeBex.Xplat.Services
{
	using System.Text.Json;
	using Android.Content;

	/// <summary>
	/// ISettingsStore over Android shared preferences. A string array is stored as one JSON string
	/// so that its order is kept (an Android string set has none).
	/// </summary>
	public class SharedPreferencesSettingsStore : ISettingsStore
	{
		readonly ISharedPreferences preferences;

		public SharedPreferencesSettingsStore(ISharedPreferences preferences)
		{
			this.preferences = preferences;
		}

		public string GetString(string key, string defaultValue) => preferences.GetString(key, defaultValue);

		public void SetString(string key, string value) => Save(value == null ? preferences.Edit().Remove(key) : preferences.Edit().PutString(key, value));

		public string[] GetStringArray(string key, string[] defaultValue)
		{
			var json = preferences.GetString(key, null);
			// A key removed by SetStringArray(null) comes back as defaultValue; an empty array is
			// stored as "[]" and reads back empty.
			return json == null ? defaultValue : JsonSerializer.Deserialize<string[]>(json);
		}

		public void SetStringArray(string key, string[] value) => SetString(key, value == null ? null : JsonSerializer.Serialize(value));

		/// <summary>
		/// Contains is checked first because GetInt needs a fallback int. Without it, an absent key
		/// would read as 0 rather than defaultValue; the bool and long getters do the same.
		/// </summary>
		public int? GetInt(string key, int? defaultValue) => preferences.Contains(key) ? preferences.GetInt(key, 0) : defaultValue;

		public void SetInt(string key, int? value) => Save(value == null ? preferences.Edit().Remove(key) : preferences.Edit().PutInt(key, value.Value));

		public bool? GetBool(string key, bool? defaultValue) => preferences.Contains(key) ? preferences.GetBoolean(key, false) : defaultValue;

		public void SetBool(string key, bool? value) => Save(value == null ? preferences.Edit().Remove(key) : preferences.Edit().PutBoolean(key, value.Value));

		public long? GetLong(string key, long? defaultValue) => preferences.Contains(key) ? preferences.GetLong(key, 0) : defaultValue;

		public void SetLong(string key, long? value) => Save(value == null ? preferences.Edit().Remove(key) : preferences.Edit().PutLong(key, value.Value));

		/// <summary>
		/// Commit writes synchronously on the calling thread.
		/// </summary>
		static void Save(ISharedPreferencesEditor editor) => editor.Commit();
	}
}
