namespace WelbeBex.Xplat.Services
{
	/// <summary>
	/// Persistent key/value store. Setting null removes the key, so the next get returns its
	/// default; string arrays keep their order.
	/// </summary>
	public interface ISettingsStore
	{
		string GetString(string key, string defaultValue);

		void SetString(string key, string value);

		string[] GetStringArray(string key, string[] defaultValue);

		void SetStringArray(string key, string[] value);

		int? GetInt(string key, int? defaultValue);

		void SetInt(string key, int? value);

		bool? GetBool(string key, bool? defaultValue);

		void SetBool(string key, bool? value);

		long? GetLong(string key, long? defaultValue);

		void SetLong(string key, long? value);
	}
}
