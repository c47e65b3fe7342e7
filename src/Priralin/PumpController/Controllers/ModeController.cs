/*
 * Runs the main pump screen: a header with a logo and settings button, a rounded pump-info panel,
 * a slot that holds either the manual or the schedule mode child controller, and one large button
 * that switches the pump's mode. OnViewLoadedShared builds the views and picks the first child
 * from PumpSettings.CurrentPumpMode, and OnViewLoadedNative then places them in a vertical layout.
 * While visible, the screen listens to Bluetooth state, connection and pump-fault events. Any
 * Bluetooth error or motor fault unsubscribes, usually disconnects, and swaps the child slot for a
 * fault view. On first appearance, a one-shot timer asks the user once for a minimum-speed choice.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Plugin.BLE.Abstractions.Contracts;
using System;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using static WelbeBex.Xplat.Async;
using Android.Support.V4.Content;
using static Android.Widget.LinearLayout;
using System.Reflection;
using System.Timers;
using static Android.Provider.Settings;
using Priralin.PumpController.Models;
using Priralin.PumpController.Views;
using Droid = WelbeBex.Xplat.UI.Droid;

namespace Priralin.PumpController.Controllers
{
    /// <summary>
    /// Screen controller that owns the mode child controllers, the pump-info child and the mode
    /// button, and reacts to Bluetooth and pump-fault events while shown.
    /// </summary>
    public class ModeController : ViewController
    {
        /// <summary>
        /// Views created in OnViewLoadedShared and placed on screen in OnViewLoadedNative; the two
        /// holders have their content replaced by the helper methods at the end of the class.
        /// </summary>
        private IContainerView backgroundHalfFill;
        private IContainerView pumpInfoHolder;
        private IContainerView childModeControllerHolder;

        /// <summary>
        /// The manual or schedule child currently in the slot; it is never set to the fault
        /// controller, so it still names the mode child while a fault is shown.
        /// </summary>
        ViewController currentChildModeController;

        /// <summary>
        /// Child controllers are created on first use and then reused, so each keeps its state
        /// across mode switches.
        /// </summary>
        ScheduleModeController scheduleModeController;
        ManualModeController manualModeController;
        ModePumpInfoController pumpInfoController;
        ModePumpFaultController faultController;
        BigButton modeSwitchButton;

        /// <summary>
        /// Guards SubscribeToBLEEvents so handlers are not attached twice when both the appear hook
        /// and ScheduleSettingsDisappeared run.
        /// </summary>
        bool _subscribedToBluetoothEvents = false;

        /// <summary>
        /// True while the fault view fills the child slot; DisplayErrors checks it so the fault
        /// view is not swapped in a second time, and ToggleFaultModeController flips it on each
        /// call.
        /// </summary>
        bool _faultControllerShown = false;


        public ModeController(Android.App.Activity activity) : base(activity)
        {

        }



        /// <summary>
        /// Creates all shared views and handlers; the two holders must exist before
        /// ToggleModeControllers and GetPumpInfo fill them at the end.
        /// </summary>
        public override void OnViewLoadedShared()
        {
            Log.Info("(ModeController) OnViewLoadedShared");
            base.OnViewLoadedShared();


            var titleView = this.CreateView<IImageView>(view =>
            {
                view.Image = Image.FromBundle("title_logo");
                NavigationItem.TitleView = view;
            });

            NavigationItem.RightBarButtonItem = new XBarButtonItem()
            {
                Image = Image.FromBundle("icon_settings")
            };

            NavigationItem.RightBarButtonItem.Actioned += SettingsButtonTapped;

            backgroundHalfFill = this.CreateView<IContainerView>(view =>
            {
                view.BackgroundColour = BrandColour.AlternateBackground;
            });

            pumpInfoHolder = this.CreateView<IContainerView>(view =>
            {
                view.BackgroundColour = BrandColour.PumpInfoBackground;
            });

            childModeControllerHolder = this.CreateView<IContainerView>(view =>
            {

            });

            modeSwitchButton = this.CreateView<BigButton>(view =>
            {
                // The label names the mode the button will switch to, so Schedule shows the manual
                // label; a null or manual mode shows the schedule label.
                view.Text = PumpSettings.CurrentPumpMode == PumpSettings.PumpMode.Schedule ? Whitelabel.Strings.ModeSwitchButtonLabelManual : Whitelabel.Strings.ModeSwitchButtonLabelSchedule;

                view.Actioned += SwitchModeHandler;
                view.Filled = false;
            });

            // One-shot 1-second timer (AutoReset false) started from OnViewAppearedShared only
            // while no minimum speed has been chosen.
            CheckMinSpeedTimer = new Timer(1000);
            CheckMinSpeedTimer.Elapsed += CheckMinSpeedTimer_Elapsed;
            CheckMinSpeedTimer.AutoReset = false;

            // The mode child is picked first, then the pump-info panel is attached; both add
            // native views to the holders.
            ToggleModeControllers();
            GetPumpInfo();

        }



        /// <summary>
        /// Removes only the button handlers. Bluetooth handlers are removed earlier, in
        /// OnViewDisappearingShared.
        /// </summary>
        public override void OnViewUnloadedShared()
        {
            Log.Debug("(ModeController) OnViewUnloaded Shared ==> Unsubscribe button Events");
            NavigationItem.RightBarButtonItem.Actioned -= SettingsButtonTapped;
            modeSwitchButton.Actioned -= SwitchModeHandler;

            base.OnViewUnloadedShared();
        }

        /// <summary>
        /// Each disappearance, including a push to the settings screen, drops the Bluetooth
        /// handlers; OnViewAppearedShared attaches them again.
        /// </summary>
        public override void OnViewDisappearingShared(bool animated)
        {
            Log.Debug("(ModeController) OnViewDisappearing Shared ==> Unsubscribe bluetooth Events");
            UnSubscribeToBLEEvents();
            base.OnViewDisappearingShared(animated);
        }

        public override void OnViewAppearingShared(bool animated)
        {
            Log.Debug("(ModeController) OnViewAppearingShared");

            base.OnViewAppearingShared(animated);

            // Forwards an appeared call to the mode child so it refreshes when this screen is
            // shown again; no animation is requested.
            currentChildModeController?.OnViewAppearedShared(false);
        }

        public override void OnViewAppearedShared(bool animated)
        {
            Log.Debug("(ModeController) OnViewAppearedShared");

            // Subscribing before DisplayErrors means an error that arrives afterwards is still
            // caught by the handlers. Errors already kept in PumpSettings are shown at once.
            SubscribeToBLEEvents();
            DisplayErrors();


            // The timer is null only before OnViewLoadedShared has run; after a choice is stored,
            // MinSpeedSet stays true and the prompt is not shown again.
            if (CheckMinSpeedTimer != null && !Settings.MinSpeedSet)
            {
                CheckMinSpeedTimer.Start();

            }

            base.OnViewAppearedShared(animated);
        }


        /// <summary>
        /// Async void event handler: the UI is swapped only when TogglePumpModeAsync reports
        /// success, so the child shown keeps matching the mode written to the pump.
        /// </summary>
        private async void SwitchModeHandler(object sender, EventArgs e)
        {
            if (await TogglePumpModeAsync())
            {
                ToggleModeControllers();

                // The label is taken from the type of the new child rather than from PumpSettings,
                // so it follows whatever ToggleModeControllers chose.
                if (currentChildModeController is ManualModeController)
                {
                    modeSwitchButton.Text = Whitelabel.Strings.ModeSwitchButtonLabelSchedule;

                }
                else
                {
                    modeSwitchButton.Text = Whitelabel.Strings.ModeSwitchButtonLabelManual;
                }


                // The newly inserted child gets an appeared call so it can load its data for the
                // new mode.
                currentChildModeController?.OnViewAppearedShared(false);
            }
            else
            {
                Log.Warning("Mode Change: Could Not Write to Pump");

            }
        }

        /// <summary>
        /// Attached by BLEErrorHandler in place of SwitchModeHandler; replaces the whole navigation
        /// root with a fresh scan screen.
        /// </summary>
        private void ReturnToScanControllerHandler(object sender, EventArgs e)
        {
            App.Instance.SwitchToRootController(new ScanController(Activity));
        }
        /// <summary>
        /// Calls ToggleFaultModeController with its default texts; when the fault view is shown
        /// this swaps the mode child back, and the texts are used only if the fault controller has
        /// not been created yet.
        /// </summary>
        private void DismissFaultControllerHandler(object sender, EventArgs e)
        {
            ToggleFaultModeController("Pump Fault", "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer.");
        }

        /// <summary>
        /// Pushes settings with animation; the Bluetooth unsubscribe happens through
        /// OnViewDisappearingShared, not here.
        /// </summary>
        private void SettingsButtonTapped(object sender, EventArgs e)
        {

            Log.Debug("(ModeController) Settings Button Tapped ==> Unsubscribing Bluetooth Events");
            NavigationController.PushController(new SettingsController(Activity), true);
        }
        /// <summary>
        /// Raised on a timer thread after the 17-second limit in TogglePumpModeAsync and closes
        /// whatever alert is open.
        /// </summary>
        private void CloseAlertHandler(object sender, System.EventArgs e)
        {
            Log.Debug("Alert closed from timeout. ");
            WelbeBex.Xplat.UI.Alert.Close();
        }

        /// <summary>
        /// Re-attaches the Bluetooth handlers and re-checks stored errors; calling it repeatedly is
        /// harmless because SubscribeToBLEEvents checks its flag.
        /// </summary>
        private void ScheduleSettingsDisappeared(object sender, ParentViewDisappearingArgs e)
        {
            SubscribeToBLEEvents();
            DisplayErrors();
        }

        Timer CheckMinSpeedTimer;
        /// <summary>
        /// Runs on a thread-pool thread, so the alert is built and shown inside DoOnMain.
        /// </summary>
        private void CheckMinSpeedTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

            // Stop is called even though AutoReset is false, so a later Start from
            // OnViewAppearedShared begins a fresh 1-second wait.
            CheckMinSpeedTimer.Stop();
            if (!Settings.MinSpeedSet)
            {

                Log.Debug("(ModeController) Min speed not set. Setting…");
                DoOnMain(async () =>
                {


                    WelbeBex.Xplat.UI.Alert minSpeedAlert = new WelbeBex.Xplat.UI.Alert()
                    {
                        Title = Whitelabel.Strings.ScanControllerMinSpeedAlertTitle,
                        Message = Whitelabel.Strings.ScanControllerMinSpeedAlertMessage,
                        Mode = WelbeBex.Xplat.UI.AlertMode.Normal,
                        PrimaryButton = Whitelabel.Strings.AlertButtonNegative,
                        SecondaryButtons = new WelbeBex.Xplat.UI.Alert.Button[]
                        {
                            Whitelabel.Strings.AlertButtonPositive
                        },
                    };

                    // OpenAsync returns the index of the pressed button; 0 is the primary button,
                    // here labelled with the negative text.
                    var result = await minSpeedAlert.OpenAsync(this);

                    // Worked values: the negative button (result 0) gives 0; the positive button
                    // gives 1 on a PM400BT or SP400BT and 2 on any other model.
                    Settings.MinSpeed = result == 0 ? 0 :
                        Settings.PumpModel == PumpSettings.PumpModel.PM400BT || Settings.PumpModel == PumpSettings.PumpModel.SP400BT ? 1 : 2;

                    // Set for either answer, so the prompt is shown only once until the flag is
                    // cleared elsewhere.
                    Settings.MinSpeedSet = true;
                });
            }
            else
            {
                Log.Debug($"(ModeController) Min speed Set. Min Speed == {Settings.MinSpeed}");

            }

        }


        /// <summary>
        /// Shows errors kept in PumpSettings. A motor fault is handled before any Bluetooth error,
        /// and a Bluetooth error is shown only when there is no motor fault, so the fault view is
        /// swapped in once.
        /// </summary>
        private void DisplayErrors()
        {
            // The errors stay in PumpSettings: shown once, they stay shown when the screen appears again.
            if (_faultControllerShown) return;

            Log.Verbose($"(ModeController) PumpSettings.MotorFault = {PumpSettings.MotorFaultFound}");

            // PumpFaultHandler unsubscribes, disconnects and shows the fault view with the fault's
            // name and help text.
            if (PumpSettings.MotorFaultFound != MotorFault.FaultStatus.None)
                PumpFaultHandler($"{MotorFault.GetFaultName(PumpSettings.MotorFaultFound)}", $"{MotorFault.GetFaultHelp(PumpSettings.MotorFaultFound)}");

            Log.Verbose($"(ModeController) PumpSettings.BLEError = {PumpSettings.BLEError}");
            // Each BLEError value maps to its own title and message; values not listed fall
            // through to default and show nothing.
            if (PumpSettings.MotorFaultFound == MotorFault.FaultStatus.None && PumpSettings.BLEError != null)
            {
                switch (PumpSettings.BLEError)
                {
                    case BLEConnectionProblemEventArgs.BLEErrorType.StateChange:
                        BLEErrorHandler(Whitelabel.Strings.ModeFaultBluetoothTurnedOffTitle, Whitelabel.Strings.ModeFaultBluetoothTurnedOffMessage);
                        break;
                    case BLEConnectionProblemEventArgs.BLEErrorType.ConnectionLost:
                        BLEErrorHandler(Whitelabel.Strings.ModeFaultConnectionLostTitle, Whitelabel.Strings.ModeFaultMessage);
                        break;
                    case BLEConnectionProblemEventArgs.BLEErrorType.DeviceDisconnected:
                        BLEErrorHandler(Whitelabel.Strings.ModeFaultDisconnectedTitle, Whitelabel.Strings.ModeFaultMessage);
                        break;
                    case BLEConnectionProblemEventArgs.BLEErrorType.NotReset:
                        // The help text has the two characters "/n" turned into real line breaks.
                        // Passing false keeps the Bluetooth connection open for this case.
                        BLEErrorHandler(Whitelabel.Strings.ModePumpFaultNotReset, Whitelabel.Strings.ModePumpFaultNotResetHelp.Replace("/n", "\n"), false);
                        // BLEErrorHandler has just wired the button to return to the scan screen;
                        // this rewires it to open settings instead, while its label stays the
                        // continue text.
                        modeSwitchButton.Actioned -= ReturnToScanControllerHandler;
                        modeSwitchButton.Actioned += SettingsButtonTapped;
                        break;

                    default:
                        break;
                }

            }


        }


        #region Bluetooth



        /// <summary>
        /// Attaches the three adapter-level handlers plus exactly one of the two fault sources,
        /// then marks the subscription as done.
        /// </summary>
        void SubscribeToBLEEvents()
        {
            if (!_subscribedToBluetoothEvents)
            {
                Log.Info("(ModeController) OnViewAppeared Shared -> Subscribe bluetooth Events");


                BluetoothManager.Instance.Current.StateChanged += BLEStateChangeHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost += BLEConnectionLostHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceDisconnected += BLEDeviceDisconnectedHandler;

                //If there was an error subscribing to polling the fault characteristic, try to poll it ourselves
                if (BluetoothManager.Instance.FaultCharacteristic_SubscribeError)
                {
                    // When the notify subscription failed, BluetoothManager polls the fault value
                    // and raises MotorFault, which is handled here instead.
                    BluetoothManager.Instance.MotorFault += PumpPolledFaultEventHandler;
                }
                //Otherwise, listen for push notifications
                else if (BluetoothManager.Instance.PumpFaultCharacteristic != null && BluetoothManager.Instance.PumpFaultCharacteristic.CanUpdate)
                {
                    // Push path: taken only when the characteristic exists and supports updates;
                    // otherwise no fault events are received.
                    BluetoothManager.Instance.PumpFaultCharacteristic.ValueUpdated += PumpFaultEventHandler;
                }
                _subscribedToBluetoothEvents = true;
            }
        }


        /// <summary>
        /// Mirrors SubscribeToBLEEvents branch for branch so the same fault source is detached. It
        /// runs without checking the flag; removing a handler that is not attached leaves the event
        /// unchanged.
        /// </summary>
        void UnSubscribeToBLEEvents()
        {
            BluetoothManager.Instance.Current.StateChanged -= BLEStateChangeHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost -= BLEConnectionLostHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceDisconnected -= BLEDeviceDisconnectedHandler;

            //If we're polling the fault characteristic, unsubscribe from polling events
            if (BluetoothManager.Instance.FaultCharacteristic_SubscribeError)
            {
                BluetoothManager.Instance.MotorFault -= PumpPolledFaultEventHandler;
            }
            //Otherwise, stop listening for push notifications
            else if (BluetoothManager.Instance.PumpFaultCharacteristic != null && BluetoothManager.Instance.PumpFaultCharacteristic.CanUpdate)
            {
                BluetoothManager.Instance.PumpFaultCharacteristic.ValueUpdated -= PumpFaultEventHandler;
            }

            _subscribedToBluetoothEvents = false;
        }






        #region Actions

        /// <summary>
        /// Writes the opposite mode to the pump and returns true only when every awaited step
        /// succeeds; exceptions are logged and turned into false. Switching to schedule first makes
        /// sure the schedule has been read from the pump.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> TogglePumpModeAsync()
        {

            bool success = false;

            // With the fake pump mode setting on, no pump I/O happens and the UI switches as if
            // the write succeeded.
            if (Settings.FakePumpModeEnabled == true)
            {
                return true;
            }

            try
            {
                // An unknown mode is read from the pump first so the direction of the toggle can
                // be decided.
                if (PumpSettings.CurrentPumpMode == null)
                {
                    PumpSettings.CurrentPumpMode = await PumpCharacteristic.GetPumpModeAsync();
                }


                if (PumpSettings.CurrentPumpMode == PumpSettings.PumpMode.Manual)
                {
                    // A null first entry is taken to mean the schedule has not yet been read from
                    // the pump, so it is loaded before switching to schedule.
                    if (Models.Schedule.Instance.OriginalByteData[0] == null)
                    {

                        Log.Verbose("(ModeController) Getting schedule");

                        // A non-cancellable activity alert shown on the main thread blocks the
                        // user while the schedule is read.
                        DoOnMain(() =>
                        {
                            var getScheduleAlert = new WelbeBex.Xplat.UI.Alert()
                            {
                                Title = Whitelabel.Strings.GettingScheduleData,
                                Mode = WelbeBex.Xplat.UI.AlertMode.ActivityIndicator,
                                Cancellable = false
                            };




                            getScheduleAlert.Open(this);
                        });

                        // Safety timer: if the read has not finished after 17000 ms,
                        // CloseAlertHandler closes the alert. If an exception skips the cleanup
                        // below, this timer still closes the alert.
                        Timer getScheduleTimer = new Timer();
                        getScheduleTimer.Interval = 17000;
                        getScheduleTimer.Elapsed += CloseAlertHandler;
                        getScheduleTimer.AutoReset = false;
                        getScheduleTimer.Start();


                        // The pump's time is set only after a successful read, and a failure in
                        // either step leaves success false so the mode is not written.
                        success = await Models.Schedule.Instance.ReadScheduleFromPumpAsync(true);

                        if (success)
                        {
                            success = await Models.Schedule.Instance.SetPumpTimeIfNotSetAsync();
                        }

                        // Normal cleanup: stop the timer and detach its handler before closing the
                        // alert, so a late tick cannot close a later alert.
                        getScheduleTimer.Stop();
                        getScheduleTimer.Elapsed -= CloseAlertHandler;
                        WelbeBex.Xplat.UI.Alert.Close();
                    }
                    else
                    {
                        Log.Verbose("(ModeController) Already have schedule");
                        success = true;
                    }

                    if (success)
                    {
                        // The mode is written only after the schedule is known, either just read
                        // or already cached.
                        success = await PumpCharacteristic.WritePumpModeAsync(PumpSettings.PumpMode.Schedule);
                    }

                    if (success)
                    {
                        Log.Verbose("(ModeController) Setting pump to current schedule speed");
                        // Started without awaiting, so the returned result reflects the mode
                        // write, not the speed change.
                        Models.Schedule.Instance.SetPumpToCurrentScheduleSpeedAsync(false);
                    }


                }
                else
                {
                    // Manual direction: on success, the stored manual speed is pushed to the pump
                    // when it differs from the current speed.
                    success = await PumpCharacteristic.WritePumpModeAsync(PumpSettings.PumpMode.Manual);

                    if (success)
                    {
                        Log.Verbose($"Toggle Manual Speed: {PumpSettings.CurrentManualSpeed}, current speed: {PumpSettings.CurrentSpeed}, writing to pump? {PumpSettings.CurrentSpeed != PumpSettings.CurrentManualSpeed}");

                        //If the manual speed isn't the same as the current speed, write speed to pump
                        if (PumpSettings.CurrentSpeed != PumpSettings.CurrentManualSpeed)
                        {
                            // Not awaited; success keeps the value from the mode write.
                            PumpCharacteristic.WritePumpSpeedAsync(PumpSettings.CurrentManualSpeed, true);
                        }
                        else
                        {
                            success = true;
                        }
                    }
                }
            }
            catch (TimeoutException te)
            {
                Log.Warning($"(Mode Controller) Timeout writing mode {te.Message}");
                // Timeouts are caught separately only to log a distinct message; both catch blocks
                // return false.
                return false;
            }
            catch (Exception e)
            {
                Log.Warning($"(ModeController) TogglePumpMode exeption: {e.Message}");
                return false;
            }




            return success;
        }

        #endregion




        /// <summary>
        /// Only states that leave Bluetooth unusable (off, turning off, unavailable, unauthorized)
        /// trigger the error path; other states are ignored.
        /// </summary>
        private void BLEStateChangeHandler(object sender, Plugin.BLE.Abstractions.EventArgs.BluetoothStateChangedArgs e)
        {
            Log.Debug($"(Scan Controller) BLE State Changed, was: {e.OldState}, now: {e.NewState}");

            switch (e.NewState)
            {
                case BluetoothState.Off:
                case BluetoothState.TurningOff:
                case BluetoothState.Unavailable:
                case BluetoothState.Unauthorized:
                    BLEErrorHandler(Whitelabel.Strings.ModeFaultBluetoothTurnedOffTitle, Whitelabel.Strings.ModeFaultBluetoothTurnedOffMessage);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Both connection handlers show the same generic fault message and differ only in the
        /// title.
        /// </summary>
        private void BLEConnectionLostHandler(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceErrorEventArgs e)
        {
            Log.Warning($"(Mode Controller) BLE Connection Lost: {e.ErrorMessage}");

            BLEErrorHandler(Whitelabel.Strings.ModeFaultConnectionLostTitle, Whitelabel.Strings.ModeFaultMessage);
        }

        private void BLEDeviceDisconnectedHandler(object sender, Plugin.BLE.Abstractions.EventArgs.DeviceEventArgs e)
        {
            Log.Warning($"(Mode Controller) BLE DeviceDisconnected: {e.Device.Name}");

            BLEErrorHandler(Whitelabel.Strings.ModeFaultDisconnectedTitle, Whitelabel.Strings.ModeFaultMessage);
        }

        /// <summary>
        /// Common path for Bluetooth errors: detaches all handlers so no further events arrive,
        /// optionally disconnects, turns the mode button into a continue button leading to the scan
        /// screen, and shows the fault view.
        /// </summary>
        private void BLEErrorHandler(string title, string message, bool disconnect = true)
        {
            Log.Warning($"(Mode Controller) BLE General Error Handler, {title} {message}");

            UnSubscribeToBLEEvents();

            // Disconnects only when still connected and the caller allows it; the NotReset case
            // passes false.
            if (BluetoothManager.Instance.IsConnected && disconnect)
            {
                BluetoothManager.DisconnectFromPriralin(false);
            }

            // Swapping the handlers means a press no longer tries to write a mode to a pump that
            // is gone.
            modeSwitchButton.Actioned -= SwitchModeHandler;
            modeSwitchButton.Actioned += ReturnToScanControllerHandler;

            // The label change is posted to the main thread because these handlers can be raised
            // from Bluetooth callback threads.
            DoOnMain(() =>
            {
                modeSwitchButton.Text = Whitelabel.Strings.ModeFaultContinue;
            });
            ToggleFaultModeController(title, message);

        }



        /// <summary>
        /// Push-notified fault: the characteristic bytes are combined into one integer and cast to
        /// FaultStatus.
        /// </summary>
        private void PumpFaultEventHandler(object sender, Plugin.BLE.Abstractions.EventArgs.CharacteristicUpdatedEventArgs e)
        {
            MotorFault.FaultStatus fault = (MotorFault.FaultStatus)e.Characteristic.Value.CombineBytes();

            Log.Warning($"(Mode Controller) Pump Fault (push notify): {fault}");

            PumpFaultHandler($"{MotorFault.GetFaultName(fault)}", $"{MotorFault.GetFaultHelp(fault)}");

            // Only the push path sends this motor_fault analytics event; the polled path does not.
            App.Instance.SendAnalytics("motor_fault", "fault_name", MotorFault.GetFaultName(fault));

        }

        /// <summary>
        /// Polled fault from BluetoothManager; the event already carries a decoded FaultStatus.
        /// </summary>
        private void PumpPolledFaultEventHandler(object sender, PumpFaultEventArgs e)
        {
            MotorFault.FaultStatus fault = e.Fault;

            Log.Warning($"(Mode Controller) Pump Fault (polled): {fault}");

            PumpFaultHandler($"{MotorFault.GetFaultName(fault)}", $"{MotorFault.GetFaultHelp(fault)}");
        }

        /// <summary>
        /// Like BLEErrorHandler but always disconnects when connected, and it hides the mode button
        /// instead of rewiring it, leaving no button action while the fault view is shown.
        /// </summary>
        private void PumpFaultHandler(string title, string message)
        {
            Log.Warning($"(ModeController) PumpFaultHandler");

            UnSubscribeToBLEEvents();

            if (BluetoothManager.Instance.IsConnected)
            {
                BluetoothManager.DisconnectFromPriralin(false);
            }

            // The fault view is swapped in before the button is hidden, so the fault text is shown
            // even if hiding runs later on the main thread.
            ToggleFaultModeController(title, message);

            DoOnMain(() =>
            {
                modeSwitchButton.IsHidden = true;
            });

        }

        #endregion





        #region Native
        /// <summary>
        /// Places the views built in OnViewLoadedShared. The half-height fill is added first so it
        /// lies beneath the vertical layout added after it.
        /// </summary>
        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();

            // A 206 dp band across the top, drawn behind the rounded pump-info panel.
            backgroundHalfFill.AsNative<Droid.XContainerView>(view =>
            {
                View.AddView(view, ViewGroup.LayoutParams.MatchParent, Droid.DroidExtensions.dp(206), config => { });
            });

            var layout = new LinearLayout(Activity)
            {
                Orientation = Android.Widget.Orientation.Vertical
            };
            View.AddView(layout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            pumpInfoHolder.AsNative<Droid.XContainerView>(view =>
            {
                // The rounded background uses the colour set on this view in OnViewLoadedShared,
                // so that colour must be set before this runs.
                var background = new GradientDrawable();
                background.SetCornerRadius(Droid.DroidExtensions.dp(10));
                background.SetColor((Android.Graphics.Color)view.BackgroundColour);
                view.SetBackgroundDrawable(background);

                // Weight 1 lets the info panel take whatever height the child slot and button
                // leave in the vertical layout.
                layout.AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, config =>
                {
                    config.SetMargins(
                      Droid.DroidExtensions.dp(Constants.SideMargin),
                      Droid.DroidExtensions.dp(15),
                      Droid.DroidExtensions.dp(Constants.SideMargin),
                      0
                    );
                    config.Weight = 1;
                });
            });

            childModeControllerHolder.AsNative<Droid.XContainerView>(view =>
            {
                // The child slot uses its content's height and sits between the info panel and the
                // button.
                layout.AddView(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, config =>
                {
                    config.SetMargins(
                      2 * Constants.SideMargin, Droid.DroidExtensions.dp(12), 2 * Constants.SideMargin, 0);
                });

            });

            modeSwitchButton.AsNative<Droid.XTextButton>(view =>
            {
                // The mode button sits last, at BigButton.DefaultHeight, with equal padding on
                // every side.
                layout.AddView(view, ViewGroup.LayoutParams.MatchParent, BigButton.DefaultHeight, config =>
                {
                    config.SetMargins(
                      Constants.Padding,
                      Constants.Padding,
                      Constants.Padding,
                      Constants.Padding
                    );
                });
            });


        }

        #region Pages


        /// <summary>
        /// Picks the next mode child and puts its view into the slot. With no child yet, the pump
        /// mode decides, and a null or unknown mode gives manual. A schedule child is followed by
        /// manual, and anything else is followed by schedule.
        /// </summary>
        void ToggleModeControllers()
        {

            ViewController newController;
            bool animate = false;

            switch (currentChildModeController)
            {
                case null:
                    switch (PumpSettings.CurrentPumpMode)
                    {

                        case PumpSettings.PumpMode.Manual:
                            newController = manualModeController ?? (manualModeController = new ManualModeController(Activity));
                            break;
                        case PumpSettings.PumpMode.Schedule:
                            newController = scheduleModeController ?? (scheduleModeController = new ScheduleModeController(Activity));
                            break;
                        default:
                            newController = manualModeController ?? (manualModeController = new ManualModeController(Activity));
                            break;
                    }
                    break;
                case ScheduleModeController _:
                    newController = manualModeController ?? (manualModeController = new ManualModeController(Activity));
                    break;
                default:

                    newController = scheduleModeController ?? (scheduleModeController = new ScheduleModeController(Activity));
                    break;
            }

            var holder = childModeControllerHolder.AsNative<Droid.XContainerView>();

            // Clears the slot so only one child view is ever attached to it.
            holder.RemoveAllViews();


            // animate is false here, so the reflective ViewWillAppear and ViewDidAppear calls are
            // skipped and appearance is driven by OnViewAppearedShared instead.
            if (animate)
                newController.GetType().GetMethod("ViewWillAppear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(newController, new object[] { false });

            holder.AddView(newController.View, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            if (animate)
                newController.GetType().GetMethod("ViewDidAppear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(newController, new object[] { false });


            // Updated last, so SwitchModeHandler sees the new child when it sets the button label.
            currentChildModeController = newController;

        }

        /// <summary>
        /// Toggles the child slot between the fault view and the mode child. The title and message
        /// are used only when the fault controller is first created; later calls reuse that
        /// instance with its original texts.
        /// </summary>
        void ToggleFaultModeController(string title = "Pump Fault", string message = "Unplug for 1 minute and plug back in to reset, if problem persits, contact your neareast dealer.")
        {
            ViewController newController;
            bool animate = false;

            // The message is sent to analytics on every call, including calls that swap the mode
            // child back.
            App.Instance.SendAnalytics("pump_fault", "error_string", message);

            var oldController = currentChildModeController;

            // Before any mode child exists there is nothing to swap, so the call does nothing
            // apart from the analytics event.
            if (oldController == null)
            {
                return;
            }

            // The first call shows the fault view; a second call restores the mode child named by
            // currentChildModeController, which was never replaced by the fault controller.
            if (!_faultControllerShown)
            {
                newController = faultController ?? (faultController = new ModePumpFaultController(Activity, title, message));
                _faultControllerShown = true;
            }
            else
            {
                if (currentChildModeController is ManualModeController)
                {
                    newController = manualModeController ?? (manualModeController = new ManualModeController(Activity));
                }
                else
                {
                    newController = scheduleModeController ?? (scheduleModeController = new ScheduleModeController(Activity));
                }
                _faultControllerShown = false;
            }



            var holder = childModeControllerHolder.AsNative<Droid.XContainerView>();


            if (animate)
                newController.GetType().GetMethod("ViewWillAppear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(newController, new object[] { false });

            // Both view changes are posted to the main thread in order, removal then add, because
            // this is reached from Bluetooth callback threads.
            DoOnMain(() =>
            {
                holder.RemoveAllViews();
            });


            if (animate)
                newController.GetType().GetMethod("ViewDidAppear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(newController, new object[] { false });

            DoOnMain(() =>
            {
                holder.AddView(newController.View, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            });

        }



        /// <summary>
        /// Attaches the pump-info child to its panel. On the first call only, the controller is
        /// created and its non-public ViewWillAppear and ViewDidAppear are invoked by reflection
        /// around adding its view.
        /// </summary>
        void GetPumpInfo()
        {

            ViewController newController;

            bool animate = false;

            if (pumpInfoController == null)
            {
                newController = pumpInfoController = new ModePumpInfoController(Activity);
                animate = true;
            }
            // Runs on every call, so later calls re-attach the existing controller without the
            // appear calls.
            newController = pumpInfoController;

            var holder = pumpInfoHolder.AsNative<Droid.XContainerView>();

            holder.RemoveAllViews();

            // The reflective lookups need the exact method names with a bool parameter on the
            // controller type; a renamed method would make GetMethod return null and Invoke throw.
            if (animate)
                newController.GetType().GetMethod("ViewWillAppear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(newController, new object[] { false });

            holder.AddView(newController.View, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);

            if (animate)
                newController.GetType().GetMethod("ViewDidAppear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(newController, new object[] { false });


        }


        #endregion




        #endregion
    }
}
