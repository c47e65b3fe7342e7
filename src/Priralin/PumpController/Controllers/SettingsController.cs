/*
 * Runs the Android settings screen for a Bluetooth pump, covering flow units, the external timer,
 * backwash and prime speed sliders, disconnect, factory reset and version details.
 * OnViewLoadedShared builds the labels, buttons and two one-shot send timers, and
 * OnViewLoadedNative builds the two range sliders and stacks every view in a scrolling vertical
 * layout. Slider drags call Restart on a timer, and when it fires UpdateBackwashSpeed or
 * UpdatePrimeSpeed writes the rounded values to the pump and stores them in Settings. The two
 * update methods share the updatingPump flag and start each other's timers so that prime and
 * backwash changes reach the pump in a set order. Bluetooth state, disconnect and fault events are
 * subscribed while the screen is showing; any of them disconnects the pump and pops this
 * controller.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Priralin.PumpController.Models;
using Priralin.PumpController.Views;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Serilog;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Xamarin.RangeSlider;

namespace Priralin.PumpController.Controllers
{
    public partial class SettingsController : ViewController
    {
        #region UI

        // Units
        private ILabel flowRateUnitsLabel;
        /// <summary>
        /// Segment indexes map straight onto the PumpSettings.FlowUnits enum, so the order of the
        /// items set on this control must match that enum's order.
        /// </summary>
        private Views.XSegmentedControl flowRateUnitsControl;

        // External Timer
        private ILabel externalTimerLabel;
        /// <summary>
        /// Shows whether Settings.MinSpeed is above zero; user changes write MinSpeed back through
        /// ExternalTimerToggled.
        /// </summary>
        private IToggleSwitch externalTimerToggle;
        private ILabel externalTimerHelp;

        // Backwash
        private ILabel backwashLabel;
        /// <summary>
        /// Two-thumb slider whose lower and upper thumbs hold the min and max backwash speeds; it
        /// is created in InitialiseSlidersNative rather than with the shared views.
        /// </summary>
        private RangeSliderControl backwashSlider;
        /// <summary>
        /// Row of scale numbers drawn under the backwash slider, built from the same 1 to 10 range
        /// as the slider.
        /// </summary>
        private SliderNumbers backwashNumbers;
        private ILabel backwashHelp;
        /// <summary>
        /// Backwash slider range ends, 1 to 10; they are also passed to SliderNumbers so the
        /// printed scale and the slider agree.
        /// </summary>
        private readonly int backwashScaleMin = 1;
        private readonly int backwashScaleMax = 10;
        /// <summary>
        /// Guards OnViewAppearingShared against adding the Bluetooth handlers twice; every path
        /// that removes them sets it back to false.
        /// </summary>
        private bool _subscribedToBluetoothEvents;
        /// <summary>
        /// Once set by UpdateBackwashFromPrime, the backwash upper thumb follows the prime thumb
        /// upward as well as downward; only UpdatePrimeSpeed clears it.
        /// </summary>
        private bool drivingBackwashSliderFromPrimeSlider;
        /// <summary>
        /// Set while a backwash or prime write is in progress so the other timer handler calls
        /// Restart and retries rather than writing to the pump at the same time.
        /// </summary>
        private bool updatingPump;
        /// <summary>
        /// One-shot 1.4 second timer (AutoReset false) whose Elapsed handler writes the backwash
        /// range; slider drags and UpdatePrimeSpeed start it.
        /// </summary>
        private Timer _backwashSendTimer;

        //Prime
        private ILabel primeSliderLabel;
        /// <summary>
        /// Single-value prime speed slider built from a range control: the lower thumb is pinned at
        /// 1 and hidden, and only the upper thumb is read.
        /// </summary>
        private RangeSliderControl primeSlider;
        private SliderNumbers primeSliderNumbers;
        private ILabel primeSliderHelp;
        /// <summary>
        /// Prime slider range ends, 1 to 10, shared with its SliderNumbers row.
        /// </summary>
        private readonly int primeScaleMin = 1;
        private readonly int primeScaleMax = 10;
        /// <summary>
        /// One-shot 1.4 second timer whose Elapsed handler asks for confirmation and writes the
        /// prime speed; slider drags and UpdateBackwashSpeed start it.
        /// </summary>
        private Timer _primeSendTimer;

        // Saftey
        private ILabel disconnectLabel;
        /// <summary>
        /// Disconnect and factory reset buttons both start a spinner and unsubscribe the Bluetooth
        /// handlers before talking to the pump.
        /// </summary>
        private BigButton disconnectButton;
        private ILabel disconnectHelp;
        private ILabel factoryResetLabel;
        private BigButton factoryResetButton;
        private ILabel factoryResetHelp;
        private ILabel moreInfoLabel;
        private ILabel moreInfoHelp;
        private BigButton priralinWebLinkButton;

        /// <summary>
        /// Four-line text block with app version and build, pump firmware, PCB version and pump
        /// serial; it is rebuilt in ReloadData after pump settings arrive.
        /// </summary>
        private ILabel versionLabel;

        #endregion UI

        /// <summary>
        /// Only the title is set here; views and timers are made in the view-load callbacks.
        /// </summary>
        public SettingsController(Activity activity) : base(activity)
        {
            Title = Whitelabel.Strings.SettingsControllerTitle;
        }

        /// <summary>
        /// Builds the timers and every shared view, wiring their event handlers, then starts a pump
        /// settings read if none has been recorded yet.
        /// </summary>
        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            Log.Debug("(SettingsController) OnViewLoadedShared");

            // Make and configure the timers
            _backwashSendTimer = new Timer(1400);  // 1.4 seconds
            // AutoReset false makes each timer fire once per start, so one drag gives one write,
            // not a repeating send every 1.4 seconds.
            _backwashSendTimer.Elapsed += UpdateBackwashSpeed;
            _backwashSendTimer.AutoReset = false;
            _primeSendTimer = new Timer(1400);  // 1.4 seconds
            _primeSendTimer.Elapsed += UpdatePrimeSpeed;
            _primeSendTimer.AutoReset = false;

            // Units
            flowRateUnitsLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.FlowRateUnitsLabel.ToUpper();
            });
            flowRateUnitsControl = this.CreateView<Views.XSegmentedControl>(view =>
            {
                var units = new[] { Whitelabel.Strings.FlowUnitsLongNameMetric.ToUpper(), Whitelabel.Strings.FlowUnitsLongNameUSCustomary.ToUpper(), Whitelabel.Strings.FlowUnitsLongNameCubicMetresCaps };
                view.SetItems(units);
                view.TintColor = BrandColour.Primary;
                view.SetTextColor(BrandColour.TextOnBackground);
                view.SetSelectedTextColor(BrandColour.Primary);
                view.SetFont(BrandFont.Regular(BrandFontSize.CaptionMedium));
                view.ValueChanged += UnitsChangedHandler;
                // A null FlowUnits selects segment 0; the cast relies on the enum order matching
                // the items array above.
                view.SelectedSegment = (int?)Settings.FlowUnits ?? 0;
            });

            // External Timer
            externalTimerLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Left;
                view.Font = BrandFont.Regular(BrandFontSize.AltCaptionMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingControllerExternalTimerLabel.ToUpper();
                view.MaximumLines = 0;
            });
            externalTimerToggle = this.CreateView<IToggleSwitch>(view =>
            {
                // The switch state is derived from the speed value, so there is no separate stored
                // flag for the external timer.
                view.On = Settings.MinSpeed > 0;
                view.ValueChanged += ExternalTimerToggled;
            });
            externalTimerHelp = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextMutedOnBackground;
                view.Text = Whitelabel.Strings.SettingControllerExternalTimerHelp;
                view.MaximumLines = 0;
            });

            // Backwash
            backwashLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingsBackWashSpeedLabel;
            });
            // Backwash slider config done in View did load native
            backwashHelp = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextMutedOnBackground;
                view.Text = Whitelabel.Strings.SettingsBackWashHelp;
                view.MaximumLines = 0;
            });

            // Prime slider
            primeSliderLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingsPrimeSpeedLabel;
            });
            // Prime slider config done in View did load native
            primeSliderHelp = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextMutedOnBackground;
                view.Text = Whitelabel.Strings.SettingsPrimeSpeedHelp;
                view.MaximumLines = 0;
            });

            // Disconnect
            disconnectLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingsDisconnectLabel.ToUpper();
            });
            disconnectButton = this.CreateView<BigButton>(view =>
            {
                view.Text = Whitelabel.Strings.SettingsDisconnectButton;
                view.Actioned += DisconnectButtonTapped;
                view.Filled = false;
            });
            disconnectHelp = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextMutedOnBackground;
                view.Text = Whitelabel.Strings.SettingsDisconnectHelp;
                view.MaximumLines = 0;
            });

            // Factory reset
            factoryResetLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionLarge);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingsFactoryResetLabel.ToUpper();
            });
            factoryResetButton = this.CreateView<BigButton>(view =>
            {
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingsFactoryResetButton;
                view.Actioned += ResetButtonTapped;
                view.Filled = false;
            });
            factoryResetHelp = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextMutedOnBackground;
                view.Text = Whitelabel.Strings.SettingsFactoryResetHelp;
                view.MaximumLines = 0;
            });

            // More Info
            moreInfoLabel = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingsMoreInformationLabel.ToUpper();
            });
            moreInfoHelp = this.CreateView<ILabel>(view =>
            {
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextMutedOnBackground;
                view.Text = Whitelabel.Strings.SettingsMoreInformationHelp;
                view.MaximumLines = 0;
            });
            priralinWebLinkButton = this.CreateView<BigButton>(view =>
            {
                view.TextColour = BrandColour.TextOnBackground;
                view.Text = Whitelabel.Strings.SettingsMoreInformationButton;
                view.Actioned += PriralinButtonTapped;
                view.Filled = false;
            });

            // Version
            if (Settings.PCBVersion == null)
            {
                // Null version strings are stored back into Settings here so later reads see a
                // non-null string.
                Settings.PCBVersion = "";
            }
            if (Settings.FirmwareVersion == null)
            {
                Settings.FirmwareVersion = "";
            }
            // Math.Max below clamps negative version parts to 0; for example, a build component of
            // -1 is shown as 0.
            var appInfo = WelbeBex.Xplat.Bootstrapper.AppInfo.Version;
            var versionText = new StringBuilder();
            // This text layout is built again in ReloadData; both copies must be changed together
            // to keep the label the same before and after a settings read.
            versionText.Append(Whitelabel.Strings.AppVersion).Append($": {Math.Max(appInfo.Major, 0)}.{Math.Max(appInfo.Minor, 0)}, ")
                .Append($"{Whitelabel.Strings.BuildVersion}: {Math.Max(appInfo.Build, 0)}").AppendLine()
                .Append($"{Whitelabel.Strings.PumpFirmwareVersion}: {Settings.FirmwareVersion}").AppendLine()
                .Append($"{Whitelabel.Strings.PumpPCBVersion}: {Settings.PCBVersion}").AppendLine()
                .Append($"{Whitelabel.Strings.SettingsPumpID}: {Settings.PumpSerial}");
            versionLabel = this.CreateView<ILabel>(view =>
            {
                view.Text = versionText.ToString();
                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionMedium);
                view.TextColour = BrandColour.TextOnBackground;
                view.MaximumLines = 4;
            });

            // Reads settings from the pump only when none have been recorded and a Bluetooth pump
            // is available; GetPumpSettingsAsync then refreshes the views through ReloadData.
            if (!PumpSettings.SettingsRecorded && Settings.BluetoothPumpAvailable)
            {
                GetPumpSettingsAsync();
            }
        }

        /// <summary>
        /// Subscribes to adapter state, connection-lost and disconnect events, and to exactly one
        /// fault source: polled MotorFault events when the fault characteristic subscription
        /// failed, otherwise push updates from the fault characteristic if it can update.
        /// </summary>
        public override void OnViewAppearingShared(bool animated)
        {
            Log.Debug("(SettingsController) OnViewAppearingShared");
            if (!_subscribedToBluetoothEvents)
            {
                // Register for important Pump events
                BluetoothManager.Instance.Current.StateChanged += BLEStateChangeHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost += BLEConnectionLostHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceDisconnected += BLEDeviceDisconnectedHandler;
                // The same branch is checked again in OnViewDisappearingShared and
                // UnsubscribeBluetoothEvents, so the handler removed there is the one added here
                // as long as FaultCharacteristic_SubscribeError has not changed in between.
                if (BluetoothManager.Instance.FaultCharacteristic_SubscribeError)
                {
                    BluetoothManager.Instance.MotorFault += PumpPolledFaultEventHandler;
                }
                else if (BluetoothManager.Instance.PumpFaultCharacteristic != null && BluetoothManager.Instance.PumpFaultCharacteristic.CanUpdate)
                {
                    BluetoothManager.Instance.PumpFaultCharacteristic.ValueUpdated += PumpFaultEventHandler;
                }

                _subscribedToBluetoothEvents = true;
            }
            base.OnViewAppearingShared(animated);
        }

        /// <summary>
        /// Removes the handlers without checking the subscribed flag; removing a C# event handler
        /// that is not attached does nothing, so calling this after UnsubscribeBluetoothEvents is
        /// harmless.
        /// </summary>
        public override void OnViewDisappearingShared(bool animated)
        {
            Log.Debug("(SettingsController) OnViewDisappearingShared");
            base.OnViewDisappearingShared(animated);

            //Dispose of all bluetooth events that this controller uses
            BluetoothManager.Instance.Current.StateChanged -= BLEStateChangeHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost -= BLEConnectionLostHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceDisconnected -= BLEDeviceDisconnectedHandler;
            if (BluetoothManager.Instance.FaultCharacteristic_SubscribeError)
            {
                BluetoothManager.Instance.MotorFault -= PumpPolledFaultEventHandler;
            }
            else if (BluetoothManager.Instance.PumpFaultCharacteristic != null && BluetoothManager.Instance.PumpFaultCharacteristic.CanUpdate)
            {
                BluetoothManager.Instance.PumpFaultCharacteristic.ValueUpdated -= PumpFaultEventHandler;
            }
            _subscribedToBluetoothEvents = false;
        }

        /// <summary>
        /// Detaches the UI and timer handlers added in OnViewLoadedShared; the slider handlers are
        /// detached separately in OnViewUnloadedNative.
        /// </summary>
        public override void OnViewUnloadedShared()
        {
            Log.Info("(SettingsController) OnViewUnloadedShared");
            base.OnViewUnloadedShared();

            flowRateUnitsControl.ValueChanged -= UnitsChangedHandler;
            externalTimerToggle.ValueChanged -= ExternalTimerToggled;
            disconnectButton.Actioned -= DisconnectButtonTapped;
            factoryResetButton.Actioned -= ResetButtonTapped;
            priralinWebLinkButton.Actioned -= PriralinButtonTapped;
            _backwashSendTimer.Elapsed -= UpdateBackwashSpeed;
            _primeSendTimer.Elapsed -= UpdatePrimeSpeed;
        }

        /// <summary>
        /// Replaces the root controller with a new ScanController on the main thread, which is how
        /// both disconnect and a successful factory reset leave this screen.
        /// </summary>
        private void PresentScanController()
        {
            Log.Debug("(SettingsController) Present Scan Controller");
            Async.DoOnMain(() =>
            {
                App.Instance.SwitchToRootController(new ScanController(Activity));
            });
        }

        /// <summary>
        /// Runs fire-and-forget as async void: an activity-indicator alert is shown, then
        /// Settings.ReadPumpSettingsAsync reports success with a bool or fails by throwing.
        /// </summary>
        private async void GetPumpSettingsAsync()
        {
            new Alert
            {
                Title = Whitelabel.Strings.SettingsControllerGettingPumpSettings,
                Mode = AlertMode.ActivityIndicator
            }.Open(this);

            try
            {
                // On true the spinner closes and ReloadData copies the freshly read values into
                // the views; on false an error alert is awaited instead.
                if (await Settings.ReadPumpSettingsAsync())
                {
                    Alert.Close();
                    ReloadData();
                }
                else
                {
                    Alert.Close();
                    await new Alert
                    {
                        Title = Whitelabel.Strings.AlertErrorInitialisingPump
                    }.OpenAsync(this);
                }
            }
            catch (Exception)
            {
                // Any exception from the read lands here and is logged, and the same error alert
                // as the false result is shown.
                Log.Warning("(Settings Controller) Error getting settings from pump");
                await new Alert
                {
                    Title = Whitelabel.Strings.AlertErrorInitialisingPump
                }.OpenAsync(this);
            }
        }

        /// <summary>
        /// Pushes Settings back into the units control, the external timer switch and the version
        /// label after a pump read; the sliders are not updated here.
        /// </summary>
        private void ReloadData()
        {
            flowRateUnitsControl.SelectedSegment = (int?)Settings.FlowUnits ?? 0;
            // Setting On through the native switch is a programmatic change, so
            // ExternalTimerToggled skips it through its IsFromUserInteraction check.
            externalTimerToggle.AsNative<XToggleSwitch>().On = Settings.MinSpeed > 0;
            if (Settings.PCBVersion == null)
            {
                Settings.PCBVersion = "";
            }
            if (Settings.FirmwareVersion == null)
            {
                Settings.FirmwareVersion = "";
            }
            var appInfo = WelbeBex.Xplat.Bootstrapper.AppInfo.Version;
            var versionText = new StringBuilder();
            versionText.Append(Whitelabel.Strings.AppVersion).Append($": {Math.Max(appInfo.Major, 0)}.{Math.Max(appInfo.Minor, 0)}, ")
                .Append($"{Whitelabel.Strings.BuildVersion}: {Math.Max(appInfo.Build, 0)}").AppendLine()
                .Append($"{Whitelabel.Strings.PumpFirmwareVersion}: {Settings.FirmwareVersion}").AppendLine()
                .Append($"{Whitelabel.Strings.PumpPCBVersion}: {Settings.PCBVersion}").AppendLine()
                .Append($"{Whitelabel.Strings.SettingsPumpID}: {Settings.PumpSerial}");
            versionLabel.Text = versionText.ToString();
        }

        /// <summary>
        /// Clamps a proposed backwash maximum, checking in this order: at least 5, not below the
        /// min thumb, not above the prime slider, else rounded to the nearest whole step. Examples:
        /// 3.2 gives 5; 6.4 with min 7 gives 7; 8.6 with prime 8 gives 8; 6.6 with min 2 and prime
        /// 9 gives 7. The floor of 5 is checked first, so it wins even over the prime limit.
        /// </summary>
        private float LimitBackwashSliderMax(float sliderMaxValue, float sliderMinValue, float primeSliderValue)
        {
            // Max backwash is limited to a minimum of 5
            if (sliderMaxValue < 5)
            {
                return 5;
            }
            // Check if max backwash is below the min backwash
            if (sliderMaxValue < sliderMinValue)
            {
                return sliderMinValue;
            }
            // Check if max backwash is above the prime
            if (sliderMaxValue > primeSliderValue)
            {
                return primeSliderValue;
            }
            // Adding 0.5 before the int cast rounds to the nearest step for positive values, e.g.
            // 6.5 becomes 7 and 6.4 becomes 6; the clamped returns above are passed through
            // unrounded.
            return (int)(sliderMaxValue + 0.5);
        }

        /// <summary>
        /// Keeps the min thumb from passing the max thumb, e.g. min 6.3 with max 5 gives 5, and
        /// otherwise rounds, e.g. 2.6 gives 3.
        /// </summary>
        private float LimitBackwashSliderMin(float sliderMaxValue, float sliderMinValue)
        {
            // Check if min backwash is above the max backwash
            if (sliderMinValue > sliderMaxValue)
            {
                return sliderMaxValue;
            }
            return (int)(sliderMinValue + 0.5);
        }

        /// <summary>
        /// Works out where the backwash max thumb should sit after the prime thumb moves;
        /// PrimeSpeedChangedHandler applies the result to the backwash slider.
        /// </summary>
        private async Task<float> UpdateBackwashFromPrime(float primeUpper, float backwashUpper)
        {
            // The 40 ms await lets the prime slider's own value settle before it is read back in
            // the comparison below.
            await Task.Delay(40);
            // Example: stored max backwash 7 and backwash thumb at 7; dragging prime to 6 passes
            // the first test (6 <= 7 and 6 < 7) and returns 6, so backwash is pulled down with
            // prime.
            var backwashSliderMax = (int)(backwashUpper + 0.5);
            // Raising prime fails the first test; for prime 8 against stored backwash 7 neither
            // check below sets the flag, so 7 is returned and the backwash thumb stays put.
            if (primeUpper <= backwashSliderMax && primeUpper < Settings.MaxBackwashSpeed) { return primeUpper; }
            // A workaround to keep backwash slider in sync with prime (Android only)
            if (Math.Abs(primeUpper - Settings.MaxBackwashSpeed) < 0.01 && Settings.MaxBackwashSpeed != Settings.MaxAndPrimeSpeed)
            {
                // The flag is set when prime lands on the stored max backwash while prime and
                // backwash differ, or whenever prime is no more than 0.02 above it; it stays set
                // until UpdatePrimeSpeed runs, so later upward moves of prime return prime and
                // carry backwash with it.
                drivingBackwashSliderFromPrimeSlider = true;
            }
            else if (primeUpper - Settings.MaxBackwashSpeed < 0.02)
            {
                drivingBackwashSliderFromPrimeSlider = true;
            }
            return drivingBackwashSliderFromPrimeSlider ? primeUpper : Settings.MaxBackwashSpeed;
        }

        /// <summary>
        /// Opens the browser at an address formed by putting the http scheme in front of the same
        /// string resource used for the button text.
        /// </summary>
        private void PriralinButtonTapped(object sender, EventArgs e)
        {
            Log.Debug("(SettingsController) Priralin Button Tapped");

            OpenBrowser(String.Format("http://{0}", Whitelabel.Strings.SettingsMoreInformationButton));
        }

        /// <summary>
        /// Async void tap handler: spinner on, button selected, then disconnect and move to the
        /// scan screen.
        /// </summary>
        private async void DisconnectButtonTapped(object sender, EventArgs e)
        {
            Log.Debug("(SettingsController) Disconnect Button Tapped");

            disconnectButton.StartSpinner();
            disconnectButton.Selected = true;
            // Removing the Bluetooth handlers first stops the disconnect below from reaching
            // BLEDeviceDisconnectedHandler, which would otherwise pop this controller while the
            // scan screen is being shown.
            UnsubscribeBluetoothEvents();

            BluetoothManager.DisconnectFromPriralin(true);
            // A 100 ms pause after asking for the disconnect, before the root controller is
            // switched.
            await Task.Delay(100);
            PresentScanController();
        }

        /// <summary>
        /// Factory reset needs two confirmations and then a pump write; the dialogs and the write
        /// run in an async lambda on the main thread.
        /// </summary>
        private void ResetButtonTapped(object sender, EventArgs e)
        {
            Log.Info("(SettingsController) Factory Reset Button Tapped");
            factoryResetButton.Selected = true;
            Async.DoOnMain(async () =>
            {
                var alert = new Alert
                {
                    Title = Whitelabel.Strings.ResetAlertTitle,
                    Message = Whitelabel.Strings.ResetAlertMessage,
                    Mode = AlertMode.ButtonsHorizontal,
                    PrimaryButton = Whitelabel.Strings.AlertButtonOK,
                    SecondaryButtons = new Alert.Button[] { Whitelabel.Strings.AlertButtonCancel },
                    Cancellable = true
                };

                int button = await alert.OpenAsync(this);
                // Index 0 is the OK primary button; Cancel or dismissing the cancellable first
                // dialog falls through to the else branch, which only clears the button's selected
                // state.
                if (button == 0)
                {
                    alert = new Alert
                    {
                        Title = Whitelabel.Strings.SettingsFactoryResetAndroidDoubleCheckTitle,
                        Message = Whitelabel.Strings.SettingsFactoryResetAndroidDoubleCheckMessage,
                        PrimaryButton = Whitelabel.Strings.AlertButtonOK,
                        SecondaryButtons = new Alert.Button[] { Whitelabel.Strings.AlertButtonCancel }
                    };

                    int secondAnswerResult = await alert.OpenAsync(this);
                    // Only index 1, Cancel on the second dialog, aborts; any other result goes on
                    // to the reset.
                    if (secondAnswerResult == 1) //User does not want to wipe the pump
                    {
                        factoryResetButton.Selected = false;
                        return;
                    }

                    // ResetButtonTapped is recorded in Settings before the write is attempted, so
                    // it stays set even when the write fails.
                    Settings.ResetButtonTapped = true;

                    factoryResetButton.StartSpinner();
                    // Handlers are removed before the write, so a disconnect caused by the reset
                    // does not pop this controller first.
                    UnsubscribeBluetoothEvents();

                    bool success = false;
                    try
                    {
                        // A timeout leaves success false and is handled by the same branch as a
                        // write that returns false.
                        success = await PumpCharacteristic.WriteFactoryResetAsync();
                    }
                    catch (TimeoutException)
                    {
                        Log.Warning("(SettingsController) Timeout writing factory reset");
                        Alert.Close();
                    }

                    // On success the heartbeat timer is stopped, the pump is disconnected,
                    // schedule data is disposed, PumpSettings is reset and the scan screen becomes
                    // the root, in that order.
                    if (success)
                    {
                        BluetoothManager.HeartbeatTimer.Stop();
                        BluetoothManager.DisconnectFromPriralin(true);
                        Schedule.DisposeSingletonData(true);
                        PumpSettings.Reset();
                        Alert.Close();
                        PresentScanController();
                    }
                    else
                    {
                        // On failure the spinner stops and the button is usable again; the alert
                        // then shown points to the pump's pairing mode.
                        factoryResetButton.StopSpinner();
                        factoryResetButton.Selected = false;

                        new Alert
                        {
                            Title = Whitelabel.Strings.SettingsFactoryResetUsePairingMode,
                            Mode = AlertMode.ButtonsHorizontal,
                            Cancellable = true
                        }.Open(this);
                    }
                }
                else
                {
                    factoryResetButton.Selected = false;
                    Alert.Close();
                }
            });
        }

        /// <summary>
        /// Casts the segment index straight to FlowUnits and stores it in Settings; index 0 maps to
        /// the enum's first value and so on, matching the items array order.
        /// </summary>
        private void UnitsChangedHandler(object sender, Interfaces.SegmentedControlValueChangedEventArgs e)
        {
            Log.Debug($"(SettingsController) Units Changed to {(PumpSettings.FlowUnits)e.Index}.");
            Settings.FlowUnits = (PumpSettings.FlowUnits)e.Index;
            flowRateUnitsControl.SelectedSegment = e.Index;
        }

        /// <summary>
        /// Only user-driven changes act; the SetOn calls below and the On assignment in ReloadData
        /// do not re-enter this logic.
        /// </summary>
        private void ExternalTimerToggled(object sender, ToggleSwitchValueChangedEventArgs e)
        {
            // Turning the switch on needs no confirmation, while turning it off asks first and
            // sets MinSpeed to 0 only on OK.
            if (e.IsFromUserInteraction)
            {
                Log.Debug($"(SettingsController) External Timer Toggled {(e.On ? "On" : "Off")}");

                if (e.On)
                {
                    externalTimerToggle.SetOn(true, true);
                    // The value written depends on the pump model: 1 for PM400BT or SP400BT, 2 for
                    // any other model, so any MinSpeed above 0 reads back as timer on.
                    Settings.MinSpeed = (Settings.PumpModel ==
                        PumpSettings.PumpModel.PM400BT || Settings.PumpModel ==
                        PumpSettings.PumpModel.SP400BT) ? 1 : 2;
                }
                else
                {
                    // Turning it off needs confirmation. On Cancel the switch is set back on.
                    Async.DoOnMain(async () =>
                    {
                        var alert = new Alert
                        {
                            Title = Whitelabel.Strings.ExtTimerAlertTitle,
                            Message = Whitelabel.Strings.ExtTimerAlertMessage,
                            Mode = AlertMode.ButtonsHorizontal,
                            PrimaryButton = Whitelabel.Strings.AlertButtonOK,
                            SecondaryButtons = new Alert.Button[] { Whitelabel.Strings.AlertButtonCancel }
                        };

                        // Index 0 is OK: switch off and MinSpeed 0; any other result puts the
                        // switch back on and leaves MinSpeed unchanged.
                        int button = await alert.OpenAsync(this);
                        if (button == 0)
                        {
                            externalTimerToggle.SetOn(false, true);
                            Settings.MinSpeed = 0;
                            Alert.Close();
                        }
                        else
                        {
                            externalTimerToggle.SetOn(true, true);
                            Alert.Close();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Elapsed handler of the backwash timer, so it runs on a timer thread; the pump writes and
        /// dialogs are moved to the main thread through Async.DoOnMain.
        /// </summary>
        private void UpdateBackwashSpeed(object sender, EventArgs e)
        {
            bool triggerPrimeUpdateOnExit = false;
            Log.Debug("(SettingsController.UpdateBackwash) backwash speed set timer expired");

            // Both thumbs are rounded to whole steps, e.g. 6.6 to 7 and 2.4 to 2, before comparing
            // with Settings and writing.
            var newUpperVal = (int)(backwashSlider.GetSelectedMaxValue() + 0.5);
            var newLowerVal = (int)(backwashSlider.GetSelectedMinValue() + 0.5);
            // The prime value is kept unrounded, so the 0.01 comparison below tells whether the
            // prime thumb has moved away from the stored prime speed.
            float primeSliderValue = primeSlider.GetSelectedMaxValue();

            // Returns with no write and no dialog when the rounded range already equals the stored
            // backwash speeds.
            if (newUpperVal == Settings.MaxBackwashSpeed && newLowerVal == Settings.MinBackwashSpeed)
            {
                Log.Debug("(SettingsController.UpdateBackwash) Backwash Slider - No Change");
                return;
            }

            // If they differ, both sliders are changing
            if (Math.Abs(primeSliderValue - Settings.MaxAndPrimeSpeed) > 0.01)
            {
                // A prime change is still pending; if the new backwash max is above the stored
                // prime, the prime write must go first. Example: stored prime 6, user moves prime
                // to 9 and backwash max to 8: 8 > 6, so the prime timer is started and this
                // backwash write is retried later.
                if (newUpperVal > Settings.MaxAndPrimeSpeed)
                {
                    // Setting Enabled starts the one-shot prime timer; UpdatePrimeSpeed will then
                    // find the backwash slider differing and start this timer again after writing
                    // prime.
                    _primeSendTimer.Enabled = true;
                    Log.Debug("(SettingsController.UpdateBackwash) updating both prime and backwash - restart backwash timer, try later");
                    _backwashSendTimer.Restart();
                    return;
                }
                // Only updating the backwash. Trigger prime update at the end.
                Log.Debug("(SettingsController.UpdateBackwash) updating backwash. Will trigger prime timer on exit");
                // The new backwash max is at or below the stored prime, so backwash is written now
                // and the prime timer is started once it succeeds.
                triggerPrimeUpdateOnExit = true;
            }

            // There couldbe an issue while  updating
            if (updatingPump)
            {
                // Another write holds updatingPump, so this attempt is put off through Restart
                // instead of running at the same time.
                Log.Debug("(SettingsController.UpdateBackwash) Pump is already updating - semaphore taken. restart backwash timer");
                _backwashSendTimer.Restart();
                return;
            }

            // Set before the asynchronous part so a timer firing meanwhile sees the pump as busy;
            // each success and failure path below clears it again.
            updatingPump = true;

            bool success = false;
            var timeoutError = false;
            Log.Debug("(SettingsController.UpdateBackwash) backwash speed set timer expired");
            // The values captured above are the ones written, even if the thumbs move while the
            // dialog is showing.
            Async.DoOnMain(async () =>
            {
                new Alert
                {
                    Title = Whitelabel.Strings.SettingsUpdatingBackwashSpeeds,
                    Cancellable = false,
                    Mode = AlertMode.ActivityIndicator
                }.Open(this);

                // With no Bluetooth pump available the write is skipped and treated as a success
                // after 300 ms, so the new values are still stored in Settings.
                if (Settings.BluetoothPumpAvailable)
                {
                    // The stored min is compared with the new max to choose an order that keeps
                    // min no higher than max on the pump after each single write. Example: stored
                    // 4 to 6, new 2 to 3: 4 > 3, so min 2 is written first (pump 2 to 6), then max
                    // 3. Stored 2 to 3, new 5 to 8: max 8 first (pump 2 to 8), then min 5.
                    try
                    {
                        // Min backwash Speed value was greater than the current max backwash speed value
                        // The value must be set in a specific order.
                        if (Settings.MinBackwashSpeed > newUpperVal)
                        {
                            // The second write is sent only when the first one reports success, so
                            // a failure can leave the pump with just the first value changed; the
                            // read-back below picks up whatever it holds.
                            success = await PumpCharacteristic.WriteMinBackwashSpeedAsync(newLowerVal);
                            if (success)
                            {
                                success = await PumpCharacteristic.WriteMaxBackwashSpeedAsync(newUpperVal);
                            }
                        }
                        else
                        {
                            success = await PumpCharacteristic.WriteMaxBackwashSpeedAsync(newUpperVal);
                            if (success)
                            {
                                success = await PumpCharacteristic.WriteMinBackwashSpeedAsync(newLowerVal);
                            }
                        }
                    }
                    catch (TimeoutException)
                    {
                        // A timeout marks timeoutError so the failure path does not try to read
                        // back over the same link.
                        Log.Warning("(SettingsController.UpdateBackwash) Timeout writing Min/Max backwash speeds");
                        timeoutError = true;
                    }
                }
                else
                {
                    success = true;
                    await Task.Delay(300);
                }

                // Closes the updating spinner before the success or failure dialogs open.
                Alert.Close();

                // Settings is updated only after the pump confirms, so Settings always holds the
                // last speeds the pump accepted or reported.
                if (success)
                {
                    Log.Debug("(SettingsController.UpdateBackwash) backwash speed set update success");
                    Settings.MinBackwashSpeed = newLowerVal;
                    Settings.MaxBackwashSpeed = newUpperVal;
                    updatingPump = false;
                    // Starts the deferred prime write flagged earlier, now that backwash no longer
                    // blocks the prime change.
                    if (triggerPrimeUpdateOnExit)
                    {
                        _primeSendTimer.Enabled = true;
                    }
                }
                else
                {
                    Log.Debug("(SettingsController.UpdateBackwash) backwash speed set update failed");
                    // The failure dialogs need a live Activity; with none, the method returns
                    // here.
                    if (Activity != null)
                    {
                        // The message string's literal "/n" markers are replaced with real
                        // newlines before display.
                        new Alert
                        {
                            Title = Whitelabel.Strings.SettingsUpdatingBackwashFailed,
                            Message = Whitelabel.Strings.SettingsGettingBackwashSpeeds.Replace("/n", "\n"),
                            Cancellable = true,
                            Mode = AlertMode.ActivityIndicator
                        }.Open(this);
                    }
                    else
                    {
                        return;
                    }

                    // Read back the current speeds from the pump
                    if (!timeoutError && Settings.BluetoothPumpAvailable)
                    {
                        // Reads min then max from the pump into Settings, so ResetSliderToOriginal
                        // below moves the thumbs to what the pump actually holds rather than to
                        // the values before the drag.
                        try
                        {
                            var minBackwash = await PumpCharacteristic.GetBackwashMinSpeedAsync();
                            Log.Debug($"(SettingsController.UpdateBackwash) Got updated min backwash: {minBackwash}");
                            Settings.MinBackwashSpeed = minBackwash;
                            var maxBackwash = await PumpCharacteristic.GetBackwashMaxSpeedAsync();
                            Log.Debug($"(SettingsController.UpdateBackwash) Got updated max backwash: {maxBackwash}");
                            Settings.MaxBackwashSpeed = maxBackwash;
                            updatingPump = false;
                        }
                        catch (TimeoutException)
                        {
                            Log.Warning("(SettingsController.UpdateBackwash) Timeout reading min/max backwash speeds");
                            updatingPump = false;
                            // A read timeout detaches both timer handlers, so further slider drags
                            // no longer send anything to the pump from this screen.
                            _backwashSendTimer.Elapsed -= UpdateBackwashSpeed;
                            _primeSendTimer.Elapsed -= UpdatePrimeSpeed;
                        }
                        catch (Exception exception)
                        {
                            // Any other exception disposes both timers and returns without
                            // resetting the sliders or showing the retry alert.
                            Log.Warning($"timeout error retry Exception caught! {exception.Message}");
                            _backwashSendTimer.Dispose();
                            _primeSendTimer.Dispose();
                            return;
                        }
                    }
                    else
                    {
                        // When the read is skipped after a timeout, or when no pump is available,
                        // the flow pauses 300 ms and then resets the sliders to the stored values.
                        await Task.Delay(300);
                    }

                    // Thumbs go back to Settings values without notification, so the limit
                    // handlers and timers are not triggered by this reset.
                    ResetSliderToOriginal();
                    updatingPump = false;
                    if (Activity != null)
                    {
                        Alert.Close();
                        new Alert
                        {
                            Title = Whitelabel.Strings.SettingsUpdatingBackwashFailed,
                            Message = Whitelabel.Strings.SettingsBackwashTryAgain,
                            Cancellable = true,
                            Mode = AlertMode.ButtonsVertical
                        }.Open(this);
                    }
                }
            });
        }

        /// <summary>
        /// Elapsed handler of the prime timer, mirroring UpdateBackwashSpeed but asking the user to
        /// confirm before writing one prime value.
        /// </summary>
        private void UpdatePrimeSpeed(object sender, EventArgs e)
        {
            bool triggerBackwashUpdateOnExit = false;
            Log.Debug("(SettingsController.UpdatePrime) prime speed set timer expired");
            // Rounded the same way as backwash, e.g. a thumb at 7.5 gives prime 8.
            var primeSpeed = (int)(primeSlider.GetSelectedMaxValue() + 0.5);
            float backwashSliderValue = backwashSlider.GetSelectedMaxValue();
            // Cleared on every run, so backwash goes back to following prime only downward until
            // UpdateBackwashFromPrime sets the flag again.
            drivingBackwashSliderFromPrimeSlider = false;

            // No write and no confirmation dialog when the rounded prime equals the stored value.
            if (primeSpeed == Settings.MaxAndPrimeSpeed)
            {
                Log.Debug("(SettingsController.UpdatePrime) Prime - no change");
                return;
            }

            // If they differ, both sliders are changing
            if (Math.Abs(backwashSliderValue - Settings.MaxBackwashSpeed) > 0.01)
            {
                // If backwash is also changing and the new prime is below the stored max backwash,
                // backwash must be lowered first. Example: stored prime 8 and backwash max 8;
                // prime dragged to 6 pulls backwash to 6. Here 6 < 8, so the backwash timer starts
                // and prime retries; UpdateBackwashSpeed then writes 6 and starts this timer
                // again.
                if (primeSpeed < Settings.MaxBackwashSpeed)
                {
                    Log.Debug("(SettingsController.UpdatePrime) updating both prime and backwash - restart prime timer, try later");
                    _backwashSendTimer.Enabled = true;
                    _primeSendTimer.Restart();
                    updatingPump = false;
                    return;
                }

                // Only updating the prime. Trigger backwash update at the end.
                triggerBackwashUpdateOnExit = true;
            }

            // There could be an issue while updating
            if (updatingPump)
            {
                // A write is already in progress, so the prime send is put off through Restart.
                Log.Debug("(SettingsController.UpdatePrime) Pump is already updating - semaphore taken. Reset prime timer");
                _primeSendTimer.Restart();
                return;
            }
            // Indicate pump is being updated
            updatingPump = true;

            bool success = false;
            var timeoutError = false;
            Log.Debug("(SettingsController.UpdatePrime) prime speed set timer expired");

            // Confirmation and writing run on the main thread; answer 0 is the OK primary button,
            // and anything else only clears updatingPump without moving the prime thumb back.
            Async.DoOnMain(async () =>
            {
                // Ask the user to confirm the prime speed change
                var alert = new Alert
                {
                    Title = Whitelabel.Strings.SettingsPrimeSpeedCheck,
                    PrimaryButton = Whitelabel.Strings.AlertOKButtonLabel,
                    SecondaryButtons = new Alert.Button[] { Whitelabel.Strings.AlertButtonCancel }
                };

                int answer = await alert.OpenAsync(this);
                if (answer == 0)
                {
                    // Display updating dialog 
                    new Alert
                    {
                        Title = Whitelabel.Strings.SettingsPrimeSpeedUpdating,
                        Cancellable = false,
                        Mode = AlertMode.ActivityIndicator
                    }.Open(this);

                    // As with backwash, no Bluetooth pump means a simulated success after 300 ms.
                    if (Settings.BluetoothPumpAvailable)
                    {
                        try
                        {
                            // Write to bluetooth pump
                            success = await PumpCharacteristic.WritePrimeSpeedAsync(primeSpeed);
                        }
                        catch (TimeoutException)
                        {
                            Log.Warning("(SettingsController.UpdatePrime) Timeout writing prime speed");
                            timeoutError = true;
                        }

                    }
                    else
                    {
                        success = true;
                        await Task.Delay(300);
                    }

                    Alert.Close();
                    // On success the new prime goes into Settings and a backwash write deferred by
                    // the branch above is started.
                    if (success)
                    {
                        Log.Debug("(SettingsController.UpdatePrime) prime speed set update success");
                        updatingPump = false;
                        Settings.MaxAndPrimeSpeed = primeSpeed;
                        if (triggerBackwashUpdateOnExit)
                        {
                            _backwashSendTimer.Enabled = true;
                        }
                    }
                    else
                    {
                        Log.Debug("(SettingsController.UpdatePrime) prime speed set update failed");

                        // Application must be active for dialog to open
                        if (Activity != null)
                        {
                            // This failure alert is opened before the read-back, while the
                            // backwash path shows its retry alert after its read-back.
                            new Alert
                            {
                                Title = Whitelabel.Strings.SettingsUpdatingBackwashFailed,
                                Message = Whitelabel.Strings.SettingsBackwashTryAgain,
                                Cancellable = true,
                                Mode = AlertMode.ButtonsVertical
                            }.Open(this);
                        }

                        // Read back the current prime speed from the pump
                        if (!timeoutError)
                        {
                            // The read-back value becomes the stored prime so ResetPrimeSlider
                            // shows what the pump holds; a timeout here detaches both timer
                            // handlers and any other exception disposes both timers and returns
                            // early.
                            try
                            {
                                var prime = await PumpCharacteristic.GetPrimeSpeedAsync();
                                Log.Debug($"(SettingsController.UpdatePrime) Got updated prime: {prime}");
                                updatingPump = false;
                                Settings.MaxAndPrimeSpeed = prime;
                            }
                            catch (TimeoutException)
                            {
                                Log.Warning("(SettingsController.UpdatePrime) Timeout getting priming speed");
                                updatingPump = false;
                                _backwashSendTimer.Elapsed -= UpdateBackwashSpeed;
                                _primeSendTimer.Elapsed -= UpdatePrimeSpeed;
                            }
                            catch (Exception exception)
                            {
                                Log.Warning($"Prime Update Failed Exception caught: {exception.Message}");
                                _backwashSendTimer.Dispose();
                                _primeSendTimer.Dispose();
                                return;
                            }
                        }
                        // The thumb is moved without notification, so PrimeSpeedChangedHandler and
                        // the backwash follow logic are not run by the reset.
                        ResetPrimeSlider();
                        updatingPump = false;
                    }
                }
                else
                {
                    updatingPump = false;
                }
            });
        }

        #region Bluetooth Events

        /// <summary>
        /// Only Unavailable, TurningOff and Off are treated as a connection problem; every other
        /// new state is just logged.
        /// </summary>
        private void BLEStateChangeHandler(object sender, BluetoothStateChangedArgs e)
        {
            Log.Debug($"(Settings Controller) BLE State Changed, was: {e.OldState}, now: {e.NewState}");

            switch (e.NewState)
            {
                case BluetoothState.Unavailable:
                case BluetoothState.TurningOff:
                case BluetoothState.Off: BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType.StateChange); break;
            }
        }

        private void BLEConnectionLostHandler(object sender, DeviceErrorEventArgs e)
        {
            Log.Debug($"(Settings Controller) BLE Connection Lost: {e.ErrorMessage}");
            BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType.ConnectionLost);
        }

        private void BLEDeviceDisconnectedHandler(object sender, DeviceEventArgs e)
        {
            Log.Debug($"(Settings Controller) BLE DeviceDisconnected: {e.Device.Name}");
            BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType.DeviceDisconnected);
        }

        /// <summary>
        /// Common exit for adapter-off, connection-lost and disconnect events: handlers are
        /// removed, pending speed sends are cut off, the pump is disconnected and the error is
        /// stored before leaving the screen.
        /// </summary>
        private void BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType error)
        {
            UnsubscribeBluetoothEvents();
            // Detaching the Elapsed handlers means a timer already running will fire with nothing
            // attached, so no write is attempted on the dropped link.
            _backwashSendTimer.Elapsed -= UpdateBackwashSpeed;
            _primeSendTimer.Elapsed -= UpdatePrimeSpeed;

            BluetoothManager.DisconnectFromPriralin(false);
            // The error type is left in PumpSettings.BLEError for code after this screen is popped
            // to read.
            PumpSettings.BLEError = error;
            // The pop is posted to the main thread because these Bluetooth events are not assumed
            // to arrive on it.
            Async.DoOnMain(() =>
            {
                NavigationController.PopController(true);
            });
        }

        /// <summary>
        /// Push-notification fault path: the characteristic bytes are combined into one number and
        /// cast to a FaultStatus value.
        /// </summary>
        private void PumpFaultEventHandler(object sender, CharacteristicUpdatedEventArgs e)
        {
            var fault = (MotorFault.FaultStatus)e.Characteristic.Value.CombineBytes();
            Log.Warning($"(ScheduleModeSettings Controller) Pump Fault (push notify): {fault}");
            PumpFaultHandler(fault);
        }

        /// <summary>
        /// Polled fault path used when the fault characteristic subscription failed; the event
        /// already carries the FaultStatus.
        /// </summary>
        private void PumpPolledFaultEventHandler(object sender, PumpFaultEventArgs e)
        {
            var fault = e.Fault;
            Log.Warning($"(ScheduleModeSettings Controller) Pump Fault (polled): {fault}");
            PumpFaultHandler(fault);
        }

        /// <summary>
        /// Both fault paths end here: handlers removed, pump disconnected, fault stored in
        /// PumpSettings.MotorFaultFound, and the controller popped on the main thread.
        /// </summary>
        private void PumpFaultHandler(MotorFault.FaultStatus fault)
        {
            UnsubscribeBluetoothEvents();
            BluetoothManager.DisconnectFromPriralin(false);
            PumpSettings.MotorFaultFound = fault;
            Async.DoOnMain(() =>
            {
                NavigationController.PopController(true);
            });
        }

        /// <summary>
        /// Used by disconnect, factory reset, connection problems and faults so no further
        /// Bluetooth event reaches this controller once it starts leaving.
        /// </summary>
        private void UnsubscribeBluetoothEvents()
        {
            Log.Debug("(SettingsController) Unsubscribe Bluetooth Events");
            BluetoothManager.Instance.Current.StateChanged -= BLEStateChangeHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost -= BLEConnectionLostHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceDisconnected -= BLEDeviceDisconnectedHandler;
            // Uses the same branch on FaultCharacteristic_SubscribeError as the subscribe code, so
            // the matching fault handler is removed.
            if (BluetoothManager.Instance.FaultCharacteristic_SubscribeError)
            {
                BluetoothManager.Instance.MotorFault -= PumpPolledFaultEventHandler;
            }
            else if (BluetoothManager.Instance.PumpFaultCharacteristic != null && BluetoothManager.Instance.PumpFaultCharacteristic.CanUpdate)
            {
                BluetoothManager.Instance.PumpFaultCharacteristic.ValueUpdated -= PumpFaultEventHandler;
            }
            // Cleared so OnViewAppearingShared will subscribe again if the screen is shown again.
            _subscribedToBluetoothEvents = false;
        }

        #endregion Bluetooth Events

        #region Droid Slider Code

        /// <summary>
        /// Android layout: sliders are created first because the layout below adds them as views,
        /// then every control goes into a vertical LinearLayout inside a full-screen ScrollView.
        /// </summary>
        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            InitialiseSlidersNative();

            // The ScrollView lets the tall settings column scroll on short screens; its single
            // child is the vertical container added below.
            var scroll = new ScrollView(Activity);
            View.AddView(scroll, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            // Tints the native Android Switch behind the shared toggle with the brand primary
            // colour.
            externalTimerToggle.AsNative<Switch>().SetHighlightColor(BrandColour.Primary);

            var container = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            scroll.AddView(container, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

            container.AddView(flowRateUnitsLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved * 3, Constants.Padding, 0);
            });
            container.AddView(flowRateUnitsControl.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.PaddingDoubled, Constants.PaddingHalved, Constants.PaddingDoubled, 0);
            });
            // A horizontal row holds the external timer label on the left and its switch,
            // right-aligned, in the rest of the width.
            var externalTimerLayout = new LinearLayout(Activity) { Orientation = Orientation.Horizontal };
            container.AddView(externalTimerLayout, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding, Constants.PaddingHalved * 3, Constants.Padding, 0);
            });

            externalTimerLayout.AddView(externalTimerLabel.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.Gravity = GravityFlags.CenterVertical;
            });
            externalTimerLayout.AddView(externalTimerToggle.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.Gravity = GravityFlags.Right;
            });
            container.AddView(externalTimerHelp.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.PaddingDoubled, Constants.PaddingHalved, Constants.PaddingDoubled, 0);
            });

            container.AddView(backwashLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding, Constants.PaddingHalved * 3, Constants.Padding, 0);
            });

            // Extra side inset added to each slider on top of the normal padding, worked out from
            // screen width. Example: a ScreenWidth of 600 gives 600 / 20 - 26 = 4, converted with
            // dp(); widths under 520 give a negative inset, which widens the slider past the
            // padding.
            int extraInset = (Constants.ScreenWidth / 20.0f - 26).dp();
            // The slider uses the padding plus extraInset while its number row below uses the
            // plain padding, so the inset sets how the thumbs line up with the printed numbers.
            container.AddView(backwashSlider, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding + extraInset, Constants.PaddingHalved, Constants.Padding + extraInset, 0);
            });

            // Created here, after the slider, with the same scale ends, so the numbers span the
            // slider's 1 to 10 range.
            backwashNumbers = new SliderNumbers(Activity, backwashScaleMin, backwashScaleMax);
            container.AddView(backwashNumbers, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding, 4.dp(), Constants.Padding, 0);
            });

            container.AddView(backwashHelp.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, 0);
            });

            container.AddView(primeSliderLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding, Constants.PaddingHalved * 3, Constants.Padding, 0);
            });

            container.AddView(primeSlider, ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding + extraInset, Constants.PaddingHalved, Constants.Padding + extraInset, 0);
            });

            primeSliderNumbers = new SliderNumbers(Activity, primeScaleMin, primeScaleMax);
            container.AddView(primeSliderNumbers, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding, 4.dp(), Constants.Padding, 0);
            });

            container.AddView(primeSliderHelp.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, 0);
            });

            container.AddView(disconnectLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved * 3, Constants.Padding, 0);
            });
            container.AddView(disconnectButton, ViewGroup.LayoutParams.MatchParent, BigButton.DefaultHeight, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, 0);
            });
            container.AddView(disconnectHelp.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.PaddingDoubled, Constants.PaddingHalved, Constants.PaddingDoubled, 0);
            });

            container.AddView(factoryResetLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved * 3, Constants.Padding, 0);
            });
            container.AddView(factoryResetButton.AsNative(), ViewGroup.LayoutParams.MatchParent, BigButton.DefaultHeight, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, 0);
            });
            container.AddView(factoryResetHelp.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, 0);
            });

            container.AddView(moreInfoLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved * 3, Constants.Padding, 0);
            });
            container.AddView(moreInfoHelp.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.PaddingDoubled, Constants.PaddingHalved, Constants.PaddingDoubled, 0);
            });
            container.AddView(priralinWebLinkButton, ViewGroup.LayoutParams.MatchParent, BigButton.DefaultHeight, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
                config.SetMargins(Constants.Padding, Constants.PaddingHalved, Constants.Padding, 0);
            });
            // Last item in the column, with a doubled bottom margin so the version text does not
            // sit against the bottom edge when scrolled down.
            container.AddView(versionLabel.AsNative(), ViewGroup.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.Center;
                config.SetMargins(Constants.PaddingDoubled, Constants.PaddingHalved * 3, Constants.PaddingDoubled, Constants.PaddingDoubled);
            });
        }

        /// <summary>
        /// Detaches the slider value handlers added in InitialiseSlidersNative; the drag lambdas
        /// are anonymous and are not removed.
        /// </summary>
        public override void OnViewUnloadedNative()
        {
            base.OnViewUnloadedNative();

            backwashSlider.UpperValueChanged -= MaxBackwashChangedHandler;
            backwashSlider.LowerValueChanged -= MinBackwashChangedHandler;
            primeSlider.UpperValueChanged -= PrimeSpeedChangedHandler;
        }

        /// <summary>
        /// Builds both sliders from the stored speeds, hooks their drag and value events, and tints
        /// the thumb images with the brand colour.
        /// </summary>
        private void InitialiseSlidersNative()
        {
            backwashSlider = new RangeSliderControl(Activity);
            backwashSlider.SetRangeValues(backwashScaleMin, backwashScaleMax);
            // Initial values are set without notification, so the limit handlers and timers do not
            // fire while the screen is being built.
            backwashSlider.SetSelectedMinValue(Settings.MinBackwashSpeed, false);
            backwashSlider.SetSelectedMaxValue(Settings.MaxBackwashSpeed, false);
            backwashSlider.ActiveColor = BrandColour.Primary;
            backwashSlider.DefaultColor = BrandColour.TextMutedOnBackground;
            backwashSlider.StepValue = 1;
            backwashSlider.StepValueContinuously = false;
            backwashSlider.ShowTextAboveThumbs = false;
            backwashSlider.SetBarHeight(2.dp());
            // Both drag start and drag end call Restart on the backwash timer, so the send is tied
            // to the user's most recent touch of the slider.
            backwashSlider.DragCompleted += (s, e) =>
            {
                _backwashSendTimer.Restart();   // Event that fires when dropping the thumb
            };
            backwashSlider.DragStarted += (s, e) =>
            {
                _backwashSendTimer.Restart();   // Event that fires when picking up the thumb
            };
            // Value handlers clamp each thumb as it moves: the max thumb through
            // LimitBackwashSliderMax, the min thumb through LimitBackwashSliderMin.
            backwashSlider.UpperValueChanged += MaxBackwashChangedHandler;
            backwashSlider.LowerValueChanged += MinBackwashChangedHandler;

            primeSlider = new RangeSliderControl(Activity);
            primeSlider.SetRangeValues(primeScaleMin, primeScaleMax);
            // The prime slider's lower thumb is fixed at 1 and hidden below, so only the upper
            // thumb carries the prime speed.
            primeSlider.SetSelectedMinValue(1, false);
            primeSlider.SetSelectedMaxValue(Settings.MaxAndPrimeSpeed, false);
            primeSlider.ActiveColor = BrandColour.Primary;
            primeSlider.DefaultColor = BrandColour.TextMutedOnBackground;
            // The bar's default colour is switched to the primary colour when the stored prime is
            // above 9, which on this 1 to 10 scale means 10.
            if (Settings.MaxAndPrimeSpeed > 9)
            {
                primeSlider.DefaultColor = BrandColour.Primary;
            }
            primeSlider.StepValue = 1;
            primeSlider.StepValueContinuously = false;
            primeSlider.ShowTextAboveThumbs = false;
            primeSlider.SetBarHeight(2.dp());
            primeSlider.DragCompleted += (s, e) =>
            {
                _primeSendTimer.Restart();   // Event that fires when dropping the thumb
            };
            primeSlider.DragStarted += (s, e) =>
            {
                _primeSendTimer.Restart();  // Event that fires when picking up the thumb
            };
            // Only the upper thumb has a value handler; it enforces the floor of 5 and drags the
            // backwash max with it.
            primeSlider.UpperValueChanged += PrimeSpeedChangedHandler;
            primeSlider.MinThumbHidden = true;

            // The backwash slider's own thumb images are tinted with SrcIn, which keeps each
            // image's shape and fills it with the primary colour, and the same tinted drawable is
            // used for both sliders at each slider's own size.
            BitmapDrawable originalThumbDrawable = new BitmapDrawable(backwashSlider.ThumbImage);
            originalThumbDrawable.SetColorFilter(new PorterDuffColorFilter(BrandColour.Primary, PorterDuff.Mode.SrcIn));
            backwashSlider.ThumbImage = Extensions.ConvertToBitmap(originalThumbDrawable, backwashSlider.ThumbImage.Width, backwashSlider.ThumbImage.Height);
            primeSlider.ThumbImage = Extensions.ConvertToBitmap(originalThumbDrawable, primeSlider.ThumbImage.Width, primeSlider.ThumbImage.Height);

            // The pressed-state image is tinted the same way so a thumb keeps the brand colour
            // while being dragged.
            var originalPressedDrawable = new BitmapDrawable(backwashSlider.ThumbPressedImage);
            originalPressedDrawable.SetColorFilter(new PorterDuffColorFilter(BrandColour.Primary, PorterDuff.Mode.SrcIn));
            backwashSlider.ThumbPressedImage = Extensions.ConvertToBitmap(originalPressedDrawable, backwashSlider.ThumbPressedImage.Width, backwashSlider.ThumbPressedImage.Height);
            primeSlider.ThumbPressedImage = Extensions.ConvertToBitmap(originalPressedDrawable, primeSlider.ThumbPressedImage.Width, primeSlider.ThumbPressedImage.Height);

            // The disabled drawable is tinted but the disabled images below are built from the
            // normal thumb drawable.
            var originalDisabledDrawable = new BitmapDrawable(backwashSlider.ThumbDisabledImage);
            originalDisabledDrawable.SetColorFilter(new PorterDuffColorFilter(BrandColour.Primary, PorterDuff.Mode.SrcIn));
            // Use normal thumb image as Disabled for the minimum thumb.
            backwashSlider.ThumbDisabledImage = Extensions.ConvertToBitmap(originalThumbDrawable, backwashSlider.ThumbImage.Width, backwashSlider.ThumbImage.Height);
            // The prime slider's hidden lower thumb also gets the normal tinted image as its
            // disabled image.
            primeSlider.ThumbDisabledImage = Extensions.ConvertToBitmap(originalThumbDrawable, primeSlider.ThumbImage.Width, primeSlider.ThumbImage.Height);
        }

        /// <summary>
        /// Async void so it can await UpdateBackwashFromPrime; it snaps prime to a whole step no
        /// lower than 5, recolours the bar, then moves the backwash max thumb.
        /// </summary>
        private async void PrimeSpeedChangedHandler(object sender, EventArgs e)
        {
            // Values under 5 are forced to 5 with notification; higher values are rounded without
            // it, e.g. 7.4 is set to 7.
            if (primeSlider.GetSelectedMaxValue() < 5)
            {
                // Limited to min of 5
                primeSlider.SetSelectedMaxValue(5, true);
            }
            else
            {
                primeSlider.SetSelectedMaxValue((int)(primeSlider.GetSelectedMaxValue() + 0.5), false);
                // Above 9 the bar colour is primary; at 9 or below it goes back to muted, keeping
                // the colour in step with each new value.
                if (primeSlider.GetSelectedMaxValue() > 9)
                {
                    primeSlider.DefaultColor = BrandColour.Primary;
                }
                else
                {
                    primeSlider.DefaultColor = BrandColour.TextMutedOnBackground;
                }
            }

            // The backwash max is recomputed from the snapped prime and the current backwash
            // thumb; see UpdateBackwashFromPrime for the follow rules.
            var backwashSliderValue = await UpdateBackwashFromPrime(primeSlider.GetSelectedMaxValue(), backwashSlider.GetSelectedMaxValue());
            backwashSlider.SetSelectedMaxValue(backwashSliderValue, true);  // Sends message to update bwash speed
        }

        /// <summary>
        /// Runs on each upper thumb change and writes back the clamped value from
        /// LimitBackwashSliderMax, keeping the max between 5, the min thumb and the prime thumb.
        /// </summary>
        private void MaxBackwashChangedHandler(object sender, EventArgs e)
        {
            backwashSlider.SetSelectedMaxValue(LimitBackwashSliderMax(backwashSlider.GetSelectedMaxValue(), backwashSlider.GetSelectedMinValue(), primeSlider.GetSelectedMaxValue()), true);
        }

        /// <summary>
        /// Runs on each lower thumb change and pulls the min thumb back to the max thumb if it has
        /// passed it, else rounds it.
        /// </summary>
        private void MinBackwashChangedHandler(object sender, EventArgs e)
        {
            backwashSlider.SetSelectedMinValue(LimitBackwashSliderMin(backwashSlider.GetSelectedMaxValue(), backwashSlider.GetSelectedMinValue()), true);
        }

        /// <summary>
        /// Moves both backwash thumbs to the values in Settings without notification; called after
        /// a failed backwash write, possibly after those values were read back from the pump.
        /// </summary>
        private void ResetSliderToOriginal()
        {
            backwashSlider.SetSelectedMinValue(Settings.MinBackwashSpeed, false);
            backwashSlider.SetSelectedMaxValue(Settings.MaxBackwashSpeed, false);
        }

        /// <summary>
        /// Moves the prime thumb to the stored prime without notification; the bar is recoloured to
        /// primary only when that value is above 9.
        /// </summary>
        private void ResetPrimeSlider()
        {
            primeSlider.SetSelectedMaxValue(Settings.MaxAndPrimeSpeed, false);
            if (primeSlider.GetSelectedMaxValue() > 9)
            {
                primeSlider.DefaultColor = BrandColour.Primary;
            }
        }

        #endregion Droid Slider Code
    }
}
