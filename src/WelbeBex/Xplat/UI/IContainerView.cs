namespace WelbeBex.Xplat.UI
{
    /// <summary>
    /// View that holds other views.
    /// </summary>
    public interface IContainerView : IView
    {
    }
}
