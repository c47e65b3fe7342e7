/// <summary>
/// Attempting to automate az build gen of important/critical app config
/// </summary>
public static class BuildConfig
{
    // These are auto generated values
    const bool IS_ANDROID = true;
    /// <summary>
    /// IS_ANDROID and IS_IOS are private, so only code inside this class can branch on them; in
    /// this build only the Android flag is true.
    /// </summary>
    const bool IS_IOS = false;

	public const string AppName = "Priralin Pool";
	/// <summary>
	/// DEBUG, PREVIEW and RELEASE are three separate booleans rather than one enum, so nothing
	/// makes them exclusive; here only RELEASE is true.
	/// </summary>
	public const bool DEBUG = false;
    public const bool PREVIEW = false;
    public const bool RELEASE = true;

	public const string AppID = "au.com.priralin.poolpump.android";
	public const string AppDisplayName = "Priralin Pool";
	public const string HockeyAppID = "YOUR_HOCKEY_APP_ID";
	public const bool HockeyCrashLoggingEnabled = true;
	public const bool HockeyUpdatesEnabled = false;
	public const bool FirebaseAnalyticsEnabled = true;
	public const bool FakePumpModeAvailable = false;
	public const string AppIconResource = "@mipmap/icon";

	public const bool LogDNALoggingEnabled = true;
	public const string LogDNALoggingIngestionKey = "YOUR_LOGDNA_INGESTION_KEY";
	/// <summary>
	/// The enum is cast to int so the level can be a const; Information becomes 2, which sits above
	/// Verbose (0) and Debug (1).
	/// </summary>
	public const int GlobalMinLogLevel = ( int ) LogLevel.Information;
	public const int LogDNAMinLogLevel = ( int ) LogLevel.Information;

	/// <summary>
	/// Values run from 0 to 5 in order of severity, so the int thresholds above can be compared
	/// with plain less-than or greater-than checks.
	/// </summary>
	private enum LogLevel
	{
		Verbose = 0,
		Debug = 1,
		Information = 2,
		Warning = 3,
		Error = 4,
		Fatal = 5,
	}
}
