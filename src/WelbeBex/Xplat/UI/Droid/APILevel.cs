using Android.OS;

namespace WelbeBex.Xplat.UI.Droid
{
	public static class APILevel
	{
		/// <summary>
		/// Whether the device runs at least the given Android API level.
		/// </summary>
		public static bool AtLeast(int level)
		{
			return (int)Build.VERSION.SdkInt >= level;
		}
	}
}
