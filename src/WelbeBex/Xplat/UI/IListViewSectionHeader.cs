namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// Header of a section of an IListView.
    /// </summary>
    public interface IListViewSectionHeader : IView
    {
    }
}
