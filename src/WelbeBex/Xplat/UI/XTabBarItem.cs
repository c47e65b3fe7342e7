/*
 * Adds a badge value to a bar item; setting it raises the StateChanged event inherited from
 * XBarItem.
 */
namespace WelbeBex.Xplat.UI
{
	public class XTabBarItem : XBarItem, ITabBarItem
	{
		#region Properties

		public virtual string BadgeValue
		{
			get => this.badgeValue;
			set
			{
				this.badgeValue = value;
				this.OnStateChanged();
			}
		}
		#endregion

		#region Variables

		string badgeValue;

		#endregion
	}
}
