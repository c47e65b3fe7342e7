/*
 * Shows a pump's schedule screen: a title, the current cycle name, a settings button, a chart
 * preview of hourly speeds, a line marking the current time, and the current speed and flow rate.
 * OnViewLoadedShared builds the platform-neutral views and fills the hourly speed arrays, and
 * OnViewLoadedNative later places those views into Android layouts, so the shared step must run
 * first. The hourly data comes from the pump schedule when a Bluetooth pump is available and from
 * a generated pattern otherwise. Schedule, cycle-mode and heartbeat events all lead to
 * UpdateScheduleDisplay, which refreshes the labels, rebuilds the arrays, reloads the preview and
 * moves the time line. The event subscriptions made on load are removed on unload.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Whitelabel;
using static WelbeBex.Xplat.Async;
using Priralin.PumpController.Views;
using DroidExtensions = WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Controllers
{
	public class ScheduleModeController : ViewController
	{
		private ILabel titleLabel, cycleLabel;
		private IImageButton scheduleSettingsButton;
		private ScheduleMiniView settingsMiniView;
		/// <summary>
		/// One slot per hour of the week, 7 × 24 = 168, indexed by day × 24 + hour.
		/// </summary>
		public int[] weekModeDisplayData = new int[7 * 24];
		/// <summary>
		/// One slot per hour of the day being shown, copied from the matching 24 slots of the week
		/// array.
		/// </summary>
		public int[] dayModeDisplayData = new int[24];

		private ILabel speed, speedLabel, flowRate, flowRateLabel;
		private IContainerView nowIndicator;
		private FrameLayout miniViewFrameLayout;
		
		public ScheduleModeController(Activity activity) : base(activity)
		{
		}

		public override void OnViewLoadedShared()
		{
			Log.Info("(ScheduleModeController) OnViewLoadedShared");
			
			base.OnViewLoadedShared ();

			this.titleLabel = this.CreateView<ILabel> (view => {
				view.HorizontalGravity = HorizontalGravity.Center;
				view.Font = BrandFont.Semibold(BrandFontSize.TitleTiny);
				view.TextColour = BrandColour.TextOnBackground;
				view.Text = Strings.ScheduleModeTitleLabel;
			});


			this.cycleLabel = this.CreateView<ILabel> (view => {
				view.HorizontalGravity = HorizontalGravity.Center;
				view.Font = BrandFont.Semibold(BrandFontSize.TitleTiny);
				view.TextColour = BrandColour.TextMutedOnBackground;
				view.Text =  Models.Schedule.GetNameForScheduleMode(Settings.ScheduleMode).ToUpper();
			});


			this.scheduleSettingsButton = this.CreateView<IImageButton>(view =>
			{
				view.ScaleMode = ImageScaleMode.AspectFit;
				view.Image = Image.FromBundle("icon_schedule").TintedImage(BrandColour.Primary);
				view.Actioned += ScheduleSettingsButtonTapped;
			});



			//Create the miniview used to preview the schedule
			//We use fake data only if no bluetooth pumpis available
			if(Settings.BluetoothPumpAvailable) {
				// PopulateData checks Bluetooth availability again, so this branch ends in
				// PopulatePumpData.
				PopulateData();
			} else {
				PopulateFakeData();
			}

			// The preview gets whichever array matches the current mode, and it must be filled
			// before this call.
			settingsMiniView = new ScheduleMiniView(Activity, Settings.IsWeekMode ? weekModeDisplayData : dayModeDisplayData);

			

			this.speed = this.CreateView<ILabel> (view => {
				view.HorizontalGravity = HorizontalGravity.End;
				view.Font = BrandFont.Light(BrandFontSize.TitleHuge);
				view.TextColour = BrandColour.TextOnBackground;
				// The initial values use the manual speed and manual flow rate, while later
				// refreshes use the scheduled speed and GetFlowRate.
				view.Text = PumpSettings.CurrentManualSpeed.ToString();
			});


			this.speedLabel = this.CreateView<ILabel>(view =>
			{
				view.HorizontalGravity = HorizontalGravity.Start;
				view.Font = BrandFont.Regular(BrandFontSize.CaptionLarge);
				view.TextColour = BrandColour.TextMutedOnBackground;
				view.Text = Strings.ScheduleModeSpeedLabel;
				view.MaximumLines = 2;
			});

		  this.flowRate = this.CreateView<ILabel> (view => {
				view.HorizontalGravity = HorizontalGravity.End;
				view.Font = BrandFont.Light(BrandFontSize.TitleHuge);
				view.TextColour = BrandColour.TextOnBackground;
				view.Text = PumpSettings.GetManualFlowRate().ToString();
			});

			string flowString = null;

			//Make sure flow units aren't empty, set to either default metric or US customary depending on country code
			if (Settings.FlowUnits == null) Settings.FlowUnits = Extensions.CountryCode().ToUpper() == "US" ? PumpSettings.FlowUnits.GallonsPerMin : PumpSettings.FlowUnits.LitresPerMin;

			if (Settings.FlowUnits != null)
			{
				// If the unit matches none of these cases, flowString stays null and the label is
				// left empty.
				switch (Settings.FlowUnits)
				{
					case PumpSettings.FlowUnits.LitresPerMin: flowString = Strings.FlowUnitsLongFormNameMetric;    break;
					case PumpSettings.FlowUnits.GallonsPerMin: flowString = Strings.FlowUnitsLongFormNameUSCustomary;  break;
					case PumpSettings.FlowUnits.CubicMetresPerHour: flowString = Strings.FlowUnitsLongFormNameCubicMetres; break;
	    }
			}

			this.flowRateLabel = this.CreateView<ILabel> (view => {
				view.HorizontalGravity = HorizontalGravity.Start;
				view.Font = BrandFont.Regular(BrandFontSize.CaptionLarge);
				view.TextColour = BrandColour.TextMutedOnBackground;
				view.Text = flowString;
				view.MaximumLines = 2;
			});

			this.nowIndicator = this.CreateView<IContainerView> (view => {
				view.BackgroundColour = BrandColour.ScheduleNowIndicator;
			});

			// These three handlers are removed in OnViewUnloadedShared, and that pairing must be
			// kept.
			Models.Schedule.Instance.ScheduleChanged += OnScheduleChanged;
			Settings.Instance.CycleModeChanged += OnCycleChanged;
			BluetoothManager.Instance.HeartbeatPulse += OnHeartbeatPulse;
			Log.Info("(ScheduleModeController) Instantiated");
		}
	
		public override void OnViewUnloadedShared()
		{
			Log.Info("(ScheduleModeController) On View Unloaded Shared");

			this.scheduleSettingsButton.Actioned -= ScheduleSettingsButtonTapped;

			Models.Schedule.Instance.ScheduleChanged -= OnScheduleChanged;
			Settings.Instance.CycleModeChanged -= OnCycleChanged;
			BluetoothManager.Instance.HeartbeatPulse -= OnHeartbeatPulse;

			base.OnViewUnloadedShared();
		}

		void OnScheduleChanged(object sender, ScheduleChangedEventArgs e)
		{
			// Events that do not carry WrittenToPump are ignored, so the display only changes once
			// a schedule has reached the pump.
			if (e.WrittenToPump)
			{
				Log.Info("(ScheduleModeController) OnScheduleChanged");
				UpdateScheduleDisplay();
			}
		}

		void OnCycleChanged(object sender, CycleModeChangedEventArgs e)
		{
		  if (e.CycleChanged)
			{
				Log.Info("(ScheduleModeController) OnCycleChanged");

				UpdateScheduleDisplay();
			}
		}
		void ScheduleSettingsButtonTapped (object sender, EventArgs e) {
			this.PresentController (new NavigationController(this.Activity, new ScheduleModeSettingsController(Activity), true));
		}

		void OnHeartbeatPulse(object sender, EventArgs e) {
			// The cast assumes that HeartbeatPulse always raises HeartbeatPulseEventArgs.
			var heartbeatArgs = (HeartbeatPulseEventArgs) e;
			Log.Debug($"On HeartbeatPulse Current speed: ${heartbeatArgs.CurrentPumpSpeed}");
			// Comparing against the text already shown limits refreshes to heartbeats whose
			// reported speed differs from the one on screen.
			if (!speed.Text.Equals(heartbeatArgs.CurrentPumpSpeed.ToString()))
			{
				var newSpeed = heartbeatArgs.CurrentPumpSpeed.ToString();
				Log.Debug($"OnHeartbeatPulse, displaying new speed (${newSpeed}");
				// This goes on the main thread; the refresh shows the scheduled speed, then the
				// reported one replaces it.
				DoOnMain(() => { UpdateScheduleDisplay(); this.speed.Text = newSpeed; });
			}
		}

		private void UpdateScheduleDisplay()
		{
			string flowString = null;

			if (Settings.FlowUnits != null)
			{
				switch (Settings.FlowUnits)
				{
					case PumpSettings.FlowUnits.LitresPerMin: flowString = Whitelabel.Strings.FlowUnitsLongFormNameMetric;    break;
					case PumpSettings.FlowUnits.GallonsPerMin: flowString = Whitelabel.Strings.FlowUnitsLongFormNameUSCustomary; break;
					case PumpSettings.FlowUnits.CubicMetresPerHour: flowString = Whitelabel.Strings.FlowUnitsLongFormNameCubicMetres;  break;
	    }
			}
			// This logs the old values, before they are overwritten below.
			Log.Info($"(ScheduleModeController UpdateScheduleDisplay) Speed: {speed.Text}, flowRate: {flowRate.Text}, flowLabel: {flowRateLabel.Text}");
			this.speed.Text = Models.Schedule.Instance.CalculateScheduledSpeedForCurrentTime().ToString();


			this.flowRate.Text = PumpSettings.GetFlowRate().ToString();
			this.flowRateLabel.Text = flowString;

			this.cycleLabel.Text =  Models.Schedule.GetNameForScheduleMode(Settings.ScheduleMode).ToUpper();
			
			// The arrays are rebuilt before Reload so that the preview receives current data for
			// the active mode.
			PopulateData();
			settingsMiniView.Reload(Activity, Settings.IsWeekMode ? weekModeDisplayData : dayModeDisplayData);
			// The time line is rebuilt because its width depends on the mode, which may have just
			// changed.
			ReloadNowIndicator();

		}
		private void PopulateData() {
			if(Settings.BluetoothPumpAvailable) {
				PopulatePumpData();
			} else {
				PopulateFakeData();
			}
		}

		private void PopulatePumpData()
		{
			Log.Info("(ScheduleModeController) Populating view data from schedule");

			//Clear arrays
			for (int i = 0; i < (7 * 24); i++) weekModeDisplayData[i] = -1;

			// The speed of the last entry in the week is carried over from the previous week, so
			// the hours before the first entry inherit it. With no entries, every slot becomes 0.
			int currentSpeed = Models.Schedule.Instance.OriginalSchedule.Any()
												? Models.Schedule.Instance.OriginalSchedule.OrderBy(item => item.MinutesSinceStartOfWeek).Last().Speed
												: 0;

			Log.Info($"pump speed from end of last week {currentSpeed}");

			foreach (var item in Models.Schedule.Instance.OriginalSchedule)
			{
				// An entry's minute is floored to its hour, so when two entries fall in the same
				// hour, the one enumerated later wins. An entry at or after minute 10080 would
				// index past the 168 slots.
				var hour = item.MinutesSinceStartOfWeek / 60;
				weekModeDisplayData[hour] = item.Speed;
			}

			//Fill in any empties
			for (int i = 0; i < (7 * 24); i++)
			{
				// -1 marks an hour with no entry; any hour without an entry repeats the most
				// recent speed. Example: entries at minute 120 (speed 50) and minute 600 (speed
				// 80) give hours 0–1 = 80 (carried over), hour 2 = 50, hours 3–9 = 50, and hours
				// 10–167 = 80.
				if (weekModeDisplayData[i] < 0)		weekModeDisplayData[i] = currentSpeed;
				else														currentSpeed = 			weekModeDisplayData[i];
			}

			//Generate day mode speed list from data from this morning
			for (int j = 0; j < 24; j++) dayModeDisplayData[j] = weekModeDisplayData[((int)Models.Schedule.Instance.PumpDayOfWeek() * 24) + j];

		}

		private void PopulateFakeData()
		{
			//Precompute an ugly pattern based on a triangle wave
			for (int i = 0; i < (7 * 24); i++)
			{
				// C# % keeps the dividend's sign. modIn runs from 10 down to -59 in steps of 3 and
				// repeats every 24 hours. Example for i = 0: modIn = 10, and modOut = 10 + (-69 %
				// 72) = -59.
				var modIn = (10 - ((i * 3) % 72));
				var modOut = (10 + ((-(24 * ((i % 24) + 1)) + i + 1) * 3) % 72);
				// Both values are clamped up to MinSpeed, so no slot falls below it.
				var startSpeed = Math.Max(Settings.MinSpeed, modIn);
				var finishSpeed = Math.Max(Settings.MinSpeed, modOut);
				int pattern;
				// The listed indexes have fixed values; every other index uses the combined value
				// in the default case.
				switch (i)
				{
					case 99:
					case 124:
						pattern = Settings.MinSpeed;
						break;

					case 123:
					case 147:
						pattern = startSpeed;
						break;

					case 148:
					case 149:
						pattern = Settings.MinSpeed;
						break;
					default:
						pattern = startSpeed + finishSpeed - Settings.MinSpeed;
						break;
				}
				// The pattern only applies when either clamped value equals MinSpeed. For i = 0,
				// finishSpeed is MinSpeed (assuming MinSpeed ≥ -59), so the default pattern gives
				// startSpeed + MinSpeed − MinSpeed = startSpeed.
				weekModeDisplayData[i] = Settings.MinSpeed != startSpeed && Settings.MinSpeed != finishSpeed ? startSpeed : pattern;
			}
			// Unlike PopulatePumpData, this replaces dayModeDisplayData with a new array rather
			// than filling the existing one.
			dayModeDisplayData = weekModeDisplayData.SubArray((int)Models.Schedule.Instance.PumpDayOfWeek() * 24, 24);
		}

		public override void OnViewLoadedNative ()
		{
		    
			base.OnViewLoadedNative ();

			var verticalLayout = new LinearLayout (this.Activity) { Orientation = Orientation.Vertical };

			this.View.AddView(verticalLayout,
		    ViewGroup.LayoutParams.MatchParent,
		    ViewGroup.LayoutParams.MatchParent);

			verticalLayout.AddView( this.titleLabel.AsNative(),
				ViewGroup.LayoutParams.MatchParent,
				 DroidExtensions.dp(20));
			
			verticalLayout.AddView( this.cycleLabel.AsNative(),
				ViewGroup.LayoutParams.MatchParent,
				 DroidExtensions.dp(20));
		
			
			// The button is added to the root view, not the vertical stack, so it sits over the
			// title area on the right.
			View.AddView(this.scheduleSettingsButton.AsNative(), DroidExtensions.dp(44), DroidExtensions.dp(44), config => {
				config.Gravity = GravityFlags.Right;
			});

			this.miniViewFrameLayout = new FrameLayout(this.Activity);

			verticalLayout.AddView(this.miniViewFrameLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config =>
			{
				config.TopMargin = Constants.PaddingHalved;
			});

			this.miniViewFrameLayout.AddView(this.settingsMiniView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			// The time line is drawn over the preview inside the same frame and is 25dp shorter
			// than the preview's height.
			this.miniViewFrameLayout.AddView(this.nowIndicator.AsNative(),NowIndicatorWidth(), DroidExtensions.dp(ScheduleMiniView.ViewHeight()) - DroidExtensions.dp(25));
		
			LinearLayout speedAndFlowContainer = new LinearLayout(Activity) { Orientation = Orientation.Horizontal };
			
			verticalLayout.AddView(speedAndFlowContainer,
				ViewGroup.LayoutParams.MatchParent,  ViewGroup.LayoutParams.MatchParent, config => {
				config.TopMargin = DroidExtensions.dp(8);
				config.LeftMargin = DroidExtensions.dp(30);
				config.RightMargin = DroidExtensions.dp(30);
				config.Gravity = GravityFlags.Center;
			});

		speedAndFlowContainer.AddView(this.speed.AsNative(),
				ViewGroup.LayoutParams.WrapContent,  ViewGroup.LayoutParams.MatchParent, config => {
			config.Gravity = GravityFlags.Right;
			config.RightMargin = DroidExtensions.dp(10);
		});

		speedAndFlowContainer.AddView(this.speedLabel.AsNative(),
				ViewGroup.LayoutParams.WrapContent,  ViewGroup.LayoutParams.MatchParent, 1, config => {
			config.Gravity = GravityFlags.Left;
			config.RightMargin = DroidExtensions.dp(20);
		});

			
		speedAndFlowContainer.AddView(this.flowRate.AsNative(),
				ViewGroup.LayoutParams.WrapContent,  ViewGroup.LayoutParams.MatchParent, config => {
			config.Gravity = GravityFlags.Right;
			config.RightMargin = DroidExtensions.dp(10);
		});

		speedAndFlowContainer.AddView(this.flowRateLabel.AsNative(),
				ViewGroup.LayoutParams.WrapContent,  ViewGroup.LayoutParams.MatchParent, 1, config => {
			config.Gravity = GravityFlags.Left;
		});

			//Initialise the now indicator to the correct position
			this.nowIndicator.AsNative().TranslationX = NowIndicatorOffset();
		}

		private int NowIndicatorWidth()
		{
			// Week mode fits seven days into the same width, so the line is drawn thinner.
			if (Settings.IsWeekMode)	return DroidExtensions.dp(0.5f);
			else											return DroidExtensions.dp(2);
		}

		private int NowIndicatorOffset()
		{
			// The phone's clock is shifted by the offset between pump and phone, so the line
			// follows pump time.
			DateTime time = DateTime.Now - Models.Schedule.Instance.TimeDifference_Pump2Phone;

			// Get how far along today is compared to the whole week (The x-axis)
			float today;

			// DayOfWeek counts Sunday as 0, so the week starts on Sunday. Example: Tuesday 06:00
			// gives (2880 + 360) / 10080 ≈ 0.321 in week mode, and 06:00 gives 360 / 1440 = 0.25
			// in day mode.
			if (Settings.IsWeekMode)	today = (((int)time.DayOfWeek * 1440) + (time.Hour * 60) + time.Minute) / 10080f;
			else											today = ((time.Hour * 60) + time.Minute) / 1440f;

			// Using the percentage obtained above, use the width (e.g. 100) to calculate how far along the x-axis current time is.
			int pumpScheduleSideWidth  = DroidExtensions.dp(Constants.ScreenWidth) - (Constants.SideMargin * 4);
			// Casting to int truncates the pixel offset toward zero.
			return (int)(pumpScheduleSideWidth * today);
		} 

		private void ReloadNowIndicator()
		{
			// Removing the line and adding it again is how the new width from NowIndicatorWidth is
			// applied.
			this.miniViewFrameLayout.RemoveView(nowIndicator.AsNative<XContainerView> ());

			nowIndicator.AsNative<XContainerView> (view => {
				this.miniViewFrameLayout.AddView(view, NowIndicatorWidth(), DroidExtensions.dp(ScheduleMiniView.ViewHeight()) - DroidExtensions.dp(25), config => {
					config.SetMargins(0, 0, 0,0);
				});
			});
			this.nowIndicator.AsNative().TranslationX = NowIndicatorOffset();
		}
		
	}
}
