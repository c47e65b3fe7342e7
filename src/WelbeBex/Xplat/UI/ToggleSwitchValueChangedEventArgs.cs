namespace WelbeBex.Xplat.UI
{
	using System;

	public class ToggleSwitchValueChangedEventArgs : EventArgs
	{
		public ToggleSwitchValueChangedEventArgs(bool on, bool isFromUserInteraction)
		{
			this.On = on;
			this.IsFromUserInteraction = isFromUserInteraction;
		}

		public bool On { get; }

		/// <summary>
		/// True when the user changed the switch, false when code did.
		/// </summary>
		public bool IsFromUserInteraction { get; }
	}
}
