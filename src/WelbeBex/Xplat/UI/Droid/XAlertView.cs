/*
 * Shows one modal alert at a time as a view tree laid over an activity's content frame, reusing a
 * single instance and tree until a different activity is used. Open stores the alert,
 * configuration and a weak activity reference, hooks back presses, builds the tree if needed and
 * calls Update. Update restyles the icon, title, message and buttons for the alert's mode and
 * fades the alert in. Closing runs the chosen button's handler and the alert's Closed and
 * ClosedAsync callbacks with the button index, or -1 when cancelled, then fades out and detaches
 * the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Animation;
using Android.Graphics.Drawables;

namespace WelbeBex.Xplat.UI.Droid
{
	// This is a singleton so that it will disappear if the activity we're attached to is deleted by Android
	// Also, we need the z-ordering to work nicely with subsequent XAlertViews - which won't be possible with
	// a separate ViewGroup for each XAlertView.
	public class XAlertView
	{
		/// <summary>
		/// Scroll view whose measured height never exceeds MaxHeight while MaxHeight is positive; a
		/// zero or negative value measures it as a plain scroll view.
		/// </summary>
		private class MaxHeightScrollView : ScrollView
		{
			public MaxHeightScrollView(Android.Content.Context context) : base(context)
			{
			}

			public int MaxHeight { get; set; }

			protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
			{
				if(MaxHeight > 0)
				{
					var height = MeasureSpec.GetSize(heightMeasureSpec);
					var mode = MeasureSpec.GetMode(heightMeasureSpec);

					// Example with MaxHeight 800: AtMost 1200 becomes AtMost 800, Unspecified
					// becomes AtMost 800 so the content cannot grow past the cap, and Exactly 500
					// stays Exactly 500.
					switch(mode)
					{
						case MeasureSpecMode.Unspecified:
							heightMeasureSpec = MeasureSpec.MakeMeasureSpec(MaxHeight, MeasureSpecMode.AtMost);
							break;

						case MeasureSpecMode.Exactly:
							heightMeasureSpec = MeasureSpec.MakeMeasureSpec(Math.Min(height, MaxHeight), MeasureSpecMode.Exactly);
							break;

						case MeasureSpecMode.AtMost:
							heightMeasureSpec = MeasureSpec.MakeMeasureSpec(Math.Min(height, MaxHeight), MeasureSpecMode.AtMost);
							break;
					}
				}

				base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			}
		}

		/// <summary>
		/// Vertical linear layout that clips all of its drawing, children included, to a rounded
		/// rectangle of its current size.
		/// </summary>
		private class RoundedCornerLayout : LinearLayout
		{
			private float cornerRadius;
			private Path path;
			private readonly Paint paint = new Paint(PaintFlags.AntiAlias);
			
			public RoundedCornerLayout(Android.Content.Context context, float cornerRadius) : base(context)
			{
				Orientation = Orientation.Vertical;
				this.cornerRadius = cornerRadius;
				// ViewGroups skip their own drawing by default; turning that off makes sure the
				// Draw override, and with it the clip, runs.
				SetWillNotDraw(false);
				// Width and Height are still zero here, so this only makes path non-null until
				// OnSizeChanged rebuilds it at the real size.
				ConfigurePath(Width, Height);
			}

			protected override void OnSizeChanged (int w, int h, int oldw, int oldh)
			{
				base.OnSizeChanged (w, h, oldw, oldh);
				ConfigurePath(w, h);
			}

			void ConfigurePath(int width, int height)
			{
				path = new Path();
				path.AddRoundRect(new RectF(0, 0, width, height), cornerRadius, cornerRadius, Path.Direction.Cw);
			}

			public override void Draw(Canvas canvas)
			{
				// Clipping before base.Draw applies the rounded shape to the background and to
				// every child drawn after it.
				canvas.ClipPath(path);
				base.Draw(canvas);
			}
		}

		private const string fragmentName = "XAlertView";
		/// <summary>
		/// Duration in milliseconds of both the open and the close animation.
		/// </summary>
		private const int animationDuration = 200;

		/// <summary>
		/// True from the start of Update until its open animation ends; while set, Close skips its
		/// fade-out, and a fade-out already running leaves the tree attached.
		/// </summary>
		private bool isOpening;
		/// <summary>
		/// Set when the open animation starts and cleared only after a close animation finishes;
		/// back presses are consumed only while it is true.
		/// </summary>
		private bool isVisible;
		/// <summary>
		/// Alert width in pixels, set in CreateView and used to measure the title and buttons and
		/// to decide the two-button layout.
		/// </summary>
		private int alertWidth;
		private Alert alert;
		/// <summary>
		/// Held weakly so the long-lived singleton does not keep a destroyed activity alive.
		/// </summary>
		private WeakReference<Activity> fromActivityRef;
		private Alert.Configuration configuration;
		private DisplayMetrics displayMetrics;

		#region View hierarchy

		private FrameLayout container;
		private FrameLayout alertView;
		private FrameLayout iconBubble;
		private ImageView iconView;
		private LinearLayout alertViewInner;
		private XSpinner progressSpinner;
		private XLabel titleLabel;
		private MaxHeightScrollView messageSection;
		private XLabel messageLabel;
		private LinearLayout buttonSection;
		
		#endregion
		
		#region Singleton
		
		private XAlertView()
		{
		}
		
		internal static XAlertView Instance
		{
			get { return lazy.Value; }
		}
		
		/// <summary>
		/// Lazy creates the single instance on first access, using its default thread-safe
		/// initialisation.
		/// </summary>
		private static readonly Lazy<XAlertView> lazy = new Lazy<XAlertView>(() => new XAlertView());
		
		#endregion

		/// <summary>
		/// Icon bubble diameter in pixels, also used as the icon bitmap size; the spinner is drawn
		/// 8 dp smaller.
		/// </summary>
		private int iconBubbleSize = DroidExtensions.dp(45);

		/// <summary>
		/// Buttons of the current alert in click order, primary first and then secondaries; each
		/// button view's Tag is its index here, which Close uses to find the handler.
		/// </summary>
		private readonly List<Alert.Button> buttons = new List<Alert.Button>();
		
		/// <summary>
		/// Builds the tree for one activity: a full-screen container showing the mask colour, a
		/// centred card holding a rounded column for title, scrolling message and buttons, and an
		/// icon bubble on the card's top edge. It returns the container without attaching it.
		/// </summary>
		private View CreateView(Activity activity)
		{
			displayMetrics = new DisplayMetrics();
			activity.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
			// Screen width in dp. Example: 1080 px at density 3 gives 360 dp, so allowedWidth
			// starts at 296, and a MaximumWidth of 280 narrows it to 280.
			var screenWidthDp = ((float)displayMetrics.WidthPixels / displayMetrics.Density);

			var allowedWidth = screenWidthDp - 64;
			if(configuration.MaximumWidth > 0 && configuration.MaximumWidth < allowedWidth)
			{
				allowedWidth = configuration.MaximumWidth;
			}

			alertWidth = DroidExtensions.dp(allowedWidth);

			container = new XContainerView(activity);
			container.SetClipChildren(false);
			container.SetClipToPadding(false);
			// The leftover width becomes equal side paddings, here (360 - 280) / 2 = 40 dp each,
			// so the card, which matches its parent's width, ends up alertWidth wide.
			var sideMargin = DroidExtensions.dp((screenWidthDp - allowedWidth) / 2.0f);
			container.SetPadding(sideMargin, 0, sideMargin, 0);
			// Taps on the mask outside the card arrive here, and they close the alert only if it
			// is cancellable.
			container.Click += HandleClick;

			alertView = new FrameLayout(activity);

			if(APILevel.AtLeast(21))
			{
				// Elevation with a bounds outline gives the card a shadow on API 21 and later.
				alertView.Elevation = DroidExtensions.dp(8);
				alertView.OutlineProvider = ViewOutlineProvider.Bounds;
			}

			// Consuming every touch on the card keeps taps inside it from reaching the container's
			// click handler.
			alertView.Touch += (sender, e) =>
			{
				e.Handled = true;
			};
			// Not clipping lets the part of the icon bubble that sits above the card stay visible.
			alertView.SetClipChildren(false);
			alertView.SetClipToPadding(false);

			container.AddView(alertView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
				{
					config.Gravity = GravityFlags.CenterVertical;
				});

			alertViewInner = new RoundedCornerLayout(activity, DroidExtensions.dp(configuration.CornerRadius));
			alertViewInner.SetBackgroundColor((Color)configuration.BackgroundColour);
			alertViewInner.ClipToOutline = true; // Prevent children drawing over the rounded corners
			alertView.AddView(alertViewInner, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			iconBubble = new FrameLayout(activity);
			var iconBubbleRadius = iconBubbleSize / 2.0f;
			var outlineDrawable = new GradientDrawable();
			outlineDrawable.SetCornerRadius(iconBubbleRadius);
			iconBubble.Background = outlineDrawable;
			// Moves the bubble up by half its height so that it straddles the card's top edge.
			iconBubble.TranslationY = -iconBubbleRadius;
			alertView.AddView(iconBubble, iconBubbleSize, iconBubbleSize, config =>
				{
					config.Gravity = GravityFlags.CenterHorizontal;
				});

			progressSpinner = new XSpinner(activity);
			iconBubble.AddView(progressSpinner, iconBubbleSize - DroidExtensions.dp(8), iconBubbleSize - DroidExtensions.dp(8), config =>
				{
					config.Gravity = GravityFlags.CenterHorizontal | GravityFlags.CenterVertical;
				});

			iconView = new ImageView(activity);
			iconBubble.AddView(iconView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

			titleLabel = new XLabel(activity);
			titleLabel.SetMaxLines(int.MaxValue);
			alertViewInner.AddView(titleLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			messageSection = new MaxHeightScrollView(activity);

			alertViewInner.AddView(messageSection, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			messageLabel = new XLabel(activity);
			messageLabel.SetMaxLines(int.MaxValue);
			messageSection.AddView(messageLabel, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			buttonSection = new LinearLayout(activity);
			alertViewInner.AddView(buttonSection, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			Update();
			return container;
		}
		
		/// <summary>
		/// Stores the alert state first, because CreateView and Update read configuration, alert
		/// and the activity reference.
		/// </summary>
		private void OpenImpl(Alert alert, Activity fromActivity, Alert.Configuration configuration)
		{
			this.alert = alert;
			this.fromActivityRef = new WeakReference<Activity>(fromActivity);
			this.configuration = configuration;

			// Removed first, so an activity that opens alerts in turn holds the handler once.
			if(fromActivity is XActivity)
			{
				((XActivity)fromActivity).BackPressed -= HandleBackPressed;
				((XActivity)fromActivity).BackPressed += HandleBackPressed;
			}
			else if(fromActivity is XAppCompatActivity)
			{
				((XAppCompatActivity)fromActivity).BackPressed -= HandleBackPressed;
				((XAppCompatActivity)fromActivity).BackPressed += HandleBackPressed;
			}

			// The tree is built once per activity, so that it holds no activity that has gone, and
			// MaximumWidth, CornerRadius and BackgroundColour come from the first configuration
			// shown on that activity. A tree left attached to an earlier activity is detached.
			if(container == null || container.Context != fromActivity)
			{
				(container?.Parent as ViewGroup)?.RemoveView(container);
				CreateView(fromActivity);
			}

			// Each close animation detaches the tree when it ends, so a reopened alert is added
			// back to the activity's content frame here.
			if(container.Parent == null)
			{
				var contentFrame = (ViewGroup)fromActivity.Window.DecorView.FindViewById(Android.Resource.Id.Content);
				contentFrame.AddView(container);
			}

			Update();
		}

		/// <summary>
		/// Restyles the existing tree for the current alert and configuration, then plays the open
		/// animation; the view fields it uses must already have been created by CreateView.
		/// </summary>
		private void Update()
		{
			Activity fromActivity;
			if(!fromActivityRef.TryGetTarget(out fromActivity) && !fromActivityRef.TryGetTarget(out fromActivity))
			{
				Log.Warning("XAlertView: Update() called with null activity.");
				return;
			}

			isOpening = true;
			
			var c = configuration;

			var smallPadding = DroidExtensions.dp(12);
			var mediumPadding = DroidExtensions.dp(16);

			var fillColour = Colour.Transparent;
			var iconColour = Colour.Transparent;

			// A mode not listed leaves both the fill and the icon colour transparent.
			switch(alert.Mode)
			{
				case AlertMode.Info:
					fillColour = c.InfoModeColour;
					iconColour = c.InfoModeIconColour;
					break;

				case AlertMode.Progress:
					fillColour = c.ProgressModeColour;
					iconColour = c.ProgressModeIconColour;
					break;

				case AlertMode.Success:
					fillColour = c.SuccessModeColour;
					iconColour = c.SuccessModeIconColour;
					break;

				case AlertMode.Failure:
					fillColour = c.FailureModeColour;
					iconColour = c.FailureModeIconColour;
					break;
			}

			var hasTitle = !String.IsNullOrWhiteSpace(alert.Title);
			var hasMessage = !String.IsNullOrWhiteSpace(alert.Message);
			// SecondaryButtons is read as an array here, so it must not be null.
			var hasButtons = alert.PrimaryButton != null || alert.SecondaryButtons.Length != 0;
			var hasBody = hasMessage || hasButtons;

			container.Background = (ColorDrawable)c.MaskColour;

			((GradientDrawable)iconBubble.Background).SetColor((Color)fillColour);

			switch(alert.Mode)
			{
				case AlertMode.Progress:
					progressSpinner.Colour = iconColour;
					progressSpinner.Start();
					iconView.SetImageBitmap(null);
					break;

				default:
					progressSpinner.Stop();
					iconView.SetImageBitmap(GetIcon(alert.Mode, new Size(iconBubbleSize, iconBubbleSize), (Color)iconColour));
					break;
			}

			// Both labels are hidden and unpadded first, so nothing from a previous alert carries
			// over when this one lacks a title or a message.
			titleLabel.Visibility = ViewStates.Gone;
			titleLabel.SetPadding(0, 0, 0, 0);

			messageLabel.Visibility = ViewStates.Gone;
			messageLabel.SetPadding(0, 0, 0, 0);

			if(hasTitle)
			{
				titleLabel.Visibility = ViewStates.Visible;
				titleLabel.SetPadding(mediumPadding, DroidExtensions.dp(30), mediumPadding, DroidExtensions.dp(18));
				titleLabel.TextColour = c.TitleTextColour;
				titleLabel.Font = c.TitleFont ?? new Font(Android.Graphics.Typeface.DefaultBold, 18.0f);
				titleLabel.Text = alert.Title;
			}

			// The tree is reused, so the button views and the index list from a previous alert are
			// cleared before they are rebuilt.
			buttons.Clear();
			buttonSection.RemoveAllViews();

			if(hasBody)
			{
				if(hasMessage)
				{
					messageLabel.Visibility = ViewStates.Visible;
					// Without a title, the message takes the 30 dp top padding that the title
					// would have had.
					messageLabel.SetPadding(mediumPadding, (hasTitle ? 0 : DroidExtensions.dp(30)), mediumPadding, DroidExtensions.dp(18));
					messageLabel.TextColour = c.MessageTextColour;
					messageLabel.Font = c.MessageFont ?? new Font(Android.Graphics.Typeface.Default, 16.0f);
					messageLabel.Text = alert.Message;
				}

				if(hasButtons)
				{
					// Add buttons
					if(alert.PrimaryButton != null)
					{
						buttons.Add(alert.PrimaryButton);
					}
					buttons.AddRange(alert.SecondaryButtons);
					for(int i = 0; i < buttons.Count; ++i)
					{
						var btn = buttons[i];
						// Tag holds the index into buttons that ButtonActioned passes to Close.
						var beButton = new XTextButton(fromActivity)
						{
							Tag = i,
							CornerRadius = c.ButtonCornerRadius,
							BorderWidth = 0,
							Font = c.ButtonFont,
							Text = c.UppercaseButtonText ? btn.Label.ToUpper() : btn.Label
						};

						switch(btn.Type)
						{
							case Alert.ButtonType.Neutral:
								beButton.BackgroundColour = c.NeutralButtonBackgroundColour;
								beButton.TextColour = c.NeutralButtonTextColour;
								break;

							case Alert.ButtonType.Positive:
								beButton.BackgroundColour = c.PositiveButtonBackgroundColour;
								beButton.TextColour = c.PositiveButtonTextColour;
								break;

							case Alert.ButtonType.Negative:
								beButton.BackgroundColour = c.NegativeButtonBackgroundColour;
								beButton.TextColour = c.NegativeButtonTextColour;
								break;
						}

						// The pressed colour is derived from whichever background the button type
						// selected above.
						beButton.HighlightedBackgroundColour = beButton.BackgroundColour.DarkerShade(3.0f);

						beButton.SetPadding(DroidExtensions.dp(10), 0, DroidExtensions.dp(10), 0);

						// Measured now, before layout, so MeasuredWidth is ready for the
						// two-button width check below; 40 dp is the fixed button height.
						beButton.Measure(View.MeasureSpec.MakeMeasureSpec(10000, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(DroidExtensions.dp(40), MeasureSpecMode.Exactly));

						buttonSection.AddView(beButton, 0, DroidExtensions.dp(40), 1);

						beButton.Actioned += ButtonActioned;
					}

					// Ensure the primary button is last
					if(buttons[0] == alert.PrimaryButton)
					{
						// The primary button's view is moved to the end, but its Tag is unchanged,
						// so its index still maps to the primary handler.
						var firstBtn = buttonSection.GetChildAt(0);
						buttonSection.RemoveView(firstBtn);
						buttonSection.AddView(firstBtn);
					}

					// Work out fancy button layout
					var horizontalLayout = false;
					// Buttons get a top gap only when no title or message sits above them.
					var buttonTopMargin = (hasTitle || hasMessage) ? 0 : smallPadding;
					if(buttons.Count == 2)
					{
						var child1 = buttonSection.GetChildAt(0);
						var child2 = buttonSection.GetChildAt(buttonSection.ChildCount - 1);

						// Side by side needs room for both buttons plus three gaps. Example:
						// alertWidth 840 px and smallPadding 36 px give (840 - 108) / 2 = 366 px
						// per button; if either measured width is larger, the buttons stack.
						var childWidthLimit = (alertWidth - smallPadding * 3) / 2.0f;

						if(child1.MeasuredWidth <= childWidthLimit && child2.MeasuredWidth <= childWidthLimit)
						{
							horizontalLayout = true;
							buttonSection.Orientation = Orientation.Horizontal;
							var param1 = (LinearLayout.LayoutParams)child1.LayoutParameters;
							var param2 = (LinearLayout.LayoutParams)child2.LayoutParameters;
							// The left button has margins on both sides and the right one only on
							// its right, so the three gaps around and between them are equal.
							param1.SetMargins(smallPadding, buttonTopMargin, smallPadding, smallPadding);
							param2.SetMargins(0, buttonTopMargin, smallPadding, smallPadding);
						}
					}

					if(!horizontalLayout)
					{
						buttonSection.Orientation = Orientation.Vertical;
						for(int i = 0; i < buttonSection.ChildCount; ++i)
						{
							var child = (XTextButton)buttonSection.GetChildAt(i);
							var param = (LinearLayout.LayoutParams)child.LayoutParameters;
							// When stacked, each button fills the row instead of sharing the width
							// by weight.
							param.Width = ViewGroup.LayoutParams.MatchParent;
							param.Weight = 0;
							// Only the first stacked button takes the top margin, and each bottom
							// margin spaces a button from the next one.
							param.SetMargins(smallPadding, (i == 0 ? buttonTopMargin : 0), smallPadding, smallPadding);
						}
					}
				}
			}

			// Title and buttons are measured at the card width so their heights are known before
			// the message height is capped.
			titleLabel.Measure(
				View.MeasureSpec.MakeMeasureSpec(alertWidth, MeasureSpecMode.Exactly),
				View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified)
			);

			buttonSection.Measure(
				View.MeasureSpec.MakeMeasureSpec(alertWidth, MeasureSpecMode.Exactly),
				View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified)
			);

			// The message scrolls within the screen height left after the title, the buttons and
			// 80 dp of margin. Example: a 1920 px screen, a 150 px title, 180 px of buttons and a
			// 240 px margin leave 1350 px.
			messageSection.MaxHeight = displayMetrics.HeightPixels - (titleLabel.MeasuredHeight + buttonSection.MeasuredHeight + DroidExtensions.dp(80));

			// A first showing starts transparent and at 90% scale; when the alert is already
			// visible, the animation runs toward values it already has.
			if(!isVisible)
			{
				container.Alpha = 0;
				alertView.ScaleX = 0.9f;
				alertView.ScaleY = 0.9f;
			}

			var animations = new AnimatorSet();

			animations.SetDuration(animationDuration);
			animations.Play(ObjectAnimator.OfFloat(container, "alpha", 1))
				.With(ObjectAnimator.OfFloat(alertView, "scaleX", 1))
				.With(ObjectAnimator.OfFloat(alertView, "scaleY", 1));

			animations.AnimationStart += (a, b) =>
			{
				isVisible = true;
			};

			animations.AnimationEnd += (a, b) =>
			{
				isOpening = false;
			};

			animations.Start();
		}

		private void HandleClick(object sender, EventArgs e)
		{
			if(alert.Cancellable)
			{
				Close(-1);
			}
		}

		/// <summary>
		/// Acts only while an alert is visible, and then always marks the press handled, so back
		/// does not reach the activity beneath even when the alert cannot be cancelled.
		/// </summary>
		private void HandleBackPressed(object sender, BackPressedEventArgs e)
		{
			if(isVisible)
			{
				if(alert.Cancellable)
				{
					Close(TimeSpan.Zero);
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Index -1 means no button, so no handler runs and the callbacks receive -1. Otherwise the
		/// button's handler runs first, then Closed and ClosedAsync, all before the fade-out
		/// starts.
		/// </summary>
		internal void Close(int button)
		{
			var handler = (button >= 0 ? buttons[button].Handler : null);
			var closed = alert.Closed;
			var closedAsync = alert.ClosedAsync;

			if(handler != null)
			{
				handler();
			}
			if(closed != null)
			{
				closed(button);
			}
			if(closedAsync != null)
			{
				closedAsync(button);
			}
			
			// While an open animation is running, the fade-out is skipped and the alert stays on
			// screen.
			if(!isOpening)
			{
				var animations = new AnimatorSet();
				animations.SetDuration(animationDuration);
				animations.Play(ObjectAnimator.OfFloat(container, "alpha", 0))
					.With(ObjectAnimator.OfFloat(alertView, "scaleX", 0.9f))
					.With(ObjectAnimator.OfFloat(alertView, "scaleY", 0.9f));
				animations.AnimationEnd += (a, b) =>
				{
					// If another alert began opening during the fade-out, the tree stays attached
					// for it.
					if(!isOpening)
					{
						isVisible = false;
						if(container.Parent != null)
						{
							((ViewGroup)container.Parent).RemoveView(container);
						}
					}
				};
				animations.Start();
			}
		}
		
		private void ButtonActioned(object sender, EventArgs e)
		{
			var btn = (XTextButton)sender;
			var index = (int)btn.Tag;
			Close(index);
		}
		
		public void Open(Alert alert, Activity fromActivity, Alert.Configuration configuration)
		{
			OpenImpl(alert, fromActivity, configuration);
		}
		
		/// <summary>
		/// Schedules a close with index -1, handled like a cancel, after the delay.
		/// </summary>
		public void Close(TimeSpan afterDelay)
		{
			Async.DoAfter(afterDelay, () => Close(-1));
		}

		/// <summary>
		/// Fills the mode's path onto a new bitmap of the given size, with path coordinates on a
		/// 32-unit grid scaled to the bitmap; a 135 px bubble gives a scale of 135 / 32, about
		/// 4.22. A mode with no case leaves the bitmap transparent.
		/// </summary>
		private Bitmap GetIcon(AlertMode mode, Size size, Android.Graphics.Color fillColor)
		{
			var bitmap = Bitmap.CreateBitmap(size.Width, size.Height, Bitmap.Config.Argb8888);
			var canvas = new Canvas(bitmap);
			canvas.Save();
			canvas.Scale(size.Width / 32.0f, size.Height / 32.0f);

			var path = new Path();

			Action config = () =>
			{
			};

			switch(mode)
			{
				case AlertMode.Info:
				{
					config();
					path.MoveTo(15, 10);
					path.LineTo(15, 12);
					path.LineTo(17, 12);
					path.LineTo(17, 10);
					path.LineTo(15, 10);
					path.Close();
					path.MoveTo(15, 14);
					path.LineTo(15, 22);
					path.LineTo(17, 22);
					path.LineTo(17, 14);
					path.LineTo(15, 14);
					path.Close();
					break;
				}

				case AlertMode.Success:
				{
					config();
					path.MoveTo(22.28f, 11.28f);
					path.LineTo(15, 18.56f);
					path.LineTo(10.72f, 14.28f);
					path.LineTo(9.28f, 15.72f);
					path.LineTo(14.28f, 20.72f);
					path.LineTo(15, 21.41f);
					path.LineTo(15.72f, 20.72f);
					path.LineTo(23.72f, 12.72f);
					path.LineTo(22.28f, 11.28f);
					path.Close();
					break;
				}

				case AlertMode.Failure:
				{
					config();
					path.MoveTo(12.22f, 10.78f);
					path.LineTo(10.78f, 12.22f);
					path.LineTo(14.56f, 16);
					path.LineTo(10.78f, 19.78f);
					path.LineTo(12.22f, 21.22f);
					path.LineTo(16, 17.44f);
					path.LineTo(19.78f, 21.22f);
					path.LineTo(21.22f, 19.78f);
					path.LineTo(17.44f, 16);
					path.LineTo(21.22f, 12.22f);
					path.LineTo(19.78f, 10.78f);
					path.LineTo(16, 14.56f);
					path.LineTo(12.22f, 10.78f);
					break;
				}
			}

			var paint = new Paint(PaintFlags.AntiAlias);
			paint.SetStyle(Paint.Style.Fill);
			paint.Color = fillColor;
			canvas.DrawPath(path, paint);
			canvas.Restore();
			return bitmap;
		}
	}
}
