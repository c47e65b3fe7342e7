/*
 * Keeps a bottom-to-top stack of view controllers and shows the top one's view in a content frame
 * under a bar built from that controller's navigation item. Every stack change goes through
 * SetControllers, which rewires item listeners and parent links, swaps the content view, runs
 * appearance stages only when this controller is on screen and the top changed, then unloads
 * controllers that left the stack. The bar, separator and content frame exist only after
 * ViewDidLoad; before that a stack change only records the list and RefreshBar returns at once.
 * RefreshBar throws away and rebuilds every bar view on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace WelbeBex.Xplat.UI.Droid
{
	/// <summary>
	/// A stack of controllers under a navigation bar. The top controller's view fills the space
	/// under the bar, which shows that controller's navigation item: its title (or title view),
	/// its right bar button, and a back button that pops while the stack is deeper than one.
	/// Controllers appear as they are pushed or revealed, and disappear and unload as they are
	/// popped.
	/// </summary>
	public class XNavigationController : XViewController, INavigationController
	{
		/// <summary>
		/// In dp; also the width of the back button.
		/// </summary>
		private const int BarHeight = 56;

		/// <summary>
		/// The last entry is the top controller.
		/// </summary>
		private List<XViewController> controllers = new List<XViewController>();
		private NavigationBarConfiguration navigationBarConfiguration = new NavigationBarConfiguration();
		private FrameLayout bar;
		private View separator;
		private FrameLayout content;
		/// <summary>
		/// The right bar item RefreshBar last subscribed to, kept so the next rebuild can
		/// unsubscribe it first.
		/// </summary>
		private XBarItem shownBarItem;

		/// <summary>
		/// The content frame is still null here, so this only wires the root's item listener and
		/// parent link, with no appearance stages.
		/// </summary>
		public XNavigationController(Activity activity, XViewController rootController) : base(activity)
		{
			SetControllers(new IViewController[] { rootController }, false);
		}

		public NavigationBarConfiguration NavigationBarConfiguration => navigationBarConfiguration;

		public IViewController[] Controllers
		{
			// Returns a copy, so editing the array does not change the stack.
			get { return controllers.ToArray(); }
			set { SetControllers(value, false); }
		}

		public IViewController TopController => controllers.LastOrDefault();

		public void ConfigureNavigationBar(NavigationBarConfiguration configuration)
		{
			navigationBarConfiguration = configuration;
			RefreshBar();
		}

		public void PushController(IViewController controller, bool animated)
		{
			// Replaces the whole stack with the longer one: pushing C onto [A, B] calls
			// SetControllers([A, B, C]), so C appears and B disappears.
			SetControllers(Controllers.Append(controller).ToArray(), animated);
		}

		public IViewController PopController(bool animated)
		{
			// With only the root left this returns null; otherwise it pops to the second-from-top,
			// so [A, B, C] pops to B and returns [C].
			return controllers.Count > 1 ? PopToController(controllers[controllers.Count - 2], animated)[0] : null;
		}

		public IViewController[] PopToRootController(bool animated)
		{
			// Returns an empty array when the root is already the top.
			return PopToController(controllers[0], animated);
		}

		/// <summary>
		/// Pops the controllers above the given one and returns them, nearest first.
		/// </summary>
		public IViewController[] PopToController(IViewController controller, bool animated)
		{
			var index = controllers.IndexOf((XViewController)controller);
			// Controllers above the index, nearest first: popping [A, B, C, D] to B gives [C, D]
			// and leaves [A, B].
			var popped = controllers.Skip(index + 1).ToArray();
			SetControllers(controllers.Take(index + 1).ToArray(), animated);
			return popped;
		}

		/// <summary>
		/// Replaces the stack. A new top controller appears in place of the old one; controllers
		/// no longer on the stack are unloaded.
		/// </summary>
		public void SetControllers(IViewController[] newControllers, bool animated)
		{
			var oldTop = (XViewController)TopController;
			// Controllers on the old stack but not the new one; they are unloaded at the end.
			var removed = controllers.Except(newControllers.Cast<XViewController>()).ToList();
			controllers = newControllers.Cast<XViewController>().ToList();
			foreach (var controller in controllers)
			{
				var item = (XNavigationItem)controller.NavigationItem;
				// Removing before adding keeps each item subscribed once even for a controller
				// that was already on the stack.
				item.StateChanged -= NavigationItemStateChanged;
				item.StateChanged += NavigationItemStateChanged;
				controller.SetParentController(this);
			}

			var newTop = (XViewController)TopController;
			// Re-pushing the current top, or changing only lower entries, runs no appearance
			// stages.
			var shown = IsAppeared && content != null && newTop != oldTop;
			if (content != null && newTop != oldTop)
			{
				var newView = newTop.View;
				if (shown)
				{
					oldTop?.ViewWillDisappear(animated);
					newTop.ViewWillAppear(animated);
				}
				content.RemoveAllViews();
				content.AddView(newView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			}
			// The bar shows the new top's item before either did-stage runs.
			RefreshBar();
			if (shown)
			{
				oldTop?.ViewDidDisappear(animated);
			}
			// Runs after the old top's did-disappear, so a popped top disappears before it
			// unloads; its item no longer refreshes the bar.
			foreach (var controller in removed)
			{
				((XNavigationItem)controller.NavigationItem).StateChanged -= NavigationItemStateChanged;
				controller.ViewDidUnload();
				controller.SetParentController(null);
			}
			if (shown)
			{
				newTop.ViewDidAppear(animated);
			}
		}

		/// <summary>
		/// Only the top controller gets this controller's appearance stages, and none before the
		/// view loads.
		/// </summary>
		internal override IEnumerable<XViewController> VisibleChildControllers => content != null && TopController != null ? new[] { (XViewController)TopController } : new XViewController[0];

		/// <summary>
		/// Every stacked controller unloads with this one, shown or not.
		/// </summary>
		internal override IEnumerable<XViewController> LoadedChildControllers => controllers.ToArray();

		internal override void ViewDidLoad()
		{
			// Vertical layout: the bar at BarHeight dp, a 1-pixel separator at 20% black, then the
			// content frame, which takes the rest of the height through weight 1.
			var layout = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
			View.AddView(layout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			bar = new FrameLayout(Activity);
			layout.AddView(bar, ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp(BarHeight));
			separator = new View(Activity);
			separator.SetBackgroundColor(Colour.Black.WithAlpha(0.2));
			layout.AddView(separator, ViewGroup.LayoutParams.MatchParent, 1);
			content = new FrameLayout(Activity);
			layout.AddView(content, ViewGroup.LayoutParams.MatchParent, 0, 1);

			var top = (XViewController)TopController;
			content.AddView(top.View, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			RefreshBar();

			// Runs last so the loaded hooks find the bar and the top view in place.
			base.ViewDidLoad();
		}

		private void NavigationItemStateChanged(object sender, XNavigationItem.StateChangedEventArgs e)
		{
			// Items of lower controllers stay subscribed but their changes are ignored.
			if (TopController?.NavigationItem == e.NavigationItem)
			{
				RefreshBar();
			}
		}

		private void BarItemStateChanged(object sender, XBarItem.StateChangedEventArgs e)
		{
			RefreshBar();
		}

		/// <summary>
		/// Rebuilds the bar from the configuration and the top controller's navigation item.
		/// </summary>
		private void RefreshBar()
		{
			// Nothing to rebuild before ViewDidLoad.
			if (bar == null)
			{
				return;
			}
			var configuration = navigationBarConfiguration;
			var item = TopController.NavigationItem;
			bar.RemoveAllViews();
			// No background colour gives a transparent bar.
			bar.Background = (Android.Graphics.Drawables.ColorDrawable)(configuration.BackgroundColour ?? Colour.Transparent);
			separator.Visibility = configuration.ShowsSeparator ? ViewStates.Visible : ViewStates.Gone;

			// The back button appears only with two or more controllers and pops with animation.
			if (controllers.Count > 1)
			{
				var backButton = new XImageButton(Activity)
				{
					Image = Tinted(configuration.BackButtonImage, configuration.ButtonTintColour)
				};
				backButton.Actioned += (sender, e) => PopController(true);
				bar.AddView(backButton, DroidExtensions.dp(BarHeight), ViewGroup.LayoutParams.MatchParent, config =>
				{
					config.Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
				});
			}

			// A title view wins over the title text; a null title shows as empty text.
			var titleView = item.TitleView?.AsNative() ?? new XLabel(Activity)
			{
				Text = item.Title ?? "",
				Font = configuration.TitleFont,
				TextColour = configuration.TitleColour ?? Colour.Black
			};
			bar.AddView(titleView, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config =>
			{
				config.Gravity = GravityFlags.Center;
			});

			if (shownBarItem != null)
			{
				shownBarItem.StateChanged -= BarItemStateChanged;
			}
			// A right item that is not an XBarItem gives no button.
			shownBarItem = item.RightBarButtonItem as XBarItem;
			if (shownBarItem != null)
			{
				shownBarItem.StateChanged += BarItemStateChanged;
				var buttonItem = (XBarButtonItem)shownBarItem;
				View button;
				// An image wins over the title; a text button's colour falls back from the button
				// tint to the title colour to black, with 16 dp padding on each side.
				if (buttonItem.Image != null)
				{
					button = new XImageButton(Activity) { Image = Tinted(buttonItem.Image, configuration.ButtonTintColour) };
				}
				else
				{
					var label = new XLabel(Activity)
					{
						Text = buttonItem.Title ?? "",
						Font = configuration.TitleFont,
						TextColour = configuration.ButtonTintColour ?? configuration.TitleColour ?? Colour.Black,
						VerticalGravity = VerticalGravity.Middle
					};
					label.SetPadding(DroidExtensions.dp(16), 0, DroidExtensions.dp(16), 0);
					button = label;
				}
				button.Click += (sender, e) => buttonItem.OnActioned();
				bar.AddView(button, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent, config =>
				{
					config.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
				});
			}
		}

		private static Image Tinted(Image image, Colour? tint)
		{
			// Tints only when both image and tint are given; otherwise the image comes back
			// unchanged, null included.
			return image != null && tint != null ? image.TintedImage(tint.Value) : image;
		}
	}
}
