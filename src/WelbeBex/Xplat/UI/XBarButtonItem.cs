namespace WelbeBex.Xplat.UI
{
	using System;

	/// <summary>
	/// Bar item shown as a button; the bar that shows it raises Actioned when it is tapped.
	/// </summary>
	public class XBarButtonItem : XBarItem, IBarButtonItem
	{
		public event EventHandler Actioned;

		internal void OnActioned()
		{
			this.Actioned?.Invoke(this, EventArgs.Empty);
		}
	}
}
