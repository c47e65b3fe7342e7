/*
 * A controller over child controllers, with one selected by index or instance, tab bar settings
 * and an event for actioned items.
 */
using System;

namespace WelbeBex.Xplat.UI
{
    public interface ITabBarController : IViewController
    {
        TabBarConfiguration TabBarConfiguration { get; }

        IViewController[] Controllers { get; set; }

        int SelectedIndex { get; set; }

        IViewController SelectedController { get; set; }

        void ConfigureTabBar(TabBarConfiguration configuration);

        event EventHandler<TabBarItemActionedEventArgs> TabBarItemActioned;
    }
}
