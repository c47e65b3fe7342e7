namespace WelbeBex.Xplat.UI.Droid {

	using Android.Content.Res;
	using Android.Graphics;
	using Android.Support.Design.Widget;
	using Android.Views;
	using Android.Widget;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// A view controller that shows a tab bar to the user and swaps the child controller shown.
	/// </summary>
	public class XTabBarController : XViewController, ITabBarController {

		private XContainerView controllerContentView;
		private XTabBar tabBar;
		/// <summary>
		/// -1 means no tab has been shown yet, so the first selection always runs.
		/// </summary>
		private int selectedIndex = -1;
		private TabBarConfiguration tabBarConfiguration;

		public XTabBarController(Android.App.Activity activity) : base(activity) {
			tabBar = new XTabBar(activity);
			ConfigureTabBar(new TabBarConfiguration()); // Configure initial tab bar
		}

		public XTabBar TabBar {
			get { return tabBar; }
		}

		internal override bool ShouldAutomaticallyForwardAppearanceMethods => false;

		internal override void ViewDidLoad() {
			Android.App.Activity activity = Activity;
			View.SetBackgroundColor(Color.Black);

			// Note: This is a vertical LinearLayout rather than a RelativeLayout
			// because the Support Design library BottomNavigationView currently
			// doesn't always respond to reordering.
			var rootView = new LinearLayout(activity) {
				Orientation = Orientation.Vertical,
			};
			View.AddView(rootView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			controllerContentView = new XContainerView(activity);
			// Zero height with weight 1 lets the content fill whatever the tab bar leaves.
			rootView.AddView(controllerContentView, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1));

			// BottomNavigationView uses this height internally (56dp).
			// According to Material specs it should be just 48dp.
			var tabBarHeight = (int) (Android.Content.Res.Resources.System.DisplayMetrics.Density * 56f);
			// But look up the internal dimen anyway in case it changes for some reason...
			var resourceId = activity.Resources.GetIdentifier("design_bottom_navigation_height", "dimen", activity.PackageName);
			// GetIdentifier returns 0 when the dimen does not exist, so the fallback is kept.
			if (resourceId != 0) {
				tabBarHeight = activity.Resources.GetDimensionPixelSize(resourceId);
			}
			tabBar.NativeBar.NavigationItemSelected += TabBarItemSelected; // The BottomNavigationView doesn't use the Click events of its child ImageView/TextViews
			tabBar.NativeBar.NavigationItemReselected += TabBarItemReselected;
			rootView.AddView(tabBar, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, tabBarHeight));

			// Children are bound and selected only after the base load finishes, since the
			// container is then ready.
			base.ViewDidLoad();

			// We need to wait for ViewDidLoad to return if non-empty viewControllers
			// was set, before we can select the first one or attach the container.
			if (ChildControllers.Length > 0) {
				BindTabs();
				SelectViewController(0);
			}
		}

		internal virtual void SetControllers(XViewController[] controllers, bool animated) {
			var newControllers = controllers;
			// An unchanged list keeps the current selection; any change resets it to the first
			// tab.
			if (!newControllers.SequenceEqual(ChildControllers)) {
				var childrenToRemove = new List<XViewController>(ChildControllers);
				// Keeps only controllers missing from the new list, so shared ones are not
				// detached and re-added.
				childrenToRemove.RemoveAll(controller => newControllers.Contains(controller));
				foreach (var child in childrenToRemove) {
					child.WillMoveToParentController(null);
					child.RemoveFromParentController();
				}
				foreach (var newChild in newControllers) {
					if (newChild.ParentController != this) {
						AddChildController(newChild);
					}
				}
				BindTabs();
				SelectViewController(0);
			}
		}

		private void BindTabs() {
			if (tabBar != null) {
				tabBar.ClearItems();
				for (int i = 0; i < ChildControllers.Length; ++i) {
					tabBar.AddItem((XTabBarItem) ChildControllers[i].TabBarItem);
				}
			}
		}

		#region Switching view controllers

		private void SelectViewController(int tabIndex) {
			if (selectedIndex == -1 || tabIndex != selectedIndex) {
				// BottomNavigation doesn't seem to support empty menus
				if (tabIndex < ChildControllers.Length) {
					var contentView = controllerContentView;
					if (contentView != null) {
						// selectedIndex only changes once the content view exists, so a selection
						// made before ViewDidLoad is dropped.
						selectedIndex = tabIndex;
						tabBar.NativeBar.SelectedItemId = tabIndex;
						XViewController controllerToShow = ChildControllers[selectedIndex];
						XContainerView viewToShow = controllerToShow.View;
						// Skips the swap when the controller's view is already the only child.
						if (contentView.ChildCount != 1 || contentView.GetChildAt(0) != viewToShow) {
							contentView.RemoveAllViews();
							if (viewToShow != null) {
								// Appearance calls wrap the add by hand because automatic
								// forwarding is turned off.
								controllerToShow.BeginAppearanceTransition(true, false, false);
								contentView.AddView(viewToShow, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
								controllerToShow.EndAppearanceTransition();
							}
						}
					}
				}
			}
		}

		private void TabBarItemSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e) {
			SelectViewController(e.Item.ItemId);
		}

		private void TabBarItemReselected(object sender, BottomNavigationView.NavigationItemReselectedEventArgs e) {
			SelectViewController(e.Item.ItemId);
		}

		#endregion

		#region ITabBarController members

		public TabBarConfiguration TabBarConfiguration {
			get { return tabBarConfiguration; }
		}

		public virtual IViewController[] Controllers {
			get { return ChildControllers.ToArray(); }
			set { SetControllers(value?.Select(c => (XViewController) c).ToArray(), animated:false); }
		}

		public virtual int SelectedIndex {
			get { return selectedIndex; }
			set { SelectViewController(value); }
		}

		public virtual IViewController SelectedController {
			get {
				var controllers = Controllers;
				return selectedIndex >= 0 && selectedIndex < controllers.Length ? controllers[selectedIndex] : null;
			}
			set {
				var controllers = Controllers;
				for (int i = 0; i < controllers.Length; ++i) {
					if (controllers[i] == value) {
						SelectViewController(i);
						break;
					}
				}
			}
		}

		public void ConfigureTabBar(TabBarConfiguration configuration) {
			tabBarConfiguration = configuration ?? throw new ArgumentNullException(nameof(configuration));
			tabBar.ConfigureTabBar(configuration);
			// Rebinding re-applies the label font and badges with the new configuration.
			BindTabs();
		}

		public event EventHandler<TabBarItemActionedEventArgs> TabBarItemActioned {
			add { TabBar.ItemActioned += value; }
			remove { TabBar.ItemActioned -= value; }
		}

		#endregion ITabBarController members

		public override string ToString() {
			return $"<{GetType().FullName}, hash: {GetHashCode()}, title: '{Title}'>";
		}
	}
}
