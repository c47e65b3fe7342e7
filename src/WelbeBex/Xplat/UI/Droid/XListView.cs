using Android.Content;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A list of rows in sections.
	/// </summary>
	public class XListView : XContainerView, IListView
	{
		public XListView(Context context) : base(context)
		{
		}
	}
}
