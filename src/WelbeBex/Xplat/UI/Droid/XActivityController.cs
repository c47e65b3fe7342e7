using System.Collections.Generic;
using Android.App;
using Android.Views;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// Keeps one content controller per activity and shows its view as the activity's content.
	/// </summary>
	public static class XActivityController
	{
		private static readonly Dictionary<Activity, XViewController> contentControllers = new Dictionary<Activity, XViewController>();

		public static XViewController GetContentController(Activity activity)
		{
			contentControllers.TryGetValue(activity, out var controller);
			return controller;
		}

		/// <summary>
		/// Shows the controller's view as the activity's content, or inside parentView when one is
		/// given. A controller it replaces disappears and is unloaded, with any controller
		/// presented over it.
		/// </summary>
		public static void SetContentController(Activity activity, XViewController controller, ViewGroup parentView)
		{
			var old = GetContentController(activity);
			if (old == controller)
			{
				return;
			}
			old?.DismissController(false);
			contentControllers[activity] = controller;

			var view = controller.View;
			old?.ViewWillDisappear(false);
			controller.ViewWillAppear(false);
			if (parentView != null)
			{
				(old?.View.Parent as ViewGroup)?.RemoveView(old.View);
				parentView.AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			}
			else
			{
				activity.SetContentView(view);
			}
			old?.ViewDidDisappear(false);
			old?.ViewDidUnload();
			controller.ViewDidAppear(false);
		}

		/// <summary>
		/// Forgets the activity's content controller, which disappears and is unloaded.
		/// </summary>
		public static void RemoveContentController(Activity activity)
		{
			var old = GetContentController(activity);
			if (old == null)
			{
				return;
			}
			contentControllers.Remove(activity);
			old.DismissController(false);
			old.ViewWillDisappear(false);
			old.ViewDidDisappear(false);
			old.ViewDidUnload();
		}
	}
}
