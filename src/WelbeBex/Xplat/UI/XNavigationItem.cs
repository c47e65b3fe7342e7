/*
 * Holds the title, the left and right buttons and a custom title view for a navigation entry, and
 * raises an internal StateChanged event after every assignment with no check for an unchanged
 * value. Listeners receive the item in the arguments and can rebuild from its current properties.
 */
namespace WelbeBex.Xplat.UI
{
	using System;

    public class XNavigationItem : INavigationItem 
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

		public virtual IBarButtonItem LeftBarButtonItem
		{
			get => this.leftBarButtonItem;
			set
			{
				this.leftBarButtonItem = value;
				this.OnStateChanged();
			}
		}

		public virtual IBarButtonItem RightBarButtonItem
		{
			get => this.rightBarButtonItem;
			set
			{
				this.rightBarButtonItem = value;
				this.OnStateChanged();
			}
		}

		/// <summary>
		/// Specifies a custom view to be displayed in place of the title and buttons when the item is the top of the navigation stack.
		/// </summary>
		/// <value>The titleView.</value>
		public virtual IView TitleView
		{
			get => this.titleView;
			set
			{
				this.titleView = value;
				this.OnStateChanged();
			}
		}
		#endregion

		#region Variables

		string title;
		IBarButtonItem leftBarButtonItem;
		IBarButtonItem rightBarButtonItem;
		IView titleView;

		#endregion

		#region Methods

		/// <summary>
		/// A subclass that overrides a setter without calling the base setter or this method leaves
		/// listeners unaware of the change.
		/// </summary>
		internal void OnStateChanged()
		{
			this.StateChanged?.Invoke(this, new StateChangedEventArgs(this));
		}

		#endregion

		#region Events

		internal event EventHandler<StateChangedEventArgs> StateChanged;

		internal class StateChangedEventArgs : EventArgs
		{
			public StateChangedEventArgs(XNavigationItem navigationItem)
			{
				this.NavigationItem = navigationItem;
			}

			public XNavigationItem NavigationItem { get; private set; }
		}

		#endregion
	}
}
