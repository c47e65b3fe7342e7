/*
 * Manages the app's single Bluetooth LE link to the pump: finding it, connecting, subscribing to
 * its fault characteristic and polling it on a timer. ScanForPriralin first tries a direct connect
 * to the stored pump GUID and falls back to a scan that connects to the first device with the
 * search name. Adapter events finish each attempt. They release a SemaphoreSlim that the awaiting
 * connect or scan code is blocked on, and they set IsConnected before releasing it.
 * BLEConnectedHandler subscribes to the fault characteristic and restarts a 20-second heartbeat
 * that reads speed and, when needed, motor fault status. DisconnectFromPriralin detaches the
 * handlers so the next scan can attach them again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Support.V4.App;
using Android.Widget;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;
using Serilog;

namespace Priralin.PumpController
{
    public sealed class BluetoothManager
    {
        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so concurrent first calls to Instance
        /// still construct only one manager and register the adapter and timer handlers once.
        /// </summary>
        private static readonly Lazy<BluetoothManager> _lazyInstance = new Lazy<BluetoothManager>(() => new BluetoothManager());   /* Lazy object for the Singleton */

        public static BluetoothManager Instance => _lazyInstance.Value;   /* Public static property to get the instance of the singleton class */

        /// <summary>
        /// Matched exactly against the advertised name in DeviceDiscoveredHandler; any other name
        /// is logged and ignored.
        /// </summary>
        private readonly string DeviceSearchName = "PriralinPBC";

        public IBluetoothLE Current { get; set; }  /* Current Bluetooth state, see Plugin.BLE */
        public IDevice Pump { get; set; }          /* The Pump (Device), see Plugin.BLE */

        public ICharacteristic PumpFaultCharacteristic { get; set; }

        private bool _isConfigured = false;

        /// <summary>
        /// Replaced with a fresh SemaphoreSlim(0, 1) before each connect or scan, so at most one
        /// release is pending; a second release throws SemaphoreFullException, which the handlers
        /// catch and log.
        /// </summary>
        private SemaphoreSlim Semaphore;
        /// <summary>
        /// Set when subscribing to fault updates throws InvalidOperationException; while true, the
        /// heartbeat reads the fault status directly.
        /// </summary>
        public bool FaultCharacteristic_SubscribeError { get; private set; } = false;

        /// <summary>
        /// Static but created in the private constructor, so it exists once Instance has been
        /// touched; DisconnectFromPriralin, which is static, reaches it through Instance.
        /// </summary>
        public static System.Timers.Timer HeartbeatTimer;

        public event EventHandler<PumpFaultEventArgs> MotorFault;
        public event EventHandler HeartbeatPulse;

        public bool IsConnected { get; private set; } = false;

        public bool LocationPermission { get; set; } = false;

        private BluetoothManager()
        {
            Current = CrossBluetoothLE.Current;
            Current.StateChanged += StateChangedHandler;
            // 20000 ms with AutoReset, so PulseHeartbeat runs every 20 seconds until the timer is
            // stopped.
            HeartbeatTimer = new System.Timers.Timer
            {
                Interval = 20000,
                AutoReset = true,
            };
            HeartbeatTimer.Elapsed += PulseHeartbeat;
        }

        /// <summary>
        /// Returns the final IsConnected value when the radio is on, and throws when it is not:
        /// Exception("BluetoothOff") for Off, DeviceDiscoverException for any other state. Handlers
        /// are attached before the state check, so a call with the radio off still leaves them
        /// attached.
        /// </summary>
        public async Task<bool> ScanForPriralin()
        {
            Log.Debug("(BluetoothManager) Scan For Priralin");
            ConfigureAdapter();

            if (Current.State == BluetoothState.On)
            {
                // An existing connection short-circuits the whole attempt, so repeated calls do
                // not reconnect or rescan.
                if (IsConnected)
                {
                    Log.Info("(BluetoothManager) - ScanForPriralin Already connected");
                    return true;
                }
                /* Bluetooth State is ON */
                if (Settings.PumpGuid != null)
                {
                    Exception e = null;
                    // Codes map caught exceptions to the handling below: 1 connection error, 2
                    // timeout, 3 anything else. DeviceDiscoverException keeps 0, so it is only
                    // logged and the method returns IsConnected.
                    int errorCode = 0;
                    try
                    {
                        Log.Info(String.Format("(BluetoothManager) - ScanForPriralin: Connecting to known device: {0}", Settings.PumpGuid));
                        // The connect is cancelled after 6800 ms, which surfaces as
                        // TaskCanceledException and code 2.
                        var cts = new CancellationTokenSource(6800);
                        var parameters = new ConnectParameters(forceBleTransport: true);
                        Semaphore = new SemaphoreSlim(0, 1);
                        Pump = await Current.Adapter.ConnectToKnownDeviceAsync((Guid)Settings.PumpGuid, parameters, cts.Token);
                        // The semaphore is new with count 0, so this wait lasts until
                        // BLEConnectedHandler releases it after subscribing and setting
                        // IsConnected.
                        await Semaphore.WaitAsync();
                    }
                    catch (DeviceConnectionException ex) { e = ex; errorCode = 1; }
                    catch (DeviceDiscoverException ex) { Log.Debug(String.Format("exception caught {0}", ex.Message)); }
                    catch (TaskCanceledException ex) { e = ex; errorCode = 2; }
                    catch (Exception ex) { e = ex; errorCode = 3; }

                    switch (errorCode)
                    {
                        case 1:
                            var dce = (DeviceConnectionException)e;
                            // The GUID is copied before being cleared so the GATT 133 retry below
                            // can still reach the same device.
                            var knownPumpGuid = Settings.PumpGuid;
                            Settings.PumpGuid = null;
                            Log.Info(String.Format("(BluetoothManager) - ScanForPriralin: Could not connect to previously known device: {0}", dce.Message));

                            // The error is recognised only by this text in the exception message;
                            // any other connection error goes straight to a scan.
                            if (dce.Message.Contains("GattCallback error: 133"))
                            {
                                Log.Warning("GATT 133 Error!");
                                try
                                {
                                    await Task.Delay(100);
                                    var cts = new CancellationTokenSource(6800);
                                    var parameters = new ConnectParameters(forceBleTransport: true);
                                    Semaphore = new SemaphoreSlim(0, 1);
                                    Log.Debug("Trying Connect to known Device again");
                                    // Settings.PumpGuid was set to null just above, so the retry
                                    // uses the GUID kept before; any exception here ends in the
                                    // catch below, which disconnects and clears the GUID.
                                    Pump = await Current.Adapter.ConnectToKnownDeviceAsync((Guid)knownPumpGuid, parameters, cts.Token);
                                    await Semaphore.WaitAsync();
                                    // A short pause after the wait before IsConnected is read; if
                                    // still not connected, a full scan is tried, and only if that
                                    // also fails is the pump disconnected.
                                    await Task.Delay(100);
                                    Log.Debug($"Connected? {IsConnected} {(IsConnected ? "" : " Trying Scan")}");
                                    if (!IsConnected)
                                    {
                                        await ScanForDevicesAsync();
                                    }
                                    Log.Debug($"Connected? {IsConnected} {(IsConnected ? "" : " Disconnecting")}");
                                    if (!IsConnected)
                                    {
                                        DisconnectFromPriralin(resetPumpGuid: true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.Warning($"Gatt reconnect failed {ex.Message}");
                                    DisconnectFromPriralin(resetPumpGuid: true);
                                }
                            }
                            else
                            {
                                Log.Info("(BluetoothManager) - ScanForPriralin: Connection failure fallthrough: Start Scanning");
                                await ScanForDevicesAsync();
                            }
                            break;
                        case 2:
                            var toe = (TaskCanceledException)e;
                            // After a timeout the stored GUID is dropped, so the scan result
                            // decides which pump is stored.
                            Settings.PumpGuid = null;
                            Log.Info(String.Format("(BluetoothManager) - ScanForPriralin: Timeout on connecting to known device: {0}", toe.Message));
                            Log.Info("(BluetoothManager) - ScanForPriralin: Timeout fallthrough: Start Scanning");
                            await ScanForDevicesAsync();
                            break;
                        case 3:
                            var ge = e;
                            // A generic exception leads to a scan only when its message contains
                            // both "Device" and "not found"; other messages are logged and the
                            // method returns without a scan.
                            if (ge.Message.Contains("Device") && ge.Message.Contains("not found"))
                            {
                                Log.Info("(BluetoothManager) - ScanForPriralin: Device not found fallthrough: Start Scanning");
                                await ScanForDevicesAsync();
                            }
                            else
                            {
                                Log.Warning(String.Format("(BluetoothManager) ScanForPriralin: ==> gen ex: {0}", ge.Message));
                            }
                            break;
                        default:
                            break;
                    }

                }
                else
                {
                    Log.Debug("(BluetoothManager) - ScanForPriralin: Settings.PumpGuid: Null, Scanning for new pump");
                    await ScanForDevicesAsync();
                }
                Log.Debug(String.Format("(BluetoothManager - ScanForPriralin) returned {0}", IsConnected));
                // Reached on every path except the throws, including when the scan ended with no
                // pump.
                return IsConnected;
            }
            else
            {
                Log.Warning(String.Format("(BluetoothManager - ScanForPriralin) BLE in incorrect state: {0}", Current.State.ToString()));
                IsConnected = false;
                if (Current.State == BluetoothState.Off)
                    throw new Exception("BluetoothOff");
                else
                    throw new DeviceDiscoverException();
            }
        }

        /// <summary>
        /// Shared fallback for ScanForPriralin; it returns once a handler releases the semaphore,
        /// after a connect, a failed connect or a scan timeout.
        /// </summary>
        private async Task ScanForDevicesAsync()
        {
            Semaphore = new SemaphoreSlim(0, 1);
            await Current.Adapter.StartScanningForDevicesAsync();
            await Semaphore.WaitAsync();
            // The pump is recorded only when it connected; a failed connect in the discovery
            // handler also ends the wait, with the pump not connected.
            if (IsConnected && (Settings.PumpGuid == null || Settings.PumpGuid != Pump.Id))
            {
                Log.Debug("(ScanForDevicesAsync) Pump Guid updated");
                Settings.PumpGuid = Pump.Id;
                Settings.ResetSettingsForUnknownPump();
            }

        }

        private void ConfigureAdapter()
        {
            // Handlers are attached once per configured period; DisconnectFromPriralin detaches
            // them and clears the flag, so the next scan attaches them again instead of twice.
            if (!_isConfigured)
            {
                // Scan timeout is 6000 ms, logged as 6 sec; when it elapses the adapter raises
                // ScanTimeoutElapsed and BLETimeoutHandler runs.
                Current.Adapter.ScanTimeout = 6000;
                Current.Adapter.DeviceDiscovered += DeviceDiscoveredHandler;
                Current.Adapter.ScanTimeoutElapsed += BLETimeoutHandler;
                Current.Adapter.DeviceConnected += BLEConnectedHandler;
                _isConfigured = true;
                Log.Info(String.Format("(BluetoothManager) Configure. Timeout: {0} sec", Current.Adapter.ScanTimeout / 1000));
            }
        }



        /// <summary>
        /// async void: exceptions not caught here are not seen by the awaiting ScanForPriralin. The
        /// first device named exactly DeviceSearchName wins; others are only logged.
        /// </summary>
        private async void DeviceDiscoveredHandler(object sender, DeviceEventArgs e)
        {
            Log.Info(String.Format("(BluetoothManager) Device discovered: {0}", e.Device.Name));

            if (e.Device.Name == DeviceSearchName)
            {
                Log.Info(String.Format("(BluetoothManager) Pump found (State: {0}, Id: {1})", e.Device.State, e.Device.Id));
                Log.Info("(BluetoothManager) Stop scanning");
                if (Instance.Current.Adapter == null) Log.Info("Current Adapter Null");
                // Scanning stops before the connect, so no further discovery events arrive for
                // this scan while the connect is pending.
                await Instance.Current.Adapter.StopScanningForDevicesAsync();
                Pump = e.Device;

                Log.Info(String.Format("(BluetoothManager) DeviceDiscovered - connecting to pump GUID: {0}", Pump.Id));
                try
                {
                    Log.Info("(BluetoothManager) DeviceDiscovered - Connecting to known device");
                    var cts = new CancellationTokenSource(7000);
                    // Unlike ScanForPriralin's connect, this one uses autoConnect and a 7000 ms
                    // timeout. Success releases nothing here; BLEConnectedHandler does the
                    // release.
                    var parameters = new ConnectParameters(autoConnect: true, forceBleTransport: true);
                    await Current.Adapter.ConnectToKnownDeviceAsync(Pump.Id, parameters, cts.Token);
                    // The same GUID update is repeated here and in BLEConnectedHandler; each only
                    // writes when the stored value differs, so repeating it does not reset
                    // settings twice for one pump.
                    if (Settings.PumpGuid == null || Settings.PumpGuid != e.Device.Id)
                    {
                        Log.Debug("(DeviceDiscoveredHandler) Pump Guid updated");
                        Settings.PumpGuid = e.Device.Id;
                        Settings.ResetSettingsForUnknownPump();
                    }
                }
                catch (TaskCanceledException ex)
                {
                    Log.Info(String.Format("(BluetoothManager) DeviceDiscovered - Connecting Task Cancelled {0}", ex.Message));
                    try
                    {
                        // Releasing ends the wait in ScanForDevicesAsync so ScanForPriralin can
                        // return false instead of staying blocked.
                        Semaphore.Release();
                        return;
                    }
                    catch (SemaphoreFullException se)
                    {
                        Log.Warning($"Task Cancelled Exception - {se.Message}");
                        return;
                    }
                }
                catch (DeviceConnectionException dce)
                {
                    try
                    {
                        // Released before logging so the waiting scan is freed even if logging
                        // throws.
                        Semaphore.Release();
                    }
                    catch (SemaphoreFullException se)
                    {
                        Log.Warning($"Device Connection Exception {se.Message}");
                    }

                    Log.Warning($"(Bluetooth Manager) DeviceDiscovered - Device connection exception for {e.Device.Name}, {e.Device.Id}.  Exception message: {dce.Message}", dce);
                }
            }

        }

        /// <summary>
        /// Releases the waiting scan while the count is zero, so the wait does not outlast the
        /// scan. The closing throw reaches the caller of StartScanningForDevicesAsync, which raises
        /// this event.
        /// </summary>
        private void BLETimeoutHandler(object sender, EventArgs a)
        {
            Log.Info("(BLETimeoutHandler) - Scan Timeout");
            App.Instance.SendAnalytics("pump_connect", "connect_ble", "timeout");

            // The scan found no pump, so the state is marked disconnected before the waiter is
            // released and reads it.
            IsConnected = false;
            if (Pump != null)
                Pump.Dispose();
            try
            {
                // Checking CurrentCount first avoids a second release when another handler has
                // already released; the catch covers a release that races in between.
                if (Semaphore.CurrentCount == 0)
                    Semaphore.Release();
            }
            catch (SemaphoreFullException se)
            {
                Log.Warning($"BLE Timeout - {se.Message}");
            }
            throw new Exception("Priralin Not found, timeout");
        }

        private async void BLEConnectedHandler(object sender, EventArgs a)
        {
            Log.Info("(BLEConnectionHandler) - Connected");
            App.Instance.SendAnalytics("pump_connect", "connect_ble", "success");

            // Only the first entry of ConnectedDevices is taken as the pump; the list is assumed
            // to be non-empty when this event fires.
            Instance.Pump = Instance.Current.Adapter.ConnectedDevices[0];
            // Subscribing happens before IsConnected is set, so a caller released below sees the
            // subscription result: false only when subscribing fails with something other than
            // InvalidOperationException.
            var status = await Instance.SubscribeToCharacteristics();

            if (Settings.PumpGuid == null || Settings.PumpGuid != Instance.Pump.Id)
            {
                Log.Debug("(BLEConnectionHandler) Pump Guid updated");
                Settings.PumpGuid = Instance.Pump.Id;
                Settings.ResetSettingsForUnknownPump();
            }

            Instance.IsConnected = status;

            try
            {
                // Release comes last among the state updates, after the GUID and IsConnected are
                // written, so the awaiting ScanForPriralin or ScanForDevicesAsync reads final
                // values.
                Instance.Semaphore.Release();
            }
            catch (SemaphoreFullException se)
            {
                Log.Warning($"BluetoothManager BLE Connected Handler {se.Message}");
            }
            HeartbeatTimer.Restart();
            Log.Debug(String.Format("(BLEConnectionHandler) Heartbeat started: {0}, Interval: {1}", HeartbeatTimer.Enabled, HeartbeatTimer.Interval));
        }

        /// <summary>
        /// Runs on a timer thread every 20 seconds; as async void, an exception other than
        /// TimeoutException is not caught here.
        /// </summary>
        private async void PulseHeartbeat(object sender, System.Timers.ElapsedEventArgs e)
        {
            Log.Debug(String.Format("(BluetoothManager) Heartbeat babump"));
            int speed = 0;

            /* First heartbeat* fire the pump speed */
            try
            {
                // On a speed timeout, speed stays 0, HeartbeatPulse is not raised, and
                // PumpSettings.CurrentSpeed is still set to 0.
                speed = await PumpCharacteristic.GetPumpSpeedAsync();
                HeartbeatPulse?.Invoke(this, new HeartbeatPulseEventArgs(speed));
            }
            catch (System.TimeoutException ex)
            {
                Log.Warning(String.Format("(BluetoothManager) Heartbeat get speed timeout! {0}", ex.Message));
            }

            PumpSettings.CurrentSpeed = speed;

            /* Second heartbeat* Pump Fault */
            if (FaultCharacteristic_SubscribeError)
            {
                try
                {
                    // The full name is needed because the event MotorFault in this class hides the
                    // type of the same name.
                    global::Priralin.PumpController.MotorFault.FaultStatus faultStatus = await PumpCharacteristic.GetMotorFaultAsync();

                    // Only a status other than None raises MotorFault; a None reading produces no
                    // event.
                    if (faultStatus != global::Priralin.PumpController.MotorFault.FaultStatus.None)
                    {
                        MotorFault?.Invoke(Instance, new PumpFaultEventArgs(faultStatus));
                    }
                }
                catch (System.TimeoutException ex)
                {
                    Log.Warning(String.Format("(BluetoothManager) Heartbeat get motor fault timeout! {0}", ex.Message));
                }
            }
        }
        /* End Heartbeat event handler */


        private static void StateChangedHandler(object sender, BluetoothStateChangedArgs e)
        {
            Log.Debug(String.Format("(BluetoothManager) BLE State Changed - Old: {0}, New: {1}", e.OldState, e.NewState));
            Log.Debug(String.Format("(BluetoothManager) Current State: {0}", Instance.Current.State));
        }


        /// <summary>
        /// Returns true on success and also on InvalidOperationException, which sets the
        /// subscribe-error flag so the heartbeat polls faults instead. Any other exception returns
        /// false, which BLEConnectedHandler stores as IsConnected.
        /// </summary>
        private async Task<bool> SubscribeToCharacteristics()
        {
            try
            {
                // The flag is cleared at the start of each attempt so a failure from an earlier
                // connection does not carry over.
                Instance.FaultCharacteristic_SubscribeError = false;
                var svc = await Instance.Pump.GetServiceAsync(PriralinUUID.ServicePumpControl);

                PumpFaultCharacteristic = await svc.GetCharacteristicAsync(PriralinUUID.ActiveFaultStatus);
                await PumpFaultCharacteristic.StartUpdatesAsync();

                return true;
            }
            catch (InvalidOperationException ex)
            {
                Log.Warning(String.Format("(BluetoothManager) Active Fault Status: {0}", ex.Message));
                Instance.FaultCharacteristic_SubscribeError = true;
                return true;
            }
            catch (Exception ex)
            {
                Log.Warning(String.Format("(BluetoothManager) Active Fault Status: {0}", ex.Message));
                return false;
            }
        } /* End subscribe to Characteristics */


        /// <summary>
        /// When Adapter is null, only the heartbeat restart runs: handlers stay attached, flags are
        /// kept and the GUID is not cleared, even with resetPumpGuid.
        /// </summary>
        public static void DisconnectFromPriralin(bool resetPumpGuid = false)
        {
            Log.Debug("(BluetoothManager) Disconnecting from Priralin");
            HeartbeatTimer.Restart();
            if (Instance.Current.Adapter != null)
            {
                Log.Debug("(BluetoothManager) Deregister events, Reset flags, Stop charactersitic updates");
                Instance.Current.Adapter.DeviceDiscovered -= Instance.DeviceDiscoveredHandler;
                Instance.Current.Adapter.ScanTimeoutElapsed -= Instance.BLETimeoutHandler;
                Instance.Current.Adapter.DeviceConnected -= Instance.BLEConnectedHandler;
                // Clearing the flag lets ConfigureAdapter attach the handlers again on the next
                // scan, and IsConnected false stops ScanForPriralin from short-circuiting.
                Instance._isConfigured = false;
                Instance.IsConnected = false;
                if (Instance.PumpFaultCharacteristic != null && Instance.PumpFaultCharacteristic.CanUpdate)
                {
                    Instance.PumpFaultCharacteristic.StopUpdatesAsync();
                }

                if (HeartbeatTimer != null)
                {
                    Log.Debug("(BluetoothManager) Stopping Heartbeat Timer");
                    // Stopping the timer after Restart above leaves it stopped until
                    // BLEConnectedHandler restarts it on the next connection.
                    HeartbeatTimer.Stop();
                }

                if (Instance.Pump != null)
                {
                    Log.Debug("(BluetoothManager) Disconnect & Dispose of Pump Device");
                    IList<IDevice> connectedDevicesList = Instance.Current.Adapter.ConnectedDevices;
                    // The disconnect is requested only when the adapter returns a connected-device
                    // list; the pump object is disposed either way.
                    if (connectedDevicesList != null)
                    {
                        Instance.Current.Adapter.DisconnectDeviceAsync(Instance.Pump);
                    }
                    Instance.Pump.Dispose();
                }
                if (resetPumpGuid)
                {
                    // Clearing the GUID makes the next ScanForPriralin scan for a new pump instead
                    // of reconnecting to this one.
                    Settings.PumpGuid = null;
                }
            }
        }


        /// <summary>
        /// Passing null uses App.CurrentActivity. Only fine location, PermissionsLocation[1], is
        /// checked and requested; the coarse entry is unused.
        /// </summary>
        public void RequestLocationPermission(Android.App.Activity activity)
        {
            Log.Debug("(BluetoothManager) Requesting Location Permission");
            if (activity == null)
            {
                activity = App.CurrentActivity;
            }
            string[] PermissionsLocation =
            {
                Android.Manifest.Permission.AccessCoarseLocation,
                Android.Manifest.Permission.AccessFineLocation
            };
            // Request code 0 is passed to RequestPermissions and identifies this request in the
            // activity's permission callback.
            const int RequestLocationId = 0;

            if (Android.Support.V4.Content.ContextCompat.CheckSelfPermission(activity, PermissionsLocation[1]) != Android.Content.PM.Permission.Granted)
            {
                // Both branches request the permission; when Android says a rationale should be
                // shown, a toast explaining the need for location access comes first.
                if (ActivityCompat.ShouldShowRequestPermissionRationale(activity, PermissionsLocation[1]))
                {
                    Toast.MakeText(App.CurrentActivity, "Location access is needed to scan for nearby bluetooth devices.", ToastLength.Short).Show();
                    ActivityCompat.RequestPermissions(activity, new String[] { PermissionsLocation[1] }, RequestLocationId);
                }
                else
                {
                    ActivityCompat.RequestPermissions(activity, new String[] { PermissionsLocation[1] }, RequestLocationId);
                }
            }
            else
            {
                // Set only when the permission is already granted; a grant given through the
                // request dialog is not recorded by this method.
                LocationPermission = true;
                Log.Info(String.Format("(BLEMan) Location Permission: {0}", Android.Support.V4.Content.ContextCompat.CheckSelfPermission(App.CurrentActivity, PermissionsLocation[1])));
            }



        }
    }
}
