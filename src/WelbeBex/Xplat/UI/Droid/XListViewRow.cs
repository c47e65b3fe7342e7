using Android.Content;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// One row of an XListView.
	/// </summary>
	public class XListViewRow : XContainerView, IListViewRow
	{
		public XListViewRow(Context context) : base(context)
		{
		}
	}
}
