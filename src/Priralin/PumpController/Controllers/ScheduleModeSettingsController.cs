/*
 * Lets the user edit a pump's speed schedule on Android as a grid of hourly columns, either 24
 * columns (day mode) or 168 columns (week mode). OnViewLoadedShared builds the views and fills
 * weekModeDisplayData and dayModeDisplayData, either from the pump's schedule or from a generated
 * pattern. OnViewLoadedNative then lays the views out. The controller is its own collection view
 * binder: each hour is a section of 12 rows, and a tap stores a speed in the active array and
 * redraws that column and the mini view. Scrolling moves an indicator across the mini view, and
 * touching the mini view scrolls the grid. Saving writes every hour to the schedule and then to
 * the pump, while a Bluetooth loss or pump fault unsubscribes, disconnects, records the cause and
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Priralin.PumpController.Interfaces;
using Priralin.PumpController.Models;
using Priralin.PumpController.Views;
using Plugin.BLE.Abstractions.EventArgs;
using static Priralin.PumpController.Models.Schedule;
using WelbeBex.Xplat;
using WelbeBex.Xplat.UI;
using WelbeBex.Xplat.UI.Droid;
using Whitelabel;
using Alert = WelbeBex.Xplat.UI.Alert;
using View = Android.Views.View;

namespace Priralin.PumpController.Controllers
{
    public class ScheduleModeSettingsController : ViewController, ICollectionViewBinder, ICollectionViewScrollDelegate
    {
        /// <summary>
        /// Values returned by GetItemTypeForRow and matched in GetInstanceForItemType; row 11 of
        /// each column is the hour label and rows 0 to 10 are schedule cells.
        /// </summary>
        private enum ItemType { ScheduleItem = 1, HourLabel = 2 }

        private XSegmentedControl cycleMode;
        private VerticalScale verticalScale;
        private ILabel speedAxisLabel;

        private CollectionView collectionView;
        private ScheduleMiniView miniView;
        private IContainerView miniMapPositionIndicator;
        private IContainerView tapView;

        /// <summary>
        /// Keeps SubscribeBLEEvents from attaching handlers twice when the view appears again;
        /// UnSubscribeBLEEvents clears it.
        /// </summary>
        private bool _subscribedToBluetoothEvents;

        private IContainerView rightFade;
        private IContainerView leftFade;
        private DaysBar dayBar;

        private FrameLayout miniViewFrameLayout;

        /// <summary>
        /// Indexed 0 to 6, the same as the day index computed from the scroll position as section /
        /// 12 / 24.
        /// </summary>
        private ILabel[] dayLabels = new ILabel[7];

        /// <summary>
        /// One speed per hour of the week at index day * 24 + hour. In day mode only the 24-entry
        /// array is edited, and saving copies it into all seven days.
        /// </summary>
        public int[] weekModeDisplayData = new int[168];
        public int[] dayModeDisplayData = new int[24];

        public event EventHandler<ParentViewDisappearingArgs> ReturningToModeController;

        /// <summary>
        /// Used both for the width of each grid column (DayBoxWidth) and for the stroke of the mini
        /// view position indicator.
        /// </summary>
        private int borderWidth = 2.dp();

        /// <summary>
        /// At most one entry is true: the day whose columns sit at the left edge of the grid.
        /// </summary>
        private bool[] dayLabelVisibility = new bool[7];

        public ScheduleModeSettingsController(Android.App.Activity activity) : base(activity)
        {
        }

        public override void OnViewLoadedShared()
        {
            base.OnViewLoadedShared();
            Log.Info("(ScheduleModeSettingsController) OnViewLoadedShared");

             View.BackgroundColour = BrandColour.DarkModeBackground;

            Title = Strings.ScheduleModeSettingsControllerTitle;
            NavigationItem.RightBarButtonItem = new XBarButtonItem { Title = Strings.ScheduleModeSettingsSaveButtonLabel };
            // Removed again in OnViewUnloadedShared.
            NavigationItem.RightBarButtonItem.Actioned += SaveButtonTappedAsync;

            this.cycleMode = CreateView<XSegmentedControl>(view =>
            {
                var items = new[] { Schedule.GetNameForScheduleMode(ScheduleMode.Day).ToUpper(), Schedule.GetNameForScheduleMode(ScheduleMode.Week).ToUpper() };
                view.SetItems(items);
                view.TintColor = BrandColour.DarkModeAlternateTint;
                view.SetTextColor(BrandColour.TextOnBackground);
                view.SetSelectedTextColor(BrandColour.DarkModeTint);
                view.SetFont(BrandFont.Regular(BrandFontSize.BodyMedium));
                view.ValueChanged += CycleModeTapped;
                // The segment index and ScheduleMode are cast to each other here and in
                // CycleModeTapped, so the order of the items array must follow the ScheduleMode
                // numbering.
                view.SelectedSegment = (int)Settings.ScheduleMode;
            });

            // ensures weekModeDisplayData and dayModeDisplayData are populated
            PopulateData();

            verticalScale = new VerticalScale(Activity, 0, 10);

            // Must run after PopulateData, because the mini view is handed the array reference
            // held at this point and PopulateFakeData assigns a new dayModeDisplayData.
            miniView = new ScheduleMiniView(Activity, Settings.IsWeekMode ? weekModeDisplayData : dayModeDisplayData);
            // Detached in OnViewUnloadedShared.
            miniView.Touch += MiniViewTouchHandler;

            speedAxisLabel = CreateView<ILabel>(view =>
            {
                view.Text = Strings.ScheduleModeSpeedAxisLabel;
                view.Font = BrandFont.Light(BrandFontSize.BodyMedium);
                view.TextColour = BrandColour.MutedAccent;
            });

            this.collectionView = CreateView<CollectionView>(view =>
            {
                view.LayoutType = CollectionView.Type.Grid;
                view.Adapter = new CollectionViewAdapter(this);
            });

            // One label per day; all start hidden in OnViewLoadedNative, and only the day at the
            // left edge of the grid is shown.
            for (int day = 0; day < 7; day++)
            {
                this.dayLabels[day] = CreateView<ILabel>(view =>
                {
                    view.TextColour = BrandColour.MutedAccent;
                    view.Text = GetNameForDoW(day).ToUpper();
                    view.Font = BrandFont.Regular(BrandFontSize.BodyMedium);
                    view.HorizontalGravity = HorizontalGravity.Centre;
                    view.VerticalGravity = VerticalGravity.Middle;
                });
            }

            // Only the fill is set here; the coloured border stroke is added when the indicator is
            // placed in OnViewLoadedNative and CycleModeTapped.
            this.miniMapPositionIndicator = CreateView<IContainerView>(view =>
            {
                view.BackgroundColour = Colour.Transparent;
            });

            this.tapView = CreateView<IContainerView>();
            // Edge shadows over the grid; OnViewLoadedNative replaces this colour with a gradient,
            // and ScrolledNative hides whichever edge is at the end of the scroll range.
            this.rightFade = CreateView<IContainerView>(view =>
            {
                view.BackgroundColour = BrandColour.DarkModeBackground;
            });

            this.leftFade = CreateView<IContainerView>(view =>
            {
                view.BackgroundColour = BrandColour.DarkModeBackground;
            });
        }

        public override void OnViewAppearingShared(bool animated)
        {
            // Subscribes on every appearance; the flag inside SubscribeBLEEvents keeps repeat
            // calls from adding handlers twice.
            SubscribeBLEEvents();
            base.OnViewAppearingShared(animated);
        }

        public override void OnViewUnloadedShared()
        {
            base.OnViewUnloadedShared();
            // Both buttons are null-checked because either may be absent when the view unloads.
            if (this.NavigationItem.LeftBarButtonItem != null)
            {
                this.NavigationItem.LeftBarButtonItem.Actioned -= this.CancelButtonTapped;
            }

            if (this.NavigationItem.RightBarButtonItem != null)
            {
                this.NavigationItem.RightBarButtonItem.Actioned -= this.SaveButtonTappedAsync;
            }
            if (this.miniView != null)
            {
                this.miniView.Touch -= MiniViewTouchHandler;
            }
        }

        public override void OnViewDisappearingShared(bool animated)
        {
            base.OnViewDisappearingShared(animated);
            // Pairs with SubscribeBLEEvents in OnViewAppearingShared, so no Bluetooth or fault
            // event reaches the controller while it is off screen.
            UnSubscribeBLEEvents();
        }

        /// <summary>
        /// Only one of the two fault sources is used: polled MotorFault events when subscribing to
        /// the fault characteristic failed, otherwise push updates from the characteristic, and
        /// only if it exists and supports updates. UnSubscribeBLEEvents chooses its branch with the
        /// same test, so the two methods must stay in step.
        /// </summary>
        private void SubscribeBLEEvents()
        {
            if (!_subscribedToBluetoothEvents)
            {
                BluetoothManager.Instance.Current.StateChanged += BLEStateChangeHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost += BLEConnectionLostHandler;
                BluetoothManager.Instance.Current.Adapter.DeviceDisconnected += BLEDeviceDisconnectedHandler;

                // between apps, pump notifications are not subscribing/ being overwritten
                // poll the pump.
                if (BluetoothManager.Instance.FaultCharacteristic_SubscribeError)
                {
                    BluetoothManager.Instance.MotorFault += PumpPolledFaultEventHandler;
                }
                else
                {
                    // pump notify should work, subscribe
                    if (BluetoothManager.Instance.PumpFaultCharacteristic != null && BluetoothManager.Instance.PumpFaultCharacteristic.CanUpdate)
                    {
                        BluetoothManager.Instance.PumpFaultCharacteristic.ValueUpdated += PumpFaultEventHandler;
                    }
                }
                _subscribedToBluetoothEvents = true;
            }
        }

        /// <summary>
        /// Runs whatever the subscription flag says, and it can run more than once for one
        /// appearance, for example from a fault handler and then again when the view disappears.
        /// </summary>
        private void UnSubscribeBLEEvents()
        {
            BluetoothManager.Instance.Current.StateChanged -= BLEStateChangeHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceConnectionLost -= BLEConnectionLostHandler;
            BluetoothManager.Instance.Current.Adapter.DeviceDisconnected -= BLEDeviceDisconnectedHandler;

            if (BluetoothManager.Instance.FaultCharacteristic_SubscribeError)
            {
                BluetoothManager.Instance.MotorFault -= PumpPolledFaultEventHandler;
            }
            else
            {
                if (BluetoothManager.Instance.PumpFaultCharacteristic != null && BluetoothManager.Instance.PumpFaultCharacteristic.CanUpdate)
                {
                    BluetoothManager.Instance.PumpFaultCharacteristic.ValueUpdated -= PumpFaultEventHandler;
                }
            }
            _subscribedToBluetoothEvents = false;
        }

        private void CancelButtonTapped(object sender, EventArgs e)
        {
            // Bluetooth handlers are removed before Close, so no further event reaches the screen
            // while it closes.
            DismissController(true);
            UnSubscribeBLEEvents();

            Close();
        }

        /// <summary>
        /// Declared async void because it is an event handler. The screen closes only when the save
        /// reports success; on false it stays open behind the alert that the save showed.
        /// </summary>
        private async void SaveButtonTappedAsync(object sender, EventArgs e)
        {
            if (await SaveScheduleToPumpAsync())
            {
                UnSubscribeBLEEvents();
                Close();
            }
        }

        private void Close()
        {
            // The parent is notified before the dismissal is queued. The dismissal goes through
            // the main thread because Close is also reached from Bluetooth and fault handlers.
            ReturningToModeController?.Invoke(this, new ParentViewDisappearingArgs(true));
            Async.DoOnMain(() => { DismissController(true); });
        }

        /// <summary>
        /// Elapsed handler of the 17-second save timer; System.Timers.Timer raises it on a
        /// thread-pool thread, and it closes whatever alert is open so a stalled write does not
        /// leave the saving alert up.
        /// </summary>
        private void CloseAlertHandler(object sender, EventArgs e)
        {
            Log.Debug($"Alert closed from timeout. ");
            Alert.Close();
        }

        private void BLEStateChangeHandler(object sender, BluetoothStateChangedArgs e)
        {
            Log.Debug($"(ScheduleModeSettingsController) BLE State Changed, was: {e.OldState}, now: {e.NewState}");

            // Only these four states end the session; any other new state is just logged.
            switch (e.NewState)
            {
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.Off:
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.TurningOff:
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unavailable:
                case Plugin.BLE.Abstractions.Contracts.BluetoothState.Unauthorized:
                    BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType.StateChange);
                    break;
                default: break;
            }
        }

        private void BLEConnectionLostHandler(object sender, DeviceErrorEventArgs e)
        {
            Log.Debug($"(ScheduleModeSettingsController) BLE Connection Lost: {e.ErrorMessage}");

            BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType.ConnectionLost);
        }

        private void BLEDeviceDisconnectedHandler(object sender, DeviceEventArgs e)
        {
            Log.Debug($"(ScheduleModeSettingsController) BLE DeviceDisconnected: {e.Device.Name}");
            BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType.DeviceDisconnected);
        }

        /// <summary>
        /// Shared teardown for state changes, lost connections and disconnects. Handlers are
        /// removed first so no further event arrives during teardown, then the pump is
        /// disconnected, the cause is stored in PumpSettings.BLEError and the screen closes.
        /// </summary>
        private void BLEConnectionProblemHandler(BLEConnectionProblemEventArgs.BLEErrorType error)
        {
            Log.Warning($"(ScheduleModeSettingsController) BLE Connection general handler. Error {error}");

            UnSubscribeBLEEvents();
            BluetoothManager.DisconnectFromPriralin(false);

            PumpSettings.BLEError = error;
            Close();
        }

        private void PumpFaultEventHandler(object sender, CharacteristicUpdatedEventArgs e)
        {
            // The raw characteristic bytes are combined into one integer and cast directly to a
            // fault status.
            var fault = (MotorFault.FaultStatus)e.Characteristic.Value.CombineBytes();
            Log.Warning($"(ScheduleModeSettings Controller) Pump Fault (push notify): {fault}");
            MotorFaultHandler(fault);
        }

        private void PumpPolledFaultEventHandler(object sender, PumpFaultEventArgs e)
        {
            var fault = e.Fault;
            Log.Warning($"(ScheduleModeSettings Controller) Pump Fault (polled): {fault}");
            MotorFaultHandler(fault);
        }

        /// <summary>
        /// Same teardown as BLEConnectionProblemHandler, except that the fault is stored in
        /// PumpSettings.MotorFaultFound instead of a Bluetooth error.
        /// </summary>
        private void MotorFaultHandler(MotorFault.FaultStatus fault)
        {
            UnSubscribeBLEEvents();
            BluetoothManager.DisconnectFromPriralin(false);

            PumpSettings.MotorFaultFound = fault;
            Close();
        }

        private void PopulateData()
        {
            var minSpeed = Settings.MinSpeed;

            // Uses the schedule held for a connected pump; without one, a generated pattern is
            // shown.
            if (Settings.BluetoothPumpAvailable)
            {
                PopulatePumpData();
            }
            else
            {
                PopulateFakeData();
            }
        }

        /// <summary>
        /// Builds a generated pattern, with every computed speed raised to at least MinSpeed. C# %
        /// keeps the sign of the dividend, so finishSpeed is negative and clamps to MinSpeed for
        /// early hours of a day.
        /// </summary>
        private void PopulateFakeData()
        {
            for (int i = 0; i < 168; i++)
            {
                int startSpeed = Math.Max(Settings.MinSpeed, 10 - ((i * 3) % 72));
                int finishSpeed = Math.Max(Settings.MinSpeed, 10 + ((((-24 * ((i % 24) + 1)) + i + 1) * 3) % 72));
                // If neither speed was clamped, startSpeed is used. Otherwise a few listed hours
                // take a fixed choice, and the rest sum the two speeds with MinSpeed removed once.
                // Example with MinSpeed 3 and i = 1: start is 10 - 3 = 7; finish is 10 + (-46 * 3
                // % 72) = 10 - 66, which clamps to 3; the default arm gives 7 + 3 - 3 = 7.
                weekModeDisplayData[i] = Settings.MinSpeed != startSpeed && Settings.MinSpeed != finishSpeed ? startSpeed : i switch
                {
                    99 => Settings.MinSpeed,
                    124 => Settings.MinSpeed,
                    148 => Settings.MinSpeed,
                    123 => startSpeed,
                    149 => Settings.MinSpeed,
                    147 => startSpeed,
                    _ => startSpeed + finishSpeed - Settings.MinSpeed,
                };
            }

            // take the 24 hours of the pump's current day
            dayModeDisplayData = weekModeDisplayData.SubArray((int)Instance.PumpDayOfWeek() * 24, 24);

            Async.DoOnMain(() =>
            {
            });
        }

        /// <summary>
        /// Works in three passes. Every hour is first marked -1, then each schedule entry writes
        /// its speed into its hour, and finally unmarked hours inherit the speed before them.
        /// </summary>
        private void PopulatePumpData()
        {
            for (int i = 0; i < 168; i++)
            {
                weekModeDisplayData[i] = -1;
            }

            int lastSpeed;
            // final speed of this week (wraps to first in list)
            if (Instance.NewSchedule.Any())
            {
                // Seed for hours before the first entry: the latest entry of the week, so the week
                // wraps. For example, with entries at minute 390 (speed 5) and minute 6960 (speed
                // 8), hours 0 to 5 get 8, hours 6 to 115 get 5, and hours 116 to 167 get 8.
                lastSpeed = Instance.NewSchedule.OrderBy(item => item.MinutesSinceStartOfWeek).Last().Speed;
            }
            else
            {
                lastSpeed = Settings.MinSpeed;
            }

            foreach (var item in Instance.NewSchedule)
            {
                // if wednesday 15:00 has speed 5, hours wednesday-15 will be 5 until the next change on wedensday/thursday
                int hourOfWeek = item.MinutesSinceStartOfWeek / 60;
                // Each entry's minute offset must be below 168 * 60 or the index is out of range.
                // Speeds below MinSpeed are shown as MinSpeed. Two entries in the same hour leave
                // the later one in list order.
                if (item.Speed < Settings.MinSpeed)
                {
                    weekModeDisplayData[hourOfWeek] = Settings.MinSpeed;
                }
                else
                {
                    weekModeDisplayData[hourOfWeek] = item.Speed;
                }
            }

            // build an array of 168 values going from day 1 hour 0 to day 7 hour 23 (an entire week)
            for (int i = 0; i < 168; i++)
            {
                // entries that never get set take the final mode of the week
                if (weekModeDisplayData[i] == -1)
                {
                    weekModeDisplayData[i] = lastSpeed;
                }
                else
                {
                    // A set hour becomes the carried speed for the unmarked hours that follow it.
                    lastSpeed = weekModeDisplayData[i];
                }
            }

            // build an array of 24 values going from day 1 hour 0 to day 1 hour 24 (an entire day), by 
            // selecting the day matching the pump date
            for (int i = 0; i < 24; i++)
            {
                // Copies the 24 hours of the pump's current day; the cast day value must be 0 to 6
                // to stay inside the week array.
                dayModeDisplayData[i] = weekModeDisplayData[(int)Instance.PumpDayOfWeek() * 24 + i];
            }
        }

        /// <summary>
        /// Every hour is passed to UpdateSchedule before the over-speed check, so the schedule
        /// already holds the new values when the check fails and false is returned. A true return
        /// tells the caller to close the screen.
        /// </summary>
        private async Task<bool> SaveScheduleToPumpAsync()
        {
            bool overSpeedFound = false;
            // don't need to refresh on the pump as modes should only ever change when it is not connected (no system operation)
            if (Settings.IsWeekMode)
            {
                for (int i = 0; i < 168; i++)
                {
                    Instance.UpdateSchedule(i * 60, weekModeDisplayData[i]);
                    if (weekModeDisplayData[i] > Settings.MaxAndPrimeSpeed) { overSpeedFound = true; };
                }
            }
            else
            {
                for (var day = 0; day < 7; day++)
                {
                    for (var hour = 0; hour < 24; hour++)
                    {
                        // Day mode repeats the same 24 hours on every day. The offset is in
                        // minutes; for example, day 2 hour 3 gives (3 + 48) * 60 = 3060.
                        Instance.UpdateSchedule(((hour + (24 * day)) * 60), dayModeDisplayData[hour]);
                        if (dayModeDisplayData[hour] > Settings.MaxAndPrimeSpeed) { overSpeedFound = true; };
                    }
                }
            }

            // Any value above MaxAndPrimeSpeed blocks the pump write and keeps the screen open,
            // with an alert shown.
            if (overSpeedFound)
            {
                Async.DoOnMain(async () =>
                {
                    await new Alert { Title = Strings.ScheduleModeValuesAboveMaxTitle, Message = Strings.ScheduleModeValuesAboveMaxMessage, Mode = AlertMode.Confirmation, Cancellable = true, PrimaryButton = Strings.AlertButtonOK }.OpenAsync(this);
                });

                return false;
            }

            Async.DoOnMain(() =>
            {
                // The title reflects whether this save will also initialise the pump, which
                // happens in the uninitialised branch further down.
                new Alert { Title = PumpSettings.PumpUninitialised ? Strings.ScheduleModeInitialisingAndSaving : Strings.ScheduleModeSettingsSaving, Mode = AlertMode.Updating, Cancellable = false }.Open(this);
            });

            bool writeSuccess = false;
            if (Settings.BluetoothPumpAvailable)
            {
                // magic number 2x 5 seconds (write attempt each 2 minutes) + 7 seconds for a successful write
                System.Timers.Timer writeTimer = new System.Timers.Timer { Interval = 17000, AutoReset = false };
                writeTimer.Elapsed += CloseAlertHandler;
                writeTimer.Start();
                // write the schedule to the pump
                try
                {
                    writeSuccess = await Instance.WriteScheduleToPumpAsync();

                }
                catch (TimeoutException e)
                {
                    Log.Warning($"(ScheduleModeSettingsController) Time out writing schedule to pump {e.Message}");
                    writeTimer.Stop();
                    writeTimer.Elapsed -= CloseAlertHandler;

                    new Alert { Title = Strings.ManualModeUpdateFailed, Mode = AlertMode.Error, Cancellable = true }.Open(this);
                    return false;
                };

                // first use, write back off speeds
                if (PumpSettings.PumpUninitialised)
                {
                    try
                    {
                        await PumpCharacteristic.WriteMaxBackwashSpeedAsync(Settings.MaxBackwashSpeed);
                        await PumpCharacteristic.WriteMinBackwashSpeedAsync(Settings.MinBackwashSpeed);
                        PumpSettings.PumpUninitialised = false;
                    }
                    catch (TimeoutException)
                    {
                        Log.Warning($"(ScheduleModeSettingsController) Time out setting Min/Max backwash speeds");
                        writeTimer.Stop();
                        writeTimer.Elapsed -= CloseAlertHandler;
                        Alert.Close();
                        return false;
                    };
                }

                writeTimer.Stop();
                writeTimer.Elapsed -= CloseAlertHandler;

                Alert.Close();
                // The pump's write result decides whether SaveButtonTappedAsync closes the screen.
                return writeSuccess;
            }
            else if (Settings.FakePumpModeEnabled)
            {
                Async.DoAfter(1.5, () =>
                {
                    Alert.Close();
                });
            }

            return true;
        }

        public int GetRowCount(int section)
        {
            // Every column has 12 rows: rows 0 to 10 hold speeds 10 down to 0, and row 11 is the
            // hour label.
            return 12;
        }

        public int GetSectionCount()
        {
            // One section per hour column.
            return Settings.IsWeekMode ? 24 * 7 : 24;
        }

        public bool DisplaySectionHeaders()
        {
            return false;
        }

        public void BindRow(Position position, ICollectionViewItem item)
        {
            if (position.Row == 11)
            {
                // the hour label row carries the section index
                item.Data = position.Section;
            }
            else
            {
                // For speed rows the flag is true when the cell's speed (10 - row) is above the
                // hour's value. For example, a value of 7 sets the flag on rows 0 to 2 (speeds 10,
                // 9 and 8) and clears it on rows 3 to 9.
                var selected = Settings.IsWeekMode
                    ? weekModeDisplayData[position.Section] <= (9 - position.Row)
                    : dayModeDisplayData[position.Section] <= (9 - position.Row);
                // Row 10, the zero-speed cell, inverts this: its flag is true when the hour's
                // value is above 0.
                var zero = position.Row == 10;
                if (zero)
                {
                    selected = Settings.IsWeekMode
                        ? weekModeDisplayData[position.Section] > 0
                        : dayModeDisplayData[position.Section] > 0;
                }
                item.Data = (zero, selected);
            }
        }

        public void BindSectionHeader(int section, ICollectionViewItem item)
        {
        }

        public void OnRowActioned(Position position)
        {
            // rows below the minimum speed are not selectable
            if (position.Row >= 11 - Settings.MinSpeed)
            {
                return;
            }

            // the speed is the instruction
            // position.Section is the hour
            var speed = 10 - position.Row;
            Log.Debug($"(ScheduleModeSettingsController) new value tapped:  HourOfWeek {position.Section}, speed {speed}");


            // Taps above the maximum still change the hour, but the value is clamped to
            // MaxAndPrimeSpeed after the alert, so taps never store a value that saving would
            // reject.
            if (speed > Settings.MaxAndPrimeSpeed)
            {
                Async.DoOnMain(() =>
                {
                    new Alert { Title = Strings.ModeExceedMaxSpeedTitle, Message = Strings.ModeExceedMaxSpeedMessage, Mode = AlertMode.Confirmation, PrimaryButton = Strings.AlertButtonOK }.Open(this);
                });

                speed = Settings.MaxAndPrimeSpeed;
            }

            if (Settings.IsWeekMode)
            {
                weekModeDisplayData[position.Section] = speed;
            }
            else
            {
                dayModeDisplayData[position.Section] = speed;
            }

            // Only the 11 speed rows are reloaded; the hour label in row 11 does not change.
            var updates = new List<Position>();
            // 11 speed rows in each column
            for (var row = 0; row < 11; ++row)
            {
                updates.Add(new Position(position.Section, row));
            }

            // redraw this column
            collectionView.ReloadItemsAtPositions(updates);
            // The mini view column gets the same clamped speed; the section is the hour index in
            // the active mode.
            miniView.UpdateColumn(position.Section, speed);
        }

        public string GetMessageForNoData()
        {
            return "";
        }

        public int GetItemTypeForRow(Position position)
        {
            // Row 11 uses the label view type and all other rows use the cell view type.
            return position.Row == 11 ? (int)ItemType.HourLabel : (int)ItemType.ScheduleItem;
        }

        public CollectionViewItem GetInstanceForItemType(int itemType)
        {
            // Any type other than ScheduleItem gets an hour label view.
            if ((int)ItemType.ScheduleItem == itemType)
            {
                return new ScheduleItemView(Activity);
            }

            return new ScheduleHourItem(Activity);
        }

        public CollectionViewItem GetInstanceForHeader()
        {
            return null;
        }

        public void Scrolled(CollectionView collectionView)
        {
            // Forwards to the platform code, which updates the day labels, the indicator position
            // and the edge fades.
            ScrolledNative(collectionView);
        }

        #region CUSTOM NATIVE CODE
        /// <summary>
        /// Stacks the views in one vertical layout: mode selector, axis label, grid frame (scale,
        /// grid and edge fades), day bar, then the mini view with its position indicator. The
        /// back-press subscription is removed in OnViewUnloadedNative.
        /// </summary>
        public override void OnViewLoadedNative()
        {
            base.OnViewLoadedNative();
            // The collection view is the entire schedule, being both 7x 24h arrays. At the moment all cells are selectable strips.
            // when joined in a line, they count as one view, and the borders share space between them. As such, the actual view is smaller
            // than each isolated cell would count for. The map is the entire schedule being drawn into a single cell

            (Activity as XAppCompatActivity).BackPressed += BackPressed;
            var linearLayout = new LinearLayout(Activity) { Orientation = Orientation.Vertical, WeightSum = 4 };
            View.AddView(linearLayout);

            // top
            linearLayout.AddView(cycleMode.AsNative(), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, (LinearLayout.LayoutParams config) =>
                {
                    config.SetMargins(Constants.Padding, Constants.SideMargin, Constants.Padding, Constants.SideMargin);
                    config.Weight = 1;
                });

            speedAxisLabel.AsNative<XLabel>().VerticalGravity = VerticalGravity.Bottom;
            linearLayout.AddView(speedAxisLabel.AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, (LinearLayout.LayoutParams config) =>
            {
                config.LeftMargin = Constants.PaddingHalved / 2;
                config.TopMargin = Constants.PaddingHalved / 2;
            });

            // the main collection view is the schedule and the 0-9 entry panels, 
            var gridFrameLayout = new FrameLayout(Activity) {  };
            // The grid frame has a fixed height from CollectionView.ViewHeight and no weight,
            // unlike the weighted rows around it.
            linearLayout.AddView(gridFrameLayout, ViewGroup.LayoutParams.MatchParent, (int)CollectionView.ViewHeight(), (LinearLayout.LayoutParams config) => {

            });
            var scaleAndGridLayout = new LinearLayout(Activity) { Orientation = Orientation.Horizontal };

            // the scale stops one row (of eleven) above the bottom
            scaleAndGridLayout.AddView(verticalScale, ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent,
                (LinearLayout.LayoutParams config) => {
                    config.SetMargins(1.dp(), 0, 2.dp(), (int)(CollectionView.ViewHeight() * (1f / 11f)));
                });

            scaleAndGridLayout.AddView(collectionView.AsNative(), ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            gridFrameLayout.AddView(scaleAndGridLayout, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, (FrameLayout.LayoutParams config) =>
            {
                config.Gravity = GravityFlags.Center;
                config.TopMargin = 3.dp();
            });

            var colorsR = new int[] { BrandColour.Shadow.AndroidColourInt(), Colour.Transparent.AndroidColourInt() };
            // Shadow at the right edge fading to transparent leftwards; the left fade below
            // mirrors it.
            var gdR = new Android.Graphics.Drawables.GradientDrawable();
            gdR.SetOrientation(Android.Graphics.Drawables.GradientDrawable.Orientation.RightLeft);
            gdR.SetColors(colorsR);
            rightFade.AsNative().SetBackgroundDrawable(gdR);
            gridFrameLayout.AddView(rightFade.AsNative(), 35.dp(), ViewGroup.LayoutParams.MatchParent, (FrameLayout.LayoutParams config) =>
            {
                config.SetMargins(0, 0, 0, 0);
                config.Gravity = GravityFlags.Right;
            });

            var colorsL = new int[] { BrandColour.Shadow.AndroidColourInt(), Colour.Transparent.AndroidColourInt() };
            var gdL = new Android.Graphics.Drawables.GradientDrawable();
            gdL.SetOrientation(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight);
            gdL.SetColors(colorsL);
            leftFade.AsNative().SetBackgroundDrawable(gdL);
            gridFrameLayout.AddView(leftFade.AsNative(), 35.dp(), ViewGroup.LayoutParams.MatchParent, (FrameLayout.LayoutParams config) =>
            {
                config.SetMargins(15.dp(), 0, 0, 0);
                config.Gravity = GravityFlags.Left;
            });

            this.dayBar = new DaysBar(Activity);
            // days of the week in week mode, subdivided into the 24 entry columns 
            linearLayout.AddView(this.dayBar, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, (LinearLayout.LayoutParams config) =>
            {
                config.SetMargins(20.dp(), 0, 0, 0);
                config.Weight = 1;
            }
            );
            // All day labels start hidden and are placed at the same position on the day bar; the
            // pass after the mini view shows only one of them.
            for (int i = 0; i < 7; i++)
            {
                this.dayLabelVisibility[i] = false;
                // day labels overlaid on the day bar
                dayBar.AddView(dayLabels[i].AsNative(), ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, (FrameLayout.LayoutParams config) =>
                {
                    config.Gravity = GravityFlags.Left;
                    config.LeftMargin = Constants.SideMargin;
                });
                dayLabels[i].AsNative().Visibility = LabelViewState(dayLabelVisibility[i]);
            }

            this.miniViewFrameLayout = new FrameLayout(Activity);
            // bottom mini preview
            linearLayout.AddView(this.miniViewFrameLayout, ViewGroup.LayoutParams.MatchParent, miniViewHeight.dp(), (LinearLayout.LayoutParams config) =>
            {
                config.SetMargins(Constants.SideMargin, Constants.PaddingHalved, Constants.SideMargin, Constants.SideMargin);
                config.Weight = 1;
            });

            miniViewFrameLayout.AddView(miniView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, (FrameLayout.LayoutParams config) =>
            {
                config.TopMargin = borderWidth;
            });

            // position indicator on the mini view
            var gd = new Android.Graphics.Drawables.GradientDrawable();
            gd.SetStroke(borderWidth, BrandColour.ScheduleNowIndicator);
            gd.SetColor((Color)Colour.Transparent);

            miniMapPositionIndicator.AsNative().SetBackgroundDrawable(gd);

            miniViewFrameLayout.AddView(miniMapPositionIndicator.AsNative(), (int)(IndicatorScale() * miniViewWidth), miniViewHeight.dp()-Constants.ScheduleMiniViewTextAllowance,
                (FrameLayout.LayoutParams config) =>
                {
                    // The bottom margin keeps the box above the mini view's text allowance, less
                    // the two border widths.
                    config.SetMargins(0, 0, 0, Constants.ScheduleMiniViewTextAllowance-2*borderWidth);
                });

            // The value from GetSectionNumberAtTopLeft is divided by the 12 rows per column and
            // the 24 hours per day to give a day index; for example, 864 gives 864 / 12 / 24 = 3.
            var section = collectionView.GetSectionNumberAtTopLeft() / GetRowCount(0) / 24;
            for (var i=0; i<7; i++)
            {
                this.dayLabelVisibility[i] = i == section;
                dayLabels[i].AsNative().Visibility = LabelViewState(dayLabelVisibility[i]);
            }

            this.dayBar.Show(Settings.IsWeekMode);
        }

        public override void OnViewUnloadedNative()
        {
            (Activity as XAppCompatActivity).BackPressed -= BackPressed;
            base.OnViewUnloadedNative();
        }

        private void BackPressed(object sender, BackPressedEventArgs e)
        {
            // Marking the event handled stops the default back action; the screen closes without
            // saving.
            e.Handled = true;
            Close();
        }

        private void CycleModeTapped(object sender, SegmentedControlValueChangedEventArgs e)
        {
            // Each mode edits its own array, so changing mode shows the other array's values as
            // they were; nothing is copied between them.
            Settings.ScheduleMode = (ScheduleMode)e.Index;
            // refresh sidebar preview time graph
            this.collectionView.Reload();
            dayBar.Show(Settings.IsWeekMode);
            miniView.Reload(Activity, Settings.IsWeekMode ? weekModeDisplayData : dayModeDisplayData);
            // The indicator is removed and added again because its width depends on HourCount
            // through IndicatorScale, and HourCount changes with the mode.
            miniViewFrameLayout.RemoveView(miniMapPositionIndicator.AsNative());
            var gd = new Android.Graphics.Drawables.GradientDrawable();
            gd.SetStroke(borderWidth, BrandColour.ScheduleNowIndicator);
            gd.SetColor((Color)Colour.Transparent);

            miniMapPositionIndicator.AsNative().SetBackgroundDrawable(gd);

            miniViewFrameLayout.AddView(miniMapPositionIndicator.AsNative(), (int)(IndicatorScale() * miniViewWidth), miniViewHeight.dp() - Constants.ScheduleMiniViewTextAllowance,
                (FrameLayout.LayoutParams config) =>
                {
                    config.SetMargins(0, 0, 0, Constants.ScheduleMiniViewTextAllowance - 2 * borderWidth);
                });
        }

        /// <summary>
        /// Called from Scrolled each time the grid scrolls. It shows the day label for the left
        /// edge, moves the mini view indicator and chooses which edge fades to show.
        /// </summary>
        protected void ScrolledNative(CollectionView collectionView)
        {
            if (collectionView == null)
            {
                return;
            }

            var section = collectionView.GetSectionNumberAtTopLeft() / GetRowCount(0) / 24;
            for (var i = 0; i < 7; i++)
            {
                this.dayLabelVisibility[i] = i == section;
                dayLabels[i].AsNative().Visibility = LabelViewState(dayLabelVisibility[i]);
            }

            // larger for WEEK mode than DAY mode, size biased to the map/day window aspect ratio
            var korrectorRatio = Settings.IsWeekMode ? 2.04f : 2.06f;
            // represents scroll range in the bottom sidebar
            var virtualOffset = collectionView.GetScrollOffset() * IndicatorScale() * korrectorRatio / Constants.DeviceScale;
            miniMapPositionIndicator.AsNative().TranslationX = (int)(virtualOffset * korrectorRatio);

            // The left fade is hidden near the start of the scroll range, and the right fade is
            // hidden once the offset is within 7.05 * 48dp of the range end; both show in between.
            if (collectionView.GetScrollOffset() < 24)
            {
                leftFade.IsHidden = true;
                rightFade.IsHidden = false;
            }
            else if (collectionView.GetScrollOffset() > 23 && collectionView.GetScrollOffset() < (collectionView.GetScrollRange()-7.05f*48.dp()))
            {
                leftFade.IsHidden = false;
                rightFade.IsHidden = false;
            }
            else
            {
                leftFade.IsHidden = false;
                rightFade.IsHidden = true;
            }

        }

        #region HELPERS
        /// <summary>
        /// Down and move events inside the mini view's horizontal bounds turn the x position into a
        /// column index and scroll the grid to row 5 of that column. The second argument is true
        /// only in day mode. Only these events are marked handled.
        /// </summary>
        private void MiniViewTouchHandler(object sender, View.TouchEventArgs touchEventArgs)
        {
            var tapX = (int)touchEventArgs.Event.GetX();
            var downEventOccured = false;
            var scaledWidth = IndicatorScale() * miniViewWidth * (Settings.IsWeekMode ? .1409f : 0.1369f);

            if (IsPointWithinX(tapX, miniView.Left, miniView.Right))
            {
                // scroll the schedule to the tapped or dragged position
                switch (touchEventArgs.Event.Action)
                {
                    case MotionEventActions.Down:
                    case MotionEventActions.Move:
                        {
                            var newPos = new Position((int)(tapX / scaledWidth), 5);
                            collectionView.ScrollToPosition(newPos, !Settings.IsWeekMode);
                            downEventOccured = true;
                            break;
                        }
                }
            }

            touchEventArgs.Handled = downEventOccured;
        }

        public ViewStates LabelViewState(bool visible)
        {
            return visible ? ViewStates.Visible : ViewStates.Gone;
        }

        private int HourCount()
        {
            // Column count for the active mode, which also gives the number of sections.
            return Settings.IsWeekMode ? 168 : 24;
        }

        private int DayBoxWidth()
        {
            // The width of one column: the cell width plus a border on each side.
            return ScheduleItemView.ItemWidth + 2 * borderWidth;
        }

        private int CollectionViewWidth()
        {
            return HourCount()*DayBoxWidth();
        }

        private float IndicatorScale()
        {
            // Ratio of mini view width to the full grid width. For example, a 1000-pixel mini view
            // over 168 columns of 50 pixels gives 1000 / 8400, about 0.12.
            return (float)miniViewWidth / CollectionViewWidth();
        }

        /// <summary>
        /// Screen width with a side margin taken off each side.
        /// </summary>
        private int miniViewWidth => (Constants.ScreenWidth).dp() - 2 * Constants.SideMargin;

        // remaining height below the schedule, in dp
        private int miniViewHeight => ((Constants.ScreenHeight.dp()
                                        - ((int)CollectionView.ViewHeight() + Constants.PaddingHalved)
                                        - 2 * Constants.SideMargin - XSegmentedControl.DefaultHeight
                                        - DaysBar.DefaultHeight
                                        - Constants.StatusBarHeight) / 1.dp());


        private bool IsPointWithinX(int x, int x1, int x2)
        {
            // Both bounds are inclusive.
            return x <= x2 && x >= x1;
        }
        #endregion HELPERS


        #endregion
    }
}
