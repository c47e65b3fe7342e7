using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A screen's controller, modelled on UIKit's. Its view is made on first read, which runs the
	/// loaded hooks; the appearing and appeared hooks run as it is shown (as activity content,
	/// pushed, revealed by a pop or by the dismissal of a controller presented over it), the
	/// disappearing and disappeared hooks as it is covered or removed, and the unloaded hooks once
	/// it is popped, dismissed or replaced. Each stage runs its Shared hook, then its Native hook.
	/// </summary>
	public class XViewController : IViewController
	{
		private XContainerView view;
		private string title;
		private XNavigationItem navigationItem;
		private XTabBarItem tabBarItem;
		private XViewController parentController;
		private XViewController presentedController;
		private XViewController presentingController;
		private readonly List<XViewController> childControllers = new List<XViewController>();
		private bool appearing;

		public XViewController(Activity activity)
		{
			Activity = activity;
		}

		public Activity Activity { get; }

		/// <summary>
		/// Made on first read; the loaded hooks run then, with the view already set.
		/// </summary>
		public XContainerView View
		{
			get
			{
				if (view == null)
				{
					view = new XContainerView(Activity);
					ViewDidLoad();
				}
				return view;
			}
		}

		IContainerView IViewController.View => View;

		/// <summary>
		/// Whether the controller is on screen: from its will-appear stage to its will-disappear
		/// stage.
		/// </summary>
		internal bool IsAppeared { get; private set; }

		/// <summary>
		/// Also the navigation item's title, which a navigation bar shows.
		/// </summary>
		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				NavigationItem.Title = value;
			}
		}

		public INavigationItem NavigationItem => navigationItem ?? (navigationItem = new XNavigationItem());

		public ITabBarItem TabBarItem => tabBarItem ?? (tabBarItem = new XTabBarItem());

		public IViewController ParentController => parentController;

		public IViewController PresentedController => presentedController;

		public IViewController PresentingController => presentingController;

		public INavigationController NavigationController => Ancestor<INavigationController>();

		public ITabBarController TabBarController => Ancestor<ITabBarController>();

		public bool HidesBottomBarWhenPushed { get; set; }

		private T Ancestor<T>() where T : class
		{
			for (var controller = parentController; controller != null; controller = controller.parentController)
			{
				if (controller is T found)
				{
					return found;
				}
			}
			return null;
		}

		public TView CreateView<TView>(ViewConfigurationDelegate<TView> configurationDelegate = null) where TView : class, IView
		{
			return ViewFactory.CreateView(Activity, configurationDelegate);
		}

		#region Life-cycle hooks

		public virtual void OnViewLoadedShared() { }

		public virtual void OnViewLoadedNative() { }

		public virtual void OnAfterViewLoadedShared() { }

		public virtual void OnAfterViewLoadedNative() { }

		public virtual void OnViewAppearingShared(bool animated) { }

		public virtual void OnViewAppearingNative(bool animated) { }

		public virtual void OnViewAppearedShared(bool animated) { }

		public virtual void OnViewAppearedNative(bool animated) { }

		public virtual void OnViewDisappearingShared(bool animated) { }

		public virtual void OnViewDisappearingNative(bool animated) { }

		public virtual void OnViewDisappearedShared(bool animated) { }

		public virtual void OnViewDisappearedNative(bool animated) { }

		public virtual void OnViewUnloadedShared() { }

		public virtual void OnViewUnloadedNative() { }

		#endregion

		#region Life-cycle stages

		internal virtual void ViewDidLoad()
		{
			OnViewLoadedShared();
			OnViewLoadedNative();
			OnAfterViewLoadedShared();
			OnAfterViewLoadedNative();
		}

		/// <summary>
		/// Whether the appearance stages pass on to the child controllers.
		/// </summary>
		internal virtual bool ShouldAutomaticallyForwardAppearanceMethods => true;

		/// <summary>
		/// The child controllers shown with this one, which get its appearance stages.
		/// </summary>
		internal virtual IEnumerable<XViewController> VisibleChildControllers => ShouldAutomaticallyForwardAppearanceMethods ? childControllers.ToArray() : new XViewController[0];

		/// <summary>
		/// The child controllers unloaded with this one.
		/// </summary>
		internal virtual IEnumerable<XViewController> LoadedChildControllers => childControllers.ToArray();

		// ViewWillAppear and ViewDidAppear are each a single non-public overload: controllers reach
		// them by reflection to show child controllers they add by hand.
		internal void ViewWillAppear(bool animated)
		{
			var loaded = View;
			IsAppeared = true;
			OnViewAppearingShared(animated);
			OnViewAppearingNative(animated);
			foreach (var child in VisibleChildControllers)
			{
				child.ViewWillAppear(animated);
			}
		}

		internal void ViewDidAppear(bool animated)
		{
			OnViewAppearedShared(animated);
			OnViewAppearedNative(animated);
			foreach (var child in VisibleChildControllers)
			{
				child.ViewDidAppear(animated);
			}
		}

		internal void ViewWillDisappear(bool animated)
		{
			IsAppeared = false;
			OnViewDisappearingShared(animated);
			OnViewDisappearingNative(animated);
			foreach (var child in VisibleChildControllers)
			{
				child.ViewWillDisappear(animated);
			}
		}

		internal void ViewDidDisappear(bool animated)
		{
			OnViewDisappearedShared(animated);
			OnViewDisappearedNative(animated);
			foreach (var child in VisibleChildControllers)
			{
				child.ViewDidDisappear(animated);
			}
		}

		/// <summary>
		/// Runs the unloaded hooks, children first, for controllers whose view was made.
		/// </summary>
		internal void ViewDidUnload()
		{
			if (view == null)
			{
				return;
			}
			foreach (var child in LoadedChildControllers)
			{
				child.ViewDidUnload();
			}
			OnViewUnloadedShared();
			OnViewUnloadedNative();
		}

		/// <summary>
		/// Runs the will-appear or will-disappear stage now, and the matching did stage at
		/// EndAppearanceTransition. The third argument is not used.
		/// </summary>
		internal void BeginAppearanceTransition(bool isAppearing, bool animated, bool unused)
		{
			appearing = isAppearing;
			if (isAppearing)
			{
				ViewWillAppear(animated);
			}
			else
			{
				ViewWillDisappear(animated);
			}
		}

		internal void EndAppearanceTransition()
		{
			if (appearing)
			{
				ViewDidAppear(false);
			}
			else
			{
				ViewDidDisappear(false);
			}
		}

		#endregion

		#region Child controllers

		internal XViewController[] ChildControllers => childControllers.ToArray();

		internal void AddChildController(XViewController child)
		{
			childControllers.Add(child);
			child.parentController = this;
		}

		internal virtual void WillMoveToParentController(XViewController parent)
		{
		}

		internal void RemoveFromParentController()
		{
			parentController?.childControllers.Remove(this);
			parentController = null;
		}

		/// <summary>
		/// Sets the parent of a controller that a container holds outside ChildControllers.
		/// </summary>
		internal void SetParentController(XViewController parent)
		{
			parentController = parent;
		}

		#endregion

		#region Presentation

		/// <summary>
		/// Shows the controller full screen over the activity's current screen (the content
		/// controller, or the controller last presented over it). The screen underneath
		/// disappears until the presented controller is dismissed.
		/// </summary>
		public void PresentController(IViewController controllerToPresent, bool animated = true, Action completion = null)
		{
			var presented = (XViewController)controllerToPresent;
			var presenter = XActivityController.GetContentController(Activity) ?? this;
			while (presenter.presentedController != null)
			{
				presenter = presenter.presentedController;
			}

			presenter.presentedController = presented;
			presented.presentingController = presenter;

			var presentedView = presented.View;
			presenter.ViewWillDisappear(animated);
			presented.ViewWillAppear(animated);
			var contentFrame = (ViewGroup)Activity.Window.DecorView.FindViewById(Android.Resource.Id.Content);
			contentFrame.AddView(presentedView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			presenter.View.Visibility = ViewStates.Invisible;
			presenter.ViewDidDisappear(animated);
			presented.ViewDidAppear(animated);
			completion?.Invoke();
		}

		/// <summary>
		/// Dismisses the controller this one presented or, when it presented none, the presented
		/// controller that holds this one (itself or an ancestor, such as its navigation
		/// controller). The dismissed controller is unloaded and the screen underneath appears
		/// again. Does nothing when there is nothing to dismiss.
		/// </summary>
		public void DismissController(bool animated = true, Action completion = null)
		{
			var dismissed = presentedController;
			if (dismissed == null)
			{
				dismissed = this;
				while (dismissed != null && dismissed.presentingController == null)
				{
					dismissed = dismissed.parentController;
				}
				if (dismissed == null)
				{
					return;
				}
			}
			if (dismissed.presentedController != null)
			{
				dismissed.DismissController(false);
			}

			var presenter = dismissed.presentingController;
			dismissed.ViewWillDisappear(animated);
			presenter.ViewWillAppear(animated);
			presenter.View.Visibility = ViewStates.Visible;
			(dismissed.View.Parent as ViewGroup)?.RemoveView(dismissed.View);
			dismissed.ViewDidDisappear(animated);
			presenter.presentedController = null;
			dismissed.presentingController = null;
			dismissed.ViewDidUnload();
			presenter.ViewDidAppear(animated);
			completion?.Invoke();
		}

		#endregion
	}
}
