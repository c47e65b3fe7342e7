/*
 * Runs the pump scan screen. The bottom scan button starts a Bluetooth scan, authorises the pump,
 * reads its values into the shared Settings and PumpSettings, and then hands the app over to the
 * mode screen. A long press on the top-right button toggles a fake-pump mode that fills those
 * settings with defaults instead. OnViewLoadedShared creates the views and timer that
 * OnViewLoadedNative lays out, so it has to run first. Bluetooth events are subscribed while the
 * screen is visible, and the scan tap handler is detached during a scan and reattached through a
 * flag so it is never attached twice.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Priralin.PumpController.Models;
using Priralin.PumpController.Views;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Serilog.Events;
using WelbeBex.Xplat;
using static WelbeBex.Xplat.Bootstrapper;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Whitelabel;


namespace Priralin.PumpController.Controllers
{
    public class ScanController : ViewController
    {
        private BigButton scanButton;
        private SpinnerButton scanSpinnerButton;
        private IContainerView childContainer;
        private ScanChildController scanChildController;
        private DebugConsoleController debugConsoleController;
        /// <summary>
        /// Created on the main thread when a schedule read starts; CloseAlert and
        /// DisplayModeController test it for null before closing.
        /// </summary>
        private Alert gettingScheduleDataAlert;
        /// <summary>
        /// The child now in the child area; its type picks the branches in ShowPumpInfoInChild,
        /// DisplayModeController and the resubscribe step of ScanButtonTapped.
        /// </summary>
        private ViewController currentChildModeController;
        /// <summary>
        /// Guards SubscribeBluetoothEvents so the three Bluetooth handlers are added only once;
        /// UnsubscribeBluetoothEvents clears it.
        /// </summary>
        private bool _subscribedToBluetoothEvents = false;
        private ILabel versionLabel;
        /// <summary>
        /// One-shot timer started for each schedule read; its Elapsed handler closes the schedule
        /// alert if the read has not finished within the interval.
        /// </summary>
        private Timer getScheduleTimer;
        /// <summary>
        /// True while ScanButtonTapped is attached to scanButton.Actioned; each add and remove of
        /// that handler updates it, so a second copy is not attached, which would start two scans
        /// per tap.
        /// </summary>
        private bool _scanButtonSubscribed = false;
        private bool _showPumpInfo = false;
        private BigButton fakePumpModeButton;

        /// <summary>
        /// Setting this forwards the value straight to the current child, so it acts even when the
        /// value is unchanged.
        /// </summary>
        public bool ShowPumpInfo
        {
            get => _showPumpInfo;
            set
            {
                _showPumpInfo = value;
                this.ShowPumpInfoInChild(value);
            }
        }

        public ScanController(Activity activity) : base(activity)
        {
        }

        /// <summary>
        /// Runs when the view loads: fills in default settings, checks location permission, creates
        /// every view and the schedule timer, and shows the scan child.
        /// </summary>
        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();

            Log.Debug("(ScanController) On View Loaded Shared");
            // Only an unset unit is defaulted, so a unit already stored is kept; a country code of
            // "us" in any case gives gallons per minute, anything else litres per minute.
            if (Settings.FlowUnits == null)
            {
                Settings.FlowUnits = Extensions.CountryCode().ToUpper().Equals("US") ? PumpSettings.FlowUnits.GallonsPerMin : PumpSettings.FlowUnits.LitresPerMin;
                Log.Debug($"(ScanController) Settings.FlowUnits was 'null'. Set to {Settings.FlowUnits}");
            }

            // Scanning is gated on fine location permission; when it is already granted the flag
            // is set here, otherwise the request goes to BluetoothManager and ScanButtonTapped
            // shows a permission modal while the flag is false.
            if (ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.AccessFineLocation) != Permission.Granted)
            {
                Log.Debug("(ScanController) Requesting Location Permission");
                BluetoothManager.Instance.RequestLocationPermission(Activity);
            }
            else
            {
                BluetoothManager.Instance.LocationPermission = true;
            }

            this.scanButton = this.CreateView<BigButton>(view =>
            {
                view.Text = Strings.ScanButtonLabelScan;
                view.Actioned += this.ScanButtonTapped;
                view.Filled = true;
            });
            // Matches the handler added just above, so later resubscription checks see it as
            // attached.
            _scanButtonSubscribed = true;

            Version version = AppInfo.Version;

            this.versionLabel = this.CreateView<ILabel>(view =>
            {
                // System.Version reports undefined parts as -1, so Math.Max turns them into 0; a
                // version of 2.1 shows as "Version 2.1.0, build 0".
                view.Text = $"Version {Math.Max(version.Major, 0)}.{Math.Max(version.Minor, 0)}.{Math.Max(version.Build, 0)}, build {Math.Max(version.Revision, 0)}";

                view.HorizontalGravity = HorizontalGravity.Center;
                view.Font = BrandFont.Regular(BrandFontSize.CaptionSmall);
                view.TextColour = BrandColour.TextMutedOnBackground;
                view.MaximumLines = 0;
            });

            this.childContainer = this.CreateView<IContainerView>();

            // The spinner button wraps scanButton and is what OnViewLoadedNative adds to the
            // layout.
            this.scanSpinnerButton = new SpinnerButton(Activity, scanButton);
            // Reset to true on every load, undoing the false that fake-pump mode stores, so the
            // Bluetooth path runs again unless fake mode is still enabled.
            Settings.BluetoothPumpAvailable = true;

            this.fakePumpModeButton = this.CreateView<BigButton>(view =>
            {
                view.Filled = false;
                view.BorderColour = Colour.Transparent;
                view.HighlightedBackgroundColour = Colour.FromARGB(120, 0, 139, 220);
                view.InnerBorderColour = Colour.Transparent;
                view.Text = Strings.FakePumpButton;
                view.SetMaxLines(3);
            });

            // 17,000 ms with AutoReset off fires Elapsed once per Start, on a thread-pool thread
            // since no synchronising object is set.
            this.getScheduleTimer = new Timer
            {
                Interval = 17000,
                AutoReset = false
            };
            // Must come after childContainer exists, since ShowDefaultChild adds the child view
            // into it.
            this.ShowDefaultChild();
        }

        /// <summary>
        /// Routes the pump-info flag to the child shown: the scan child switches between pre-scan
        /// and pump info, the debug console only logs what would have been shown, and with no child
        /// nothing happens.
        /// </summary>
        private void ShowPumpInfoInChild(bool showPumpInfo)
        {
            Log.Debug("(ScanController) ShowPumpInfoInChild");
            if (currentChildModeController != null && currentChildModeController is ScanChildController)
            {
                if (!showPumpInfo)
                {
                    this.scanChildController.ShowPreScanInfo();
                }
                else
                {
                    this.scanChildController.ShowPumpInfo();
                }
            }
            else if (currentChildModeController != null && currentChildModeController is DebugConsoleController)
            {
                if (!showPumpInfo)
                {
                    Log.Debug("(ScanController showing DebugConsole) would normally show: Prescan Info……");
                }
                else
                {
                    Log.Debug("(ScanController showing DebugConsole) would normally show: Pump Info……");
                }
            }
        }

        /// <summary>
        /// Replaces the app's root with a navigation stack holding a new ModeController; the
        /// Bluetooth handlers are removed so they no longer reset this screen's button after the
        /// hand-over.
        /// </summary>
        private void PresentModeController()
        {
            Log.Debug("(ScanController) Present Mode Controller");
            this.UnsubscribeBluetoothEvents();
            App.Instance.SwitchToRootController(new NavigationController(Activity, new ModeController(Activity), false));
            this.UnsubscribeBluetoothEvents();
        }

        /// <summary>
        /// Returns the scan button to its idle look through Async.DoOnMain, like the other button
        /// updates here, then presents the modal; callers pass an empty moreHelp where no extra
        /// help applies.
        /// </summary>
        private void PresentErrorModal(string title, string message, string moreHelp)
        {
            Log.Debug($"(ScanController) Present Error Modal {title}, {message}");
            if (this.scanButton != null)
            {
                Async.DoOnMain(() =>
                {
                    scanButton.StopSpinner();
                    scanButton.Selected = false;
                    scanButton.Text = Strings.ScanButtonLabelScan;
                });
            }

            ModalOverlayController modal = new ModalOverlayController(Activity, title, message, moreHelp);
            if (modal != null)
            {
                PresentController(modal, false, null);
            }
        }

        /// <summary>
        /// The flag makes the call from every appearance add each handler only once.
        /// </summary>
        private void SubscribeBluetoothEvents()
        {
            if (!this._subscribedToBluetoothEvents)
            {
                Log.Info("(ScanController) Subscribing to Bluetooth Events");
                BluetoothManager.Instance.Current.StateChanged += BLEStateChangeHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost += BLEConnectionLostHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceDisconnected += BLEDeviceDisconnectedHandler;
                this._subscribedToBluetoothEvents = true;
            }
        }

        /// <summary>
        /// Unguarded, because removing a handler that is not attached leaves a C# event unchanged;
        /// PresentModeController and OnViewDisappearingShared can both call it in turn.
        /// </summary>
        private void UnsubscribeBluetoothEvents()
        {
            Log.Info("(ScanController) Unsubscribing from Bluetooth Events");
            BluetoothManager.Instance.Current.StateChanged -= BLEStateChangeHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost -= BLEConnectionLostHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceDisconnected -= BLEDeviceDisconnectedHandler;
            this._subscribedToBluetoothEvents = false;
        }

        /// <summary>
        /// Runs the whole connect sequence for one tap. In fake-pump mode fake data is loaded after
        /// 1.5 seconds. Otherwise, when BluetoothPumpAvailable is true, the pump is scanned for and
        /// authorised, its settings and live values are read, the schedule is read in schedule
        /// mode, and the mode screen is shown. Each failure maps to an error modal.
        /// </summary>
        private async void ScanButtonTapped(object sender, EventArgs e)
        {
            
            Log.Debug("(ScanController) Scan Button Tapped");

            // Without location permission nothing is scanned and the tap handler stays attached,
            // so the user can tap again once permission is granted.
            if (BluetoothManager.Instance.LocationPermission)
            {
                Async.DoOnMain(() =>
                {
                    scanButton.StartSpinner();
                    scanButton.Selected = true;
                    scanButton.Text = Strings.ScanButtonLabelScanning;
                });
                // Detached while scanning so repeat taps do not start a second scan; the
                // resubscribe step and the Bluetooth disconnect handlers put it back.
                this.scanButton.Actioned -= this.ScanButtonTapped;
                _scanButtonSubscribed = false;

                // This path does not reach the resubscribe step at the end of the method.
                if (Settings.FakePumpModeEnabled)
                {
                    Async.DoAfter(1.5, () => LoadFakeDataAndDisplayModeController());
                }
                else
                {
                    try
                    {
                        // When this is false, as after fake-pump mode stored it, the try does
                        // nothing and only the resubscribe step runs.
                        if (Settings.BluetoothPumpAvailable)
                        {
                            bool connected = await BluetoothManager.Instance.ScanForPriralin();
                            if (connected)
                            {
                                bool success = await PumpCharacteristic.WriteAuthorisationBytesAsync();
                                if (success)
                                {
                                    // The model is read from the pump only when none is stored, so
                                    // a known model is reused across connects.
                                    if (Settings.PumpModel == null || Settings.PumpModel == PumpSettings.PumpModel.Unknown)
                                    {
                                        Settings.PumpModel = await PumpCharacteristic.GetPumpModelAsync();
                                    }

                                    // An initialisation failure, whether a false result or an
                                    // exception, shows an alert but does not stop the sequence;
                                    // the live reads below still run.
                                    var pumpInit = false;
                                    try
                                    {
                                        pumpInit = await Settings.ReadAndInitialisePumpSettingsAsync();
                                        if (!pumpInit)
                                        {
                                            Log.Warning("(ScanController) Error during Settings.Read&InitPump settings. Returned False");
                                            await this.OpenAsync(new Alert { Title = Strings.AlertErrorInitialisingPump });
                                        }
                                    }
                                    catch (PumpIOException)
                                    {
                                        Log.Warning("(ScanController) Error initialising pump, PumpIOException");
                                        await this.OpenAsync(new Alert { Title = Strings.AlertErrorInitialisingPump });
                                    }
                                    catch (Exception exc)
                                    {
                                        Log.Warning($"(ScanController) General exception initialising pump: {exc}");
                                        await this.OpenAsync(new Alert { Title = Strings.AlertErrorInitialisingPump });
                                    }                                    

                                    // From here the screen shows pump info and the button reads
                                    // connecting while the live values are read, each awaited
                                    // before the next.
                                    this.ShowPumpInfo = true;
                                    scanButton.Text = Strings.ScanButtonLabelConnecting;
                                    // Cleared before the reads so that, for this connect, only
                                    // CheckAndroidResetConditionAsync can set it again.
                                    PumpSettings.BLEError = null;
                                    

                                    PumpSettings.MotorFaultFound = await PumpCharacteristic.GetMotorFaultAsync();

                                    PumpSettings.CurrentSpeed = await PumpCharacteristic.GetPumpSpeedAsync();

                                    PumpSettings.CurrentManualSpeed = await PumpCharacteristic.GetWiFiPumpSpeedAsync();

                                    PumpSettings.CurrentPumpMode = await PumpCharacteristic.GetPumpModeAsync();

                                    // In schedule mode the schedule is read before the hand-over;
                                    // the alert opens only when the scan child is shown, and the
                                    // timer closes it if the read runs past 17 seconds.
                                    if (PumpSettings.CurrentPumpMode == PumpSettings.PumpMode.Schedule)
                                    {
                                        if (this.currentChildModeController is ScanChildController)
                                        {
                                            Async.DoOnMain(() =>
                                            {
                                                this.gettingScheduleDataAlert = new Alert { Title = Strings.GettingScheduleData, Mode = AlertMode.Indeterminate, Cancellable = false };
                                                this.gettingScheduleDataAlert.Open(this);
                                            });
                                        }
                                        // Elapsed is added on each schedule read and removed again
                                        // in DisplayModeController; removing it first keeps a
                                        // single handler when a read failed before that.
                                        getScheduleTimer.Elapsed -= this.CloseAlert;
                                        getScheduleTimer.Elapsed += this.CloseAlert;
                                        getScheduleTimer.Start();
                                        // Awaited, so DisplayModeController, which stops the
                                        // timer, runs only after the read completes.
                                        await Models.Schedule.Instance.ReadScheduleFromPumpAsync(true);
                                    }

                                    // Runs after the schedule read so the cached bank can be used
                                    // instead of a second pump read.
                                    await this.CheckAndroidResetConditionAsync();
                                    this.DisplayModeController();
                                }
                                else
                                {
                                    // Logs the first six bytes of AppUniqueId in hex; fewer than
                                    // six bytes would throw here and end in the general catch
                                    // below.
                                    Log.Info($"(Scan Controller) Could not Authenticate device unique ID: {Settings.AppUniqueId[0]:X2} {Settings.AppUniqueId[1]:X2} {Settings.AppUniqueId[2]:X2} {Settings.AppUniqueId[3]:X2} {Settings.AppUniqueId[4]:X2} {Settings.AppUniqueId[5]:X2}");
                                    this.PresentErrorModal(Strings.AlertAuthFailedTitle, Strings.AlertAuthFailedMessage, "");
                                }
                            }
                            else
                            {
                                Log.Info("(ScanController) Could not connect - Connected returned false");
                                // A false scan result means no pump connected; the extra help text
                                // is shown in upper case.
                                this.PresentErrorModal(Strings.ScanPumpNotFound, Strings.ScanPumpNotFoundInfo, Strings.ScanPumpNotFoundExtraHelp.ToUpper());
                            }
                        }
                    }
                    catch (DeviceConnectionException connectEx)
                    {
                        Log.Info($"(ScanController) Could not connect - Device Connection Exception {connectEx.Message}");
                        PresentErrorModal(Strings.CouldNotConnectTitle, Strings.ScanPumpNotFoundInfo, "");
                    }
                    catch (DeviceDiscoverException discoverEx)
                    {
                        Log.Info($"(ScanController) Adapter in wrong state: {discoverEx.Message}");
                        PresentErrorModal(Strings.ScanPumpNotFound, Strings.ScanPumpNotFoundInfo, Strings.ScanPumpNotFoundExtraHelp.ToUpper());
                    }
                    catch (Exception ex)
                    {
                        // Bluetooth being off is recognised only by the exact message
                        // "BluetoothOff"; every other exception gets the pump-not-found modal.
                        if (ex.Message.Equals("BluetoothOff"))
                        {
                            Log.Warning("(ScanController) Bluetooth Off exception caught");

                            PresentErrorModal(Strings.BluetoothOffTitle, Strings.ScanControllerBluetoothOffAlert, Strings.ScanPumpNotFoundExtraHelp.ToUpper());
                        }
                        else
                        {
                            Log.Warning($"(ScanController) Exception: {ex.Source} {ex.Message}");
                            PresentErrorModal(Strings.ScanPumpNotFound, Strings.ScanPumpNotFoundInfo, Strings.ScanPumpNotFoundExtraHelp.ToUpper());
                        }
                    }

                    //resubscribe scanButton when returning to scan controller
                    Log.Verbose("(ScanController) Resubscribing scan button");
                    // The handler goes back only while the scan child is shown; with the debug
                    // console showing, DisplayModeController has attached
                    // PresentModeControllerHandler instead, so the next tap continues to the mode
                    // screen.
                    if (currentChildModeController is ScanChildController && !_scanButtonSubscribed)
                    {
                        this.scanButton.Actioned += this.ScanButtonTapped;
                        _scanButtonSubscribed = true;                        
                    }
                }
            }
            else
            {
                Log.Info("(ScanController) Bluetooth permission required");
                this.PresentErrorModal(Strings.BluetoothPermissionsRequired, Strings.ScanControllerLocationPermissionReqd, Strings.BluetoothPermissionsHelp);
            }
        }

        /// <summary>
        /// Returns the index OpenAsync reports for the chosen button; the negative answer is the
        /// primary button.
        /// </summary>
        private async Task<int> ShowExternalControllerAlertAsync()
        {
            Log.Debug("(ScanController) Show external controller alert");
            return await this.OpenAsync(new Alert
            {
                Title = Strings.ScanControllerMinSpeedAlertTitle,
                Message = Strings.ScanControllerMinSpeedAlertMessage,
                Mode = AlertMode.Standard,
                PrimaryButton = Strings.AlertButtonNegative,
                SecondaryButtons = new[] { Strings.AlertButtonPositive }
            });
        }

        /// <summary>
        /// Attached by DisplayModeController when the debug console is shown; it detaches itself
        /// after switching, so it acts once.
        /// </summary>
        private void PresentModeControllerHandler(object sender, EventArgs e)
        {
            Log.Info("(ScanController) Present Mode Controller");
            PresentModeController();
            this.scanButton.Actioned -= this.PresentModeControllerHandler;
        }


        /// <summary>
        /// Puts the scan child back in the child area when the debug console closes.
        /// </summary>
        private void CloseDebugConsoleHandler(object sender, CloseDebugEventArgs e)
        {
            this.ShowDefaultChild();
        }

        /// <summary>
        /// Elapsed handler of getScheduleTimer; it runs on a timer thread and closes an alert only
        /// once the schedule alert has been created.
        /// </summary>
        private void CloseAlert(object sender, EventArgs e)
        {
            Log.Debug("Alert closed from timeout. ");
            if (gettingScheduleDataAlert != null)
            {
                Alert.Close();
            }
        }

        /// <summary>
        /// States that leave Bluetooth unusable also drop the pump connection; in both groups the
        /// button's Enabled value is derived from BluetoothPumpAvailable.
        /// </summary>
        private void BLEStateChangeHandler(object sender, BluetoothStateChangedArgs e)
        {
            Log.Debug($"(Scan Controller) BLE EVENT: State Changed, was: {e.OldState}, now: {e.NewState}");
            switch (e.NewState)
            {
                case BluetoothState.Unavailable:
                case BluetoothState.Unauthorized:
                case BluetoothState.TurningOff:
                case BluetoothState.Off:
                    this.scanButton.Enabled = !Settings.BluetoothPumpAvailable;
                    BluetoothManager.DisconnectFromPriralin(false);
                    break;
                case BluetoothState.Unknown:
                case BluetoothState.TurningOn:
                case BluetoothState.On:
                    this.scanButton.Enabled = Settings.BluetoothPumpAvailable;
                    break;
            }
        }

        /// <summary>
        /// A lost connection disconnects, resets the button to Scan and reattaches the tap handler
        /// if a scan left it detached, so the user can scan again.
        /// </summary>
        private void BLEConnectionLostHandler(object sender, DeviceErrorEventArgs e)
        {
            Log.Debug($"(Scan Controller) BLE EVENT: Connection Lost: {e.ErrorMessage}");
            BluetoothManager.DisconnectFromPriralin(false);
            Async.DoOnMain(() =>
            {
                this.scanButton.StopSpinner();
                this.scanButton.Selected = false;
                this.scanButton.Text = Strings.ScanButtonLabelScan;
            });
            if (!_scanButtonSubscribed)
            {
                this.scanButton.Actioned += this.ScanButtonTapped;
                _scanButtonSubscribed = true;
            }
        }

        /// <summary>
        /// Same recovery as for a lost connection, for a reported disconnect.
        /// </summary>
        private void BLEDeviceDisconnectedHandler(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            Log.Debug($"(Scan Controller) BLE EVENT: DeviceDisconnected: {e.Device.Name}");
            BluetoothManager.DisconnectFromPriralin(false);
            Async.DoOnMain(() =>
            {
                this.scanButton.StopSpinner();
                this.scanButton.Selected = false;
                this.scanButton.Text = Strings.ScanButtonLabelScan;
            });
            if (!_scanButtonSubscribed)
            {
                this.scanButton.Actioned += this.ScanButtonTapped;
                _scanButtonSubscribed = true;
            }
        }


        /// <summary>
        /// Chooses how to leave the scan. Schedule mode without the debug console stops the timer,
        /// drops its handler and closes the schedule alert before switching. With the debug console
        /// shown, the button becomes a continue button instead. Any other case switches at once.
        /// </summary>
        private void DisplayModeController()
        {
            if (PumpSettings.CurrentPumpMode == PumpSettings.PumpMode.Schedule && !(this.currentChildModeController is DebugConsoleController))
            {
                getScheduleTimer.Stop();
                // Removing the handler here pairs with the add in ScanButtonTapped, so a completed
                // schedule read leaves none behind.
                getScheduleTimer.Elapsed -= this.CloseAlert;
                if (gettingScheduleDataAlert != null)
                {
                    Alert.Close();
                }
                this.PresentModeController();
            }
            else if (this.currentChildModeController is DebugConsoleController)
            {
                Async.DoOnMain(() =>
                {
                    this.scanButton.StopSpinner();
                    this.scanButton.Text = Strings.ModeFaultContinue;
                    this.scanButton.Selected = false;
                    this.scanButton.Enabled = true;
                });
                // The scan handler stays detached here, so the next tap runs only
                // PresentModeControllerHandler.
                this.scanButton.Actioned += this.PresentModeControllerHandler;
            }
            else
            {
                this.PresentModeController();
            }
        }

        /// <summary>
        /// Fills Settings and PumpSettings with defaults in place of pump reads, then leaves
        /// through DisplayModeController; with manual mode set, that skips the schedule branch.
        /// </summary>
        private void LoadFakeDataAndDisplayModeController()
        {
            if (Settings.PumpModel == null || Settings.PumpModel == PumpSettings.PumpModel.Unknown)
            {
                Settings.PumpModel = PumpSettings.PumpModel.PM400BT;
            }

            // Zero marks a speed as unset, so stored values survive: a MaxBackwashSpeed of 9 stays
            // 9, and 0 becomes 7.
            if (Settings.MaxBackwashSpeed == 0) { Settings.MaxBackwashSpeed = 7; }
            if (Settings.MinBackwashSpeed == 0) { Settings.MinBackwashSpeed = 5; }
            if (Settings.MaxAndPrimeSpeed == 0) { Settings.MaxAndPrimeSpeed = 7; }
            // Both versions are replaced together when either is null or shorter than two
            // characters; a PCBVersion of "1" with a FirmwareVersion of "2.0" gives "1.0" and
            // "0.3".
            if (Settings.PCBVersion == null ||
                Settings.FirmwareVersion == null ||
                Settings.PCBVersion.Length < 2 ||
                Settings.FirmwareVersion.Length < 2)
            {
                Settings.PCBVersion = "1.0";
                Settings.FirmwareVersion = "0.3";
            }
            // Stored as false so the next tap skips the Bluetooth path until OnViewLoadedShared
            // sets it back to true.
            Settings.BluetoothPumpAvailable = false;

            PumpSettings.BLEError = null;

            PumpSettings.MotorFaultFound = MotorFault.FaultStatus.None;

            PumpSettings.CurrentSpeed = 0;

            PumpSettings.CurrentManualSpeed = 0;

            PumpSettings.CurrentPumpMode = PumpSettings.PumpMode.Manual;

            // Supplies schedule data without reading the pump.
            Models.Schedule.Instance.PopulateFakeData();

            this.DisplayModeController();
        }

        /// <summary>
        /// Asks whether to flip fake-pump mode, worded for the current state; only a response of 1
        /// changes the setting, and any other response leaves it. Being async void, it is started
        /// from the long-click handler without waiting.
        /// </summary>
        private async void DisplayFakePumpAlert()
        {
            if (Settings.FakePumpModeEnabled)
            {
                var response = await this.OpenAsync(new Alert
                {
                    Title = Strings.FakePumpAlertTitle,
                    Message = Strings.FakePumpDisableMessage,
                    PrimaryButton = Strings.AlertButtonCancel,
                    SecondaryButtons = new[] { Strings.FakePumpDisableButton }
                });

                if (response == 1)
                {
                    Settings.FakePumpModeEnabled = false;
                }
            }
            else
            {
                var response = await this.OpenAsync(new Alert
                {
                    Title = Strings.FakePumpAlertTitle,
                    Message = Strings.FakePumpEnableMessage,
                    PrimaryButton = Strings.AlertButtonCancel,
                    SecondaryButtons = new[] { Strings.FakePumpEnableButton }
                });

                if (response == 1)
                {
                    Settings.FakePumpModeEnabled = true;
                }
            }

        }

        #region Native Layout

        /// <summary>
        /// Lays out the views built in OnViewLoadedShared: a full-screen scroll view holding the
        /// child container, with the scan button, version label and fake-pump button placed over
        /// it.
        /// </summary>
        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            var scrollView = new ScrollView(Activity);
            View.AddView(scrollView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            var verticalLayout = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            scrollView.AddView(verticalLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            FrameLayout frm = new FrameLayout(Activity);

            frm.AddView(this.childContainer.AsNative(), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config =>
            {
                config.Gravity = GravityFlags.CenterHorizontal;
            });

            verticalLayout.AddView(frm, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config =>
            {
            });

            // The spinner wrapper, not scanButton itself, is added; it is pinned to the bottom
            // with padding on both sides and below.
            View.AddView(scanSpinnerButton, ViewGroup.LayoutParams.MatchParent,
                         BigButton.DefaultHeight, config =>
                         {
                             config.Gravity = GravityFlags.Bottom;
                             config.SetMargins(Constants.Padding, 0, Constants.Padding, Constants.Padding);
                         });

            View.AddView(this.versionLabel.AsNative(), ViewGroup.LayoutParams.WrapContent,
             ViewGroup.LayoutParams.WrapContent, config =>
             {
                 config.Gravity = GravityFlags.Right | GravityFlags.Bottom;
                 config.SetMargins(0, 0, DroidExtensions.dp(4), DroidExtensions.dp(2));
             });

            View.AddView(this.fakePumpModeButton.AsNative(), ViewGroup.LayoutParams.WrapContent,
             ViewGroup.LayoutParams.WrapContent, config =>
             {
                 config.Gravity = GravityFlags.Right | GravityFlags.Top;
             });

            // The fake-pump toggle responds only to a long press; no tap handler is set.
            fakePumpModeButton.LongClick += (sender, e) =>
            {
                this.DisplayFakePumpAlert();
            };

        }

        public override void OnViewDisappearedNative(bool animated)
        {
            base.OnViewDisappearedNative(animated);
        }

        #endregion

        /// <summary>
        /// Each appearance subscribes the Bluetooth handlers, logs the app version and sets the log
        /// levels.
        /// </summary>
        public override void OnViewAppearedShared(bool animated)
        {
            Log.Debug("(ScanController) OnViewAppearedShared");

            this.SubscribeBluetoothEvents();
            Version version = AppInfo.Version;
            Log.Info($"Login Started:  App Version: {Math.Max(version.Major, 0)}.{Math.Max(version.Minor, 0)} (Build {Math.Max(version.Build, 0)})");

            Log.Info($"LogDNA Enabled? {LogDNADynamicWrapper.LogDNAEnabled}");
            Log.GlobalMinimumLogLevel = LogEventLevel.Information;
            // The upload level is the more verbose of Information and the stored override: an
            // override of Debug gives Debug, an override of Warning still gives Information, and
            // no override gives Information.
            LogDNADynamicWrapper.MinLogLevel = Settings.LogDNALevelOverride == null ? LogEventLevel.Information : LogEventLevel.Information > Settings.LogDNALevelOverride ? Settings.LogDNALevelOverride.Value : LogEventLevel.Information;
            Log.Debug($"Global Dynamic Min Log Level: {Log.GlobalMinimumLogLevel}, Settings.LogLevelOverride: {(Settings.LogDNALevelOverride == null ? "NULL" : Settings.LogDNALevelOverride.ToString())}, LogDNA Dynamic Min Log Level: {LogDNADynamicWrapper.MinLogLevel}");
            Log.Debug($"Device Culture: {Localisation.GetDeviceCultureInfo().Name}");

            base.OnViewAppearedShared(animated);
        }

        /// <summary>
        /// Detaches the scan handler and clears the flag, so the add in OnViewLoadedShared on a
        /// reload starts from one handler.
        /// </summary>
        public override void OnViewUnloadedShared()
        {
            Log.Info("(Scan Controller) OnViewUnloadedShared ==> Unsubscribe UI events");
            this.scanButton.Actioned -= this.ScanButtonTapped;
            _scanButtonSubscribed = false;

            base.OnViewUnloadedShared();
        }
        public override void OnViewUnloadedNative()
        {
            base.OnViewUnloadedNative();
        }

        public override void OnViewDisappearingNative(bool animated)
        {
            base.OnViewDisappearingNative(animated);
        }

        public override void OnViewDisappearingShared(bool animated)
        {
            Log.Debug("(ScanController) OnViewDisappearingShared");
            // Pairs with the subscribe in OnViewAppearedShared, so Bluetooth events stop reaching
            // this screen while it is hidden.
            this.UnsubscribeBluetoothEvents();

            base.OnViewDisappearingShared(animated);
        }
        /// <summary>
        /// Acts only after a reset tap. Bank 0 comes from the cached schedule bytes in schedule
        /// mode, or otherwise from the pump, and a first byte equal to the marker value sets
        /// BLEError to NotReset.
        /// </summary>
        private async Task CheckAndroidResetConditionAsync()
        {
            if (Settings.ResetButtonTapped)
            {
                byte[] datab = null;
                if (PumpSettings.CurrentPumpMode == PumpSettings.PumpMode.Schedule &&
                    Models.Schedule.Instance.OriginalByteData != null) //use the original cache first
                {
                    datab = Models.Schedule.Instance.OriginalByteData[0];
                }
                if (datab == null)  // if no schedule data
                {
                    datab = await PumpSchedule.GetOneScheduleDataBankAsync(0);
                }

                if (datab[0] == 0xaa) //initialised, but schedule active bit not set
                {
                    PumpSettings.BLEError = BLEConnectionProblemEventArgs.BLEErrorType.NotReset;
                }

                Log.Debug($"Check Android Reset Condition - BLE Error {(PumpSettings.BLEError == null ? "null" : PumpSettings.BLEError.ToString())}, check byte 0x{datab[0]:X2}");

                // Cleared only when the steps above complete; an exception from the pump read
                // leaves the flag set, so the check runs again on the next connect.
                Settings.ResetButtonTapped = false;
            }
        }

        /// <summary>
        /// Shows the scan child in the child area; it is created once and reused afterwards.
        /// </summary>
        private void ShowDefaultChild()
        {
            ViewController controller;
            Boolean scanChildControllerCreated = false;

            if (this.scanChildController == null)
            {
                this.scanChildController = new ScanChildController(Activity);
                scanChildControllerCreated = true;
            }
            controller = this.scanChildController;

            var view = this.childContainer.AsNative<XContainerView>();
            view.RemoveAllViews();

            // The child's non-public ViewWillAppear and ViewDidAppear are invoked by reflection
            // around adding its view, and only for a newly created child; each must exist as a
            // non-public instance method taking one bool, or GetMethod returns null and Invoke
            // throws.
            if (scanChildControllerCreated)
            {
                Type cType = controller.GetType();
                MethodInfo viewWillAppear = cType.GetMethod("ViewWillAppear", BindingFlags.NonPublic | BindingFlags.Instance);
                viewWillAppear.Invoke(controller, new Object[] { false }); // Execute method
            }

            view.AddView(controller.View, Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent);

            if (scanChildControllerCreated)
            {
                Type cType = controller.GetType();
                MethodInfo viewDidAppear = cType.GetMethod("ViewDidAppear", BindingFlags.NonPublic | BindingFlags.Instance);
                viewDidAppear.Invoke(controller, new Object[] { false }); // Execute method
            }

            // Recorded last, so ShowPumpInfoInChild, DisplayModeController and the resubscribe
            // check see the scan child.
            this.currentChildModeController = controller;
        }
    }
}
