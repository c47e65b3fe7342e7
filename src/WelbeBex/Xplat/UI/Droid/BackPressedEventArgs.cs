using System;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A handler sets Handled to stop the default back behaviour.
	/// </summary>
	public class BackPressedEventArgs : EventArgs
	{
		public bool Handled { get; set; }
	}
}
