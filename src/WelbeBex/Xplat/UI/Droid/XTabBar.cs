namespace WelbeBex.Xplat.UI.Droid {

	using Android.Content;
	using Android.Content.Res;
	using Android.Graphics;
	using Android.Graphics.Drawables;
	using Android.Graphics.Drawables.Shapes;
	using Android.Runtime;
	using Android.Support.Design.Widget;
	using Android.Views;
	using Android.Widget;
	using Java.Lang.Reflect;
	using Serilog;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class XTabBar : FrameLayout, IMenuItemOnMenuItemClickListener {

		private BottomNavigationView nativeBar;
		private TabBarConfiguration configuration;
		private readonly List<XTabBarItem> items = new List<XTabBarItem>();

		internal XTabBar(Context context) : base(context) {
			nativeBar = new BottomNavigationView(context);
			// The BottomNavigationView doesn't use the Click events of its child ImageView/TextViews
			nativeBar.NavigationItemSelected += TabSelected;
			nativeBar.NavigationItemReselected += TabReselected;
			AddView(nativeBar, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
		}

		internal BottomNavigationView NativeBar {
			get { return nativeBar; }
		}

		internal void ConfigureTabBar(TabBarConfiguration configuration) {
			this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
			Background = configuration.BackgroundColour ?? Colour.Transparent;
			if (APILevel.AtLeast(21)) {
				// The native elevation (when enabled) is too heavy (in some lighting conditions),
				// so use a light shadow in most cases.
				Elevation = configuration.ShowsSeparator ? 8.dp() : 0;
			}
			nativeBar.ItemIconTintList = GetTabColorStateList(configuration.SelectedIconColour, configuration.UnselectedIconColour);
			nativeBar.ItemTextColor = GetTabColorStateList(configuration.SelectedLabelColour, configuration.UnselectedLabelColour);
		}

		internal void ClearItems() {
			// The menu's Clear method doesn't remove the badge views, so find them ourselves
			var badges = nativeBar.FindDescendants<Badge>();
			foreach (var badge in badges) {
				((ViewGroup) badge.Parent).RemoveView(badge);
			}
			foreach (var item in items) {
				item.StateChanged -= ItemStateChanged;
			}
			var itemCount = items.Count;
			items.Clear();
			// Explicitly remove click listeners because the menu's Clear method doesn't always do it.
			for (int i = 0; i < itemCount; ++i) {
				nativeBar.Menu.GetItem(i).SetOnMenuItemClickListener(null);
			}
			nativeBar.Menu.Clear();
			DisableShiftMode();
		}

		internal void AddItem(XTabBarItem item) {
			item.StateChanged += ItemStateChanged;
			items.Add(item);
			var index = items.Count - 1;
			// Item id and order are both the list index, which the selection and badge code rely
			// on.
			var menuItem = nativeBar.Menu.Add(0, index, index, "")
				.SetIcon(item.Image);
			menuItem.SetTitle(item.Title ?? "");
			// Explicitly set listener because the menu's Add method doesn't
			// always do it when using XMenu
			menuItem.SetOnMenuItemClickListener(this);
			BindChildViews();
			DisableShiftMode();
		}

		private void BindChildViews() {
			for (int i = 0; i < items.Count; ++i) {
				var item = items[i];
				// Assumes the bar's first child holds one FrameLayout per tab in menu order, so
				// child i matches items[i].
				var menuItemView = (FrameLayout) ((ViewGroup) nativeBar.GetChildAt(0)).GetChildAt(i);
				Badge badge = menuItemView.FindDescendant<Badge>();
				// Badges are created once per tab view and reused on rebinding, so repeated binds
				// do not stack badges.
				if (badge == null) {
					badge = new Badge(Context);
					menuItemView.AddView(badge, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, (config) => {
						config.Gravity = GravityFlags.Top;
						config.TopMargin = 3.dp();
					});
				}
				badge.TabIndex = i;
				badge.Text = item.BadgeValue?.Trim();
				// Null, empty or whitespace-only badge values hide the badge but keep its slot.
				badge.Visibility = string.IsNullOrWhiteSpace(badge.Text) ? ViewStates.Invisible : ViewStates.Visible;
				// Menu item ids equal tab indexes (see AddItem), so comparing with SelectedItemId
				// tells which tab is selected.
				NudgeBadge(badge, selected: (i == nativeBar.SelectedItemId), animated: false);
			}

			if (configuration.LabelFont != null) {
				var textViews = nativeBar.FindDescendants<TextView>().Where(view => !(view is Badge));
				foreach (var textView in textViews) {
					// Note: Sharing a typeface (e.g. configuration.LabelFont.Typeface) is fine since creating
					// a typeface doesn't create a duplicate instance in memory and TextView doesn't modify
					// them, but individually set sizes because they can differ even if the typeface is the same.
					textView.Typeface = configuration.LabelFont.Typeface;
					textView.TextSize = configuration.LabelFont.Size;
				}
			}
		}

		// Note: Chaining View OnLayout overrides doesn't work when custom TabBarItems
		// are added, so FindDescendants is called on every layout for now to find the
		// ones that haven't been bound yet.

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom) {
			base.OnLayout(changed, left, top, right, bottom);

			var badges = nativeBar.FindDescendants<Badge>();
			foreach (var badge in badges) {
				// Note: Anchoring the badge to the right side of the icon view doesn't work with
				// custom tab bar items, e.g. used in nested TabBarController, so align to the top
				// right of the text instead.
				float maxRight = 0;
				int maxRightIconWidth = 0;
				var parent = (ViewGroup) badge.Parent;
				for (int j = 0; j < parent.ChildCount; ++j) {
					var child = parent.GetChildAt(j);
					if (child is ImageView icon) {
						maxRight = Math.Max(maxRight, icon.GetX());
						maxRightIconWidth = Math.Max(maxRightIconWidth, icon.Width);
					}
				}
				// Places the badge at the right edge of the rightmost icon, pulled in by 3dp, then
				// clamps it so it never overflows the tab.
				badge.TranslationX = (maxRight + maxRightIconWidth) - 3.dp();
				if (badge.Width + badge.TranslationX > parent.Width) {
					badge.TranslationX = parent.Width - badge.Width;
				}
			}
		}

		private class Badge : TextView {
			public int TabIndex;

			public Badge(Context context) : base(context) {
				float radius = 10.dp();
				var outerR = new float[] { radius, radius, radius, radius, radius, radius, radius, radius };
				var shape = new ShapeDrawable(new RoundRectShape(outerR, null, null));
				shape.Paint.Color = Color.ParseColor("#F44336");
				SetBackgroundDrawable(shape);
				SetPadding(5.dp(), 0, 5.dp(), 1.dp());
				SetTextColor(Color.White);
				SetMinWidth(20.dp());
				Gravity = GravityFlags.Center;
				Typeface = Typeface.Create("sans-serif", TypefaceStyle.Normal);
				TextSize = 14;
			}
		}

		private void TabSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e) {
			var badges = nativeBar.FindDescendants<Badge>();
			foreach (var badge in badges) {
				var selected = (badge.TabIndex == e.Item.ItemId);
				// Disable faded selected label
				e.Item.SetTitle(e.Item.TitleFormatted);
				NudgeBadge(badge, selected, animated: true);
			}
			DisableShiftMode();
		}

		private void TabReselected(object sender, BottomNavigationView.NavigationItemReselectedEventArgs e) {
			var badges = nativeBar.FindDescendants<Badge>();
			foreach (var badge in badges) {
				var selected = (badge.TabIndex == e.Item.ItemId);
				// Disable faded selected label
				e.Item.SetTitle(e.Item.TitleFormatted);
				NudgeBadge(badge, selected, animated: true);
			}
			DisableShiftMode();
		}

		private void NudgeBadge(Badge badge, bool selected, bool animated) {
			// Unselected tabs sit 2dp lower; selected badges move back to 0 to follow the raised
			// selected label.
			int translationY = selected ? 0 : 2.dp();
			if (animated) {
				badge.Animate().SetDuration(100).TranslationY(translationY);
			}
			else {
				badge.TranslationY = translationY;
			}
		}

		private void ItemStateChanged(object sender, XBarItem.StateChangedEventArgs e) {
			var item = (XTabBarItem) e.BarItem;
			// Returns -1 if the item was removed; FindItem then gives null and only the rebind
			// runs.
			var itemIndex = items.FindIndex(i => i == item);
			var menuItem = nativeBar.Menu.FindItem(itemIndex);
			if (menuItem != null) {
				menuItem.SetIcon(item.Image).SetTitle(item.Title);
			}
			BindChildViews();
			DisableShiftMode();
			nativeBar.RequestLayout();
		}

		private ColorStateList GetTabColorStateList(Colour? selected, Colour? unselected) {
			if (selected == null) {
				selected = Colour.Black;
			}
			if (unselected == null) {
				unselected = Colour.Black.WithAlpha(0.5);
			}
			return new ColorStateList(
				new int[][] {
					new int[] { Android.Resource.Attribute.StateChecked },
					new int[] { -Android.Resource.Attribute.StateChecked }
				},
				new int[] {
					(int) (Color) selected.Value,
					(int) (Color) unselected.Value
				}
			);
		}

		private void DisableShiftMode() {
			var rootView = (ViewGroup) nativeBar.GetChildAt(0);
			try {
				// Set shifting mode on the root view (so that new tab items still get it set)
				var shiftingModeField = rootView.Class.GetDeclaredField("mShiftingMode");
				shiftingModeField.Accessible = true;
				shiftingModeField.SetBoolean(rootView, false);
				shiftingModeField.Accessible = false;
				// Set shifting mode and selection on all loaded items to disable shifting animation
				for (int i = 0; i < rootView.ChildCount; ++i) {
					var view = rootView.GetChildAt(i);
					var shiftingModeMethod = view.Class.GetDeclaredMethod("setShiftingMode", Java.Lang.Boolean.Type);
					shiftingModeMethod.Accessible = true;
					shiftingModeMethod.Invoke(view, false);
					shiftingModeMethod.Accessible = false;
					var selectMethod = view.Class.GetDeclaredMethod("setChecked", Java.Lang.Boolean.Type);
					selectMethod.Accessible = true;
					// Each item is checked again as the selected tab or not (menu item ids equal
					// tab indexes), so the selected tab keeps its selected tint and label colour.
					selectMethod.Invoke(view, i == nativeBar.SelectedItemId);
					selectMethod.Accessible = false;
				}
			}
			catch (System.Exception e) {
				Log.Error(e, "Unable to disable shift mode in ");
			}
		}

		internal event EventHandler<TabBarItemActionedEventArgs> ItemActioned;
		public bool OnMenuItemClick(IMenuItem item) {
			var e = new TabBarItemActionedEventArgs(item.ItemId, false);
			ItemActioned?.Invoke(this, e);
			// Returning true marks the click as handled, which stops the tab from being selected.
			return e.PreventSelection;
		}
	}
}
