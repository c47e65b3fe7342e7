using Android.Content;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// The header of an XListView section.
	/// </summary>
	public class XListViewSectionHeader : XContainerView, IListViewSectionHeader
	{
		public XListViewSectionHeader(Context context) : base(context)
		{
		}
	}
}
