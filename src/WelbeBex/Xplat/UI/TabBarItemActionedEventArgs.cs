namespace WelbeBex.Xplat.UI
{
	using System;

	public class TabBarItemActionedEventArgs : EventArgs
	{
		public TabBarItemActionedEventArgs(int index, bool preventSelection)
		{
			this.Index = index;
			this.PreventSelection = preventSelection;
		}

		public int Index { get; }

		/// <summary>
		/// A handler sets this to keep the tapped tab from being selected.
		/// </summary>
		public bool PreventSelection { get; set; }
	}
}
