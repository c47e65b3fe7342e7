/*
 * Adds extension helpers for Android views: converting density-independent values to pixels,
 * attaching children with layout parameters, creating cross-platform views in a parent's context,
 * and collecting descendants of a given type. The LinearLayout and FrameLayout overloads build new
 * parameters and run the optional callback before attaching the child. The generic overload
 * attaches first and then edits the parameters the group assigned.
 */
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeBex.Xplat.UI.Droid
{
	public static class DroidExtensions
	{
		/// <summary>
		/// Multiplies by the system display density and rounds to the nearest integer: 10 at
		/// density 2.625 gives 26.25, returned as 26 pixels.
		/// </summary>
		public static int dp(this int dips)
		{
			return (int) Math.Round(dips * Resources.System.DisplayMetrics.Density);
		}

		public static int dp(this float dips)
		{
			return (int) Math.Round(dips * Resources.System.DisplayMetrics.Density);
		}

		public static void AddView(this FrameLayout frameLayout, Android.Views.View view, int width, int height, Action<FrameLayout.LayoutParams> configurator = null)
		{
			FrameLayout.LayoutParams layoutParams = new FrameLayout.LayoutParams(width, height);
			configurator?.Invoke(layoutParams);
			frameLayout.AddView(view, layoutParams);
		}

		public static void AddView(this LinearLayout linearLayout, Android.Views.View view, int width, int height, Action<LinearLayout.LayoutParams> configurator = null)
		{
			// Delegates with a weight of zero, so the child keeps its given size and takes no
			// share of leftover space.
			linearLayout.AddView(view, width, height, 0, configurator);
		}

		public static void AddView(this LinearLayout linearLayout, Android.Views.View view, int width, int height, float weight, Action<LinearLayout.LayoutParams> configurator = null)
		{
			LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(width, height, weight);
			configurator?.Invoke(layoutParams);

			linearLayout.AddView(view, layoutParams);
		}

		/// <summary>
		/// The view is added first so the group assigns its own default layout parameters, and only
		/// their size is then overwritten; TLayoutParams must be the type this group produces,
		/// since the cast result is used without a check.
		/// </summary>
		public static void AddView<TLayoutParams>(this Android.Views.ViewGroup viewGroup, Android.Views.View view, int width, int height, Action<TLayoutParams> configurator = null) where TLayoutParams : ViewGroup.LayoutParams
		{
			viewGroup.AddView(view);

			TLayoutParams layoutParams = view.LayoutParameters as TLayoutParams;
			layoutParams.Width = width;
			layoutParams.Height = height;

			configurator?.Invoke(layoutParams);

			// Reassigning the parameters makes the view pick up the changed size and any callback
			// settings.
			view.LayoutParameters = layoutParams;
		}

		/// <summary>
		/// Creates a view in the parent's context; the delegate runs before this returns.
		/// </summary>
		public static TView CreateView<TView>(this Android.Views.View parent, ViewConfigurationDelegate<TView> configurationDelegate = null) where TView : class, IView
		{
			// Dispatches to ViewFactory, which applies the view's defaults before running the
			// delegate.
			return ViewFactory.CreateView(parent.Context, configurationDelegate);
		}

		public static TView FindDescendant<TView>(this ViewGroup viewGroup) where TView : Android.Views.View
		{
			return viewGroup.FindDescendants<TView>().FirstOrDefault();
		}

		/// <summary>
		/// Walks the tree depth-first in child order; a child that matches TView is collected and
		/// not searched further, so matching views nested inside a matching group are left out.
		/// </summary>
		public static List<TView> FindDescendants<TView>(this ViewGroup viewGroup) where TView : Android.Views.View
		{
			List<TView> descendants = new List<TView>();
			Action<ViewGroup> finder = null;
			// The lambda is assigned after its declaration so that it can call itself recursively.
			finder = (parent) =>
			{
				for (var i = 0; i < parent.ChildCount; i++)
				{
					Android.Views.View child = parent.GetChildAt(i);
					if (child is TView)
					{
						descendants.Add((TView)child);
					}
					else if (child is ViewGroup)
					{
						finder?.Invoke((ViewGroup)child);
					}
				}
			};
			finder(viewGroup);
			return descendants;
		}
	}
}
