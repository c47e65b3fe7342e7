namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// One row of an IListView.
    /// </summary>
    public interface IListViewRow : IView
    {
    }
}
