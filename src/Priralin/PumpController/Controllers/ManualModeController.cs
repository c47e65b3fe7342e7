/*
 * Android screen where two image buttons move a desired manual pump speed up or down, a donut
 * chart shows it, and the value is applied once tapping pauses. Each tap changes
 * PumpSettings.DesiredManualSpeed and calls Restart on a one-shot 700 ms timer, whose Elapsed
 * handler UpdatePumpSpeed compares the desired speed with CurrentManualSpeed. If they differ, the
 * speed is written over Bluetooth, or, with no Bluetooth pump, stored locally with a notice.
 * OnViewLoadedShared must run before OnViewLoadedNative, since the native layout places the views
 * the shared phase creates.
 */
using System;
using Timer = System.Timers.Timer;

using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using Android.Widget;
using Android.Content;
using Android.Views;
using WelbeBex.Xplat.UI.Droid;
using Whitelabel;
using DroidExtensions = WelbeBex.Xplat.UI.Droid.DroidExtensions;

namespace Priralin.PumpController.Controllers
{
    public class ManualModeController : ViewController
    {
        ILabel titleLabel;

        IImageButton increaseSpeedButton;
        IImageButton decreaseSpeedButton;

        Views.DonutChart donutChart;

        Timer timer;

        public ManualModeController(Android.App.Activity activity) : base(activity)
        {
        }

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            // AutoReset is false, so Elapsed fires once per start rather than every 700 ms, and a
            // burst of taps leads to a single UpdatePumpSpeed call after the last one.
            timer = new Timer(700);
            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
            // UpdatePumpSpeed sends its chart and alert work through Async.DoOnMain.
            timer.Elapsed += UpdatePumpSpeed;
            timer.AutoReset = false;

            titleLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Centre;
                view.Font = BrandFont.Semibold(BrandFontSize.TitleTiny);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Strings.ManualModeTitleLabel;
            });

            increaseSpeedButton = this.CreateView<IImageButton>((view) =>
            {
                view.ScaleMode = ImageScaleMode.AspectFit;
                view.Image = Image.FromBundle("more_button").TintedImage(BrandColour.Primary);
                view.Actioned += IncreaseSpeedButtonTapped;
            });

            decreaseSpeedButton = this.CreateView<IImageButton>((view) =>
            {
                view.ScaleMode = ImageScaleMode.AspectFit;
                view.Image = Image.FromBundle("less_button").TintedImage(BrandColour.Primary);
                view.Actioned += DecreaseSpeedButtonTapped;
            });

            // The chart is created here, not in OnViewLoadedNative, because the native phase adds
            // this existing instance to the horizontal row.
            donutChart = new Views.DonutChart(Activity, 10, PumpSettings.DesiredManualSpeed);
        }

        public override void OnViewUnloadedShared()
        {
            Log.Info("(ManualModeController) OnViewUnloaded -> Unsubscribe Actions");

            // Detaching Elapsed means a countdown still pending when the view unloads no longer
            // reaches UpdatePumpSpeed.
            decreaseSpeedButton.Actioned -= DecreaseSpeedButtonTapped;
            increaseSpeedButton.Actioned -= IncreaseSpeedButtonTapped;

            timer.Elapsed -= UpdatePumpSpeed;

            base.OnViewUnloadedShared();
        }

        public override void OnViewAppearedShared(bool animated)
        {
            base.OnViewAppearedShared(animated);

            // Refreshing on every appearance lets the chart pick up PumpSettings values changed
            // while the screen was hidden.
            donutChart.Update();
        }

        void IncreaseSpeedButtonTapped(object sender, EventArgs e)
        {
            // The timer is restarted even when the tap is rejected below, so UpdatePumpSpeed still
            // runs and simply finds no change.
            timer.Restart();

            // The speed is raised first and stepped back if it passes the limit; e.g. with
            // MaxAndPrimeSpeed 10 and desired 10, a tap gives 11, which is over 10, so it returns
            // to 10 and the alert opens.
            PumpSettings.DesiredManualSpeed++;

            if (PumpSettings.DesiredManualSpeed > Settings.MaxAndPrimeSpeed)
            {
                PumpSettings.DesiredManualSpeed--;

                Async.DoOnMain(() => new Alert()
                {
                    Title = Strings.ModeExceedMaxSpeedTitle,
                    Message = Strings.ModeExceedMaxSpeedMessage,
                    Mode = AlertMode.OKMessage,
                    PrimaryButton = Strings.AlertButtonOK
                }.Open(this));

                // Both branches refresh the chart number, so the display matches the stored value
                // whether or not the tap was accepted.
                Async.DoOnMain(donutChart.UpdateNumber);
            } else
            {
                Async.DoOnMain(donutChart.UpdateNumber);
            }
        }

        /// <summary>
        /// The desired speed stops at 0, so repeated taps never take it below zero.
        /// </summary>
        void DecreaseSpeedButtonTapped(object sender, EventArgs e)
        {
            // Restarting at 0 still resets the countdown even though the speed cannot drop
            // further.
            timer.Restart();

            if (PumpSettings.DesiredManualSpeed > 0)
            {
                PumpSettings.DesiredManualSpeed--;
            }

            Async.DoOnMain(donutChart.UpdateNumber);
        }

        /// <summary>
        /// async void, since it is an event handler; it runs only after 700 ms pass with no further
        /// tap.
        /// </summary>
        async void UpdatePumpSpeed(object sender, EventArgs e)
        {
            // Taps that cancel out within the window, e.g. +1 then -1 from a current speed of 5,
            // leave desired equal to current, so nothing is sent or logged as an update.
            if (PumpSettings.DesiredManualSpeed != PumpSettings.CurrentManualSpeed)
            {
                App.Instance.SendAnalytics("manual_pump_speed", "pump_speed", PumpSettings.DesiredManualSpeed);

                Log.Debug($"(Manual Controller) Updating Pump Speed to {PumpSettings.DesiredManualSpeed}");

                if (Settings.BluetoothPumpAvailable)
                {
                    // The loading alert is not cancellable, so the user cannot act on the screen
                    // while the write is in flight.
                    Async.DoOnMain(() => new Alert()
                    {
                        Title = Strings.ManualModeUpdatingSending,
                        Mode = AlertMode.LoadingMessage,
                        Cancellable = false
                    }.Open(this));

                    try
                    {
                        // The desired value is read again at send time, so taps made after the
                        // timer fired are included only if they arrived before this line.
                        var success = await PumpCharacteristic.WritePumpSpeedAsync(PumpSettings.DesiredManualSpeed, true);

                        if (success)
                        {
                            // On success the alert is closed, CurrentSpeed is set and the chart is
                            // redrawn on the main thread, so the write result and the display
                            // agree.
                            Async.DoOnMain(() => {
                                Alert.Close();

                                // WritePumpSpeedAsync has already stored the new speed as
                                // CurrentManualSpeed, as it was told to update the manual speed.
                                PumpSettings.CurrentSpeed = PumpSettings.DesiredManualSpeed;

                                donutChart.Update();
                            });


                        }
                        else
                        {
                            Alert.Close();
                            Async.DoOnMain(() => {
                                Log.Debug("Manual Speed Update Failed");
                                new Alert()
                                {
                                    Title = Strings.ManualModeUpdateFailed,
                                    Mode = AlertMode.OKButton,
                                    Cancellable = true
                                }.Open(this);
                            });
                        }

                    }
                    catch (TimeoutException ex)
                    {
                        // On timeout only the loading alert is closed; no failure alert is shown,
                        // unlike the false-result branch.
                        Log.Warning($"(Manual Mode Controller) Timeout updating pump speed {ex.Message}");

                        Alert.Close();
                    }

                }
                else if (PumpSettings.CurrentManualSpeed != PumpSettings.DesiredManualSpeed)
                {
                    // Without a Bluetooth pump the value is stored as both CurrentManualSpeed and
                    // CurrentSpeed, so the next timer run finds desired equal to current and sends
                    // nothing.
                    var desiredSpeed = PumpSettings.DesiredManualSpeed;

                    PumpSettings.CurrentManualSpeed = desiredSpeed;
                    PumpSettings.CurrentSpeed = desiredSpeed;

                    Async.DoOnMain(() =>
                    {
                        donutChart.Update();

                        // In fake pump mode a loading alert is shown and closed after 1.5 seconds;
                        // otherwise an OK message marked "(No Pump)" is shown instead.
                        if (Settings.FakePumpModeEnabled)
                        {
                            new Alert()
                            {
                                Title = $"Updating Pump speed to {PumpSettings.DesiredManualSpeed}",
                                Mode = AlertMode.LoadingMessage,
                                Cancellable = false,
                            }.OpenAsync(this);

                            Async.DoAfter(1.5, () => Alert.Close());
                        }
                        else
                        {
                            new Alert()
                            {
                                Title = $"(No Pump) Updating Pump speed to {PumpSettings.DesiredManualSpeed}",
                                Mode = AlertMode.OKMessage,
                                Cancellable = true,
                                PrimaryButton = Strings.AlertButtonOK
                            }.OpenAsync(this);
                        }
                    });
                }
            }
            else
            {
                Log.Debug($"(Manual Controller) Pump Speed - No Change: {PumpSettings.DesiredManualSpeed}");
            }
        }

        /// <summary>
        /// Builds a vertical stack filling the view: the title row first, then a horizontal row
        /// holding the decrease button, the chart and the increase button.
        /// </summary>
        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            LinearLayout verticalLayout = new LinearLayout(Activity)
            {
                Orientation = Orientation.Vertical
            };

            View.AddView(verticalLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            titleLabel.AsNative<XLabel>(view => verticalLayout.AddView(view, ViewGroup.LayoutParams.MatchParent, DroidExtensions.dp(20), config =>
            {
                // Sizes and margins here and below are passed through DroidExtensions.dp rather
                // than given as raw numbers.
                config.SetMargins(0, DroidExtensions.dp(10), 0, DroidExtensions.dp(15));
            }));

            LinearLayout horizontalLayout = new LinearLayout(Activity)            {
                Orientation = Orientation.Horizontal
            };

            verticalLayout.AddView(horizontalLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // Both buttons take layout weight 1 and the chart weight 0, so the chart keeps its
            // fixed 80 by 80 size and the two buttons split the remaining width equally.
            decreaseSpeedButton.AsNative<XImageButton>(view => horizontalLayout.AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1f, config =>
            {
                config.SetMargins(0, 0, DroidExtensions.dp(Constants.SideMargin), 0);
                config.Gravity = GravityFlags.CenterVertical;
                config.Gravity = GravityFlags.Left;
            }));

            horizontalLayout.AddView(donutChart, DroidExtensions.dp(80), DroidExtensions.dp(80), 0f, configuration =>
            {
                configuration.Gravity = GravityFlags.CenterVertical;
            });

            increaseSpeedButton.AsNative<XImageButton>(view => horizontalLayout.AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, 1f, config =>
            {
                // Mirrors the decrease button's margin on the opposite side, so each button keeps
                // Constants.SideMargin of space next to the chart.
                config.SetMargins(DroidExtensions.dp(Constants.SideMargin), 0, 0, 0);
                config.Gravity = GravityFlags.CenterVertical;
                config.Gravity = GravityFlags.Right;
            }));

        }
    }
}
