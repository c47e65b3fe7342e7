/*
 * A screen-level controller that owns a container view and links to its parent, tab bar,
 * navigation and presented or presenting controllers. It can present and dismiss another
 * controller, with a completion callback that may be left out. Its lifecycle hooks come in Shared
 * and Native pairs for load, after-load, appearing, appeared, disappearing, disappeared and
 * unload, and the visibility hooks take an animated flag.
 */
using System;

namespace WelbeBex.Xplat.UI
{
    public interface IViewController
    {
        IContainerView View { get; }

        string Title { get; set; }

        IViewController ParentController { get; }

        ITabBarItem TabBarItem { get; }

        INavigationItem NavigationItem { get; }

        ITabBarController TabBarController { get; }

        INavigationController NavigationController { get; }

        IViewController PresentedController { get; }

        IViewController PresentingController { get; }

        bool HidesBottomBarWhenPushed { get; set; }

        void OnViewLoadedShared();

        void OnViewLoadedNative();

        void OnAfterViewLoadedShared();

        void OnAfterViewLoadedNative();

        void OnViewAppearingShared(bool animated);

        void OnViewAppearingNative(bool animated);

        void OnViewAppearedShared(bool animated);

        void OnViewAppearedNative(bool animated);

        void OnViewDisappearingShared(bool animated);

        void OnViewDisappearingNative(bool animated);

        void OnViewDisappearedShared(bool animated);

        void OnViewDisappearedNative(bool animated);

        void OnViewUnloadedShared();

        void OnViewUnloadedNative();

        void PresentController(IViewController controllerToPresent, bool animated, Action completion = null);

        void DismissController(bool animated, Action completion = null);
    }
}
