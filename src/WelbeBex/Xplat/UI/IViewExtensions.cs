/*
 * Casts a cross-platform view to its native Android type and optionally configures it before
 * returning it.
 */
namespace WelbeBex.Xplat.UI
{
	using System;
	using System.Runtime.CompilerServices;

	using Android.Views;

	/// <summary>
	/// Extension methods on IView objects implemented on native platforms
	/// </summary>
	public static class IViewExtensions
	{
		#region Methods

		public static TView AsNative<TView>(this IView view, ViewConfigurationDelegate<TView> configurationDelegate = null) where TView : class
		{
			TView nativeView = view as TView;
			if (nativeView == null)
			{
				// A view that is not a TView fails with InvalidOperationException naming both
				// types rather than returning null.
				throw new InvalidOperationException(string.Format("View of type '{0}' could not be cast to type {1}", view.GetType(), typeof(TView)));
			}

			configurationDelegate?.Invoke(nativeView);

			return nativeView;
		}

		public static Android.Views.View AsNative(this IView view, ViewConfigurationDelegate<Android.Views.View> configurationDelegate = null)
		{
			// Shortcut for the base Android view type.
			return view.AsNative<Android.Views.View>(configurationDelegate);
		}
		#endregion
	}
}
