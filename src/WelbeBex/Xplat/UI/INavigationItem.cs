/*
 * Bar content for one controller: title text, left and right button items, and a title view.
 */
namespace WelbeBex.Xplat.UI
{
    public interface INavigationItem
    {
        string Title { get; set; }

        IBarButtonItem LeftBarButtonItem { get; set; }

        IBarButtonItem RightBarButtonItem { get; set; }

        IView TitleView { get; set; }
    }
}
