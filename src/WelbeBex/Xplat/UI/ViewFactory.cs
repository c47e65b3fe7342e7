namespace WelbeBex.Xplat.UI
{
	using System;
	using WelbeBex.Xplat.UI.Droid;

	using System.Reflection;
	using Android.Content;

	/// <summary>
	/// Factory that specializes in creating instances of IView types for the specific platform
	/// </summary>
	public static class ViewFactory
	{
		/// <summary>
		/// Maps interfaces with a registered implementation to that type. Any other concrete type
		/// is built through its public constructor taking a Context. Defaults are applied before
		/// the caller's delegate, so the delegate's settings win.
		/// </summary>
		internal static TView CreateView<TView>(Context context, ViewConfigurationDelegate<TView> configurationDelegate = null) where TView : class, IView
		{
			TView view = default(TView);

			// Only concrete implementations of interfaces must be registered here, due to the factory pattern.
			// Abstract subclasses that do not have concrete implementations do not need to be registered, but do require a public constructor that calls their super(context) constructor.
			var viewType = typeof(TView);
			if (viewType == typeof(IImageButton))
			{
				view = new XImageButton(context) as TView;
			}
			else if (viewType == typeof(IImageView))
			{
				view = new XImageView(context) as TView;
			}
			else if (viewType == typeof(ILabel))
			{
				view = new XLabel(context) as TView;
			}
			else if (viewType == typeof(IListView))
			{
				view = new XListView(context) as TView;
			}
			else if (viewType == typeof(IListViewRow))
			{
				view = new XListViewRow(context) as TView;
			}
			else if (viewType == typeof(IListViewSectionHeader))
			{
				view = new XListViewSectionHeader(context) as TView;
			}
			else if (viewType == typeof(IProgressBar))
			{
				view = new XProgressBar(context) as TView;
			}
			else if (viewType == typeof(IContainerView))
			{
				view = new XContainerView(context) as TView;
			}
			else if (viewType == typeof(ISlider))
			{
				view = new XSlider(context) as TView;
			}
			else if (viewType == typeof(ISpinner))
			{
				view = new XSpinner(context) as TView;
			}
			else if (viewType == typeof(ITextButton))
			{
				view = new XTextButton(context) as TView;
			}
			else if (viewType == typeof(ITextField))
			{
				view = new XTextField(context) as TView;
			}
			else if (viewType == typeof(IToggleSwitch))
			{
				view = new XToggleSwitch(context) as TView;
			}
			else if (!viewType.IsInterface)
			{
				object[] constructorParams = new object[] { context };

				try
				{
					view = (TView)Activator.CreateInstance(viewType, constructorParams);
				}
				catch (TargetInvocationException e)
				{
					// Rethrows the constructor's own exception instead of the reflection wrapper.
					// This resets that exception's stack trace.
					throw e.InnerException ?? e;
				}
			}

			if (view != null)
			{
				view.ConfigureDefaults();
				configurationDelegate?.Invoke(view);

				return view;
			}

			throw new InvalidOperationException(string.Format("Creation of '{0}' instances has not been implemented.", typeof(TView).FullName));
		}

	}
}
