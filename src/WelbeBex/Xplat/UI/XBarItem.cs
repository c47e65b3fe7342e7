/*
 * Base for bar items that store a title and an image and raise an internal StateChanged event
 * after each assignment, even when the value is unchanged, passing the item itself in the
 * arguments so listeners can refresh from it.
 */
namespace WelbeBex.Xplat.UI
{
	using System;

	public abstract class XBarItem : IBarItem
	{
		#region Properties

		public virtual string Title
		{
			get => this.title;
			set
			{
				this.title = value;
				this.OnStateChanged();
			}
		}

		public virtual Image Image
		{
			get => this.image;
			set
			{
				this.image = value;
				this.OnStateChanged();
			}
		}
		#endregion

		#region Variables

		Image image;
		string title;

		#endregion

		#region Methods

		internal void OnStateChanged()
		{
			this.StateChanged?.Invoke(this, new StateChangedEventArgs(this));
		}

		#endregion

		#region Events

		internal event EventHandler<StateChangedEventArgs> StateChanged;

		internal class StateChangedEventArgs : EventArgs
		{
			public StateChangedEventArgs(XBarItem barItem)
			{
				this.BarItem = barItem;
			}

			public XBarItem BarItem { get; private set; }
		}

		#endregion
	}
}
