/*
 * A view controller holding an ordered array of child controllers, replaced whole or changed by
 * push and pop calls that each take an animated flag; its bar settings go in through
 * ConfigureNavigationBar.
 */
namespace WelbeBex.Xplat.UI
{
    public interface INavigationController : IViewController
    {
        NavigationBarConfiguration NavigationBarConfiguration { get; }

        IViewController[] Controllers { get; set; }

        IViewController TopController { get; }

        void SetControllers(IViewController[] controllers, bool animated);

        void PushController(IViewController controller, bool animated);

        IViewController PopController(bool animated);

        IViewController[] PopToRootController(bool animated);

        IViewController[] PopToController(IViewController controller, bool animated);

        void ConfigureNavigationBar(NavigationBarConfiguration configuration);
    }
}
