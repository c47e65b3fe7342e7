namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// List of rows in sections, addressed by RowPath.
    /// </summary>
    public interface IListView : IView
    {
    }
}
