// Stand-in for Plugin.BLE's Android implementation: the adapter, device, service and characteristic
// working against simulated devices instead of a radio. Stand-in-only API (namespace BleStandIn,
// which the app never names): Radio.BluetoothOn switches the phone's Bluetooth, SimulatedDevice is
// a peripheral (its InRange puts it in range or takes it out, Disconnect ends its connection), SimulatedCharacteristic.Notify sends
// a notification. Events are raised on the thread that causes them; requests answer after
// Radio.ResponseDelay on the caller's synchronization context.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using Plugin.BLE.Abstractions.Exceptions;

namespace BleStandIn
{
    /// <summary>The phone's Bluetooth adapter and the simulated devices in its range.</summary>
    public static class Radio
    {
        /// <summary>Milliseconds each connect, disconnect and GATT request takes.</summary>
        public const int ResponseDelay = 10;
        /// <summary>Milliseconds between advertisements: how often a scan or a pending connect looks for devices.</summary>
        public const int AdvertisingInterval = 100;

        internal static readonly BluetoothLE Ble = new BluetoothLE();
        internal static readonly List<SimulatedDevice> InRange = new List<SimulatedDevice>();

        /// <summary>Off goes On, TurningOff (connections are lost), Off; on goes Off, TurningOn, On.</summary>
        public static bool BluetoothOn
        {
            get => Ble.State == BluetoothState.On;
            set
            {
                if (value == BluetoothOn)
                    return;
                Ble.Change(value ? BluetoothState.TurningOn : BluetoothState.TurningOff);
                foreach (var device in Ble.SimAdapter.ConnectedDevices.ToList())
                    Ble.SimAdapter.Lose(device);
                Ble.Change(value ? BluetoothState.On : BluetoothState.Off);
            }
        }
    }

    class BluetoothLE : IBluetoothLE
    {
        internal readonly SimAdapter SimAdapter = new SimAdapter();

        public event EventHandler<BluetoothStateChangedArgs> StateChanged;
        public BluetoothState State { get; private set; } = BluetoothState.On;
        public IAdapter Adapter => SimAdapter;

        internal void Change(BluetoothState state)
        {
            var old = State;
            State = state;
            StateChanged?.Invoke(this, new BluetoothStateChangedArgs(old, state));
        }
    }

    class SimAdapter : IAdapter
    {
        CancellationTokenSource scan;

        public event EventHandler<DeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DeviceEventArgs> DeviceConnected;
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;
        public event EventHandler<DeviceErrorEventArgs> DeviceConnectionLost;
        public event EventHandler ScanTimeoutElapsed;
        public int ScanTimeout { get; set; } = 10000;
        public IList<IDevice> ConnectedDevices { get; } = new List<IDevice>();

        /// <summary>
        /// Discovers each device in range once; unless stopped first, raises ScanTimeoutElapsed
        /// after ScanTimeout from inside this method, so a handler's exception reaches the caller.
        /// </summary>
        public async Task StartScanningForDevicesAsync(Guid[] serviceUuids = null, Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false, CancellationToken cancellationToken = default)
        {
            var stop = scan = new CancellationTokenSource();
            var seen = new List<SimulatedDevice>();
            var end = DateTime.UtcNow.AddMilliseconds(ScanTimeout);
            while (DateTime.UtcNow < end)
            {
                await Task.Delay(Radio.AdvertisingInterval);
                foreach (var device in Radio.InRange.Where(d => Radio.BluetoothOn && !seen.Contains(d)).ToList())
                {
                    if (stop.IsCancellationRequested)
                        break;
                    seen.Add(device);
                    DeviceDiscovered?.Invoke(this, new DeviceEventArgs { Device = device });
                }
                if (stop.IsCancellationRequested)
                    return;
            }
            ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
        }

        public Task StopScanningForDevicesAsync()
        {
            scan?.Cancel();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Connects once the device is in range and Bluetooth is on; until then it waits, as a GATT
        /// connect does, so an absent device ends in TaskCanceledException from the caller's token.
        /// </summary>
        public async Task<IDevice> ConnectToKnownDeviceAsync(Guid deviceGuid, ConnectParameters connectParameters = default, CancellationToken cancellationToken = default)
        {
            SimulatedDevice device;
            while ((device = Radio.InRange.FirstOrDefault(d => d.Id == deviceGuid)) == null || !Radio.BluetoothOn)
                await Task.Delay(Radio.AdvertisingInterval, cancellationToken);
            await Task.Delay(Radio.ResponseDelay, cancellationToken);
            if (!ConnectedDevices.Contains(device))
                ConnectedDevices.Add(device);
            DeviceConnected?.Invoke(this, new DeviceEventArgs { Device = device });
            return device;
        }

        public async Task DisconnectDeviceAsync(IDevice device)
        {
            if (!ConnectedDevices.Remove(device))
                return;
            await Task.Delay(Radio.ResponseDelay);
            DeviceDisconnected?.Invoke(this, new DeviceEventArgs { Device = device });
        }

        internal void Lose(IDevice device)
        {
            if (ConnectedDevices.Remove(device))
                DeviceConnectionLost?.Invoke(this, new DeviceErrorEventArgs { Device = device, ErrorMessage = "Connection lost" });
        }
    }

    /// <summary>
    /// A simulated peripheral: its advertised name, its MAC (giving the Android-style id
    /// 00000000-0000-0000-0000-MAC) and its GATT services.
    /// </summary>
    public class SimulatedDevice : IDevice
    {
        readonly Dictionary<Guid, Service> services = new Dictionary<Guid, Service>();

        public SimulatedDevice(string name, string mac)
        {
            Name = name;
            Id = Guid.Parse("00000000-0000-0000-0000-" + mac.Replace(":", ""));
        }

        public Guid Id { get; }
        public string Name { get; }
        public DeviceState State => Radio.Ble.SimAdapter.ConnectedDevices.Contains(this) ? DeviceState.Connected : DeviceState.Disconnected;

        /// <summary>Taking a connected device out of range raises DeviceConnectionLost.</summary>
        public bool InRange
        {
            get => Radio.InRange.Contains(this);
            set
            {
                Radio.InRange.Remove(this);
                if (value)
                    Radio.InRange.Add(this);
                else
                    Radio.Ble.SimAdapter.Lose(this);
            }
        }

        /// <summary>The device ends the connection itself (a clean disconnect from its side): DeviceDisconnected.</summary>
        public Task Disconnect() => Radio.Ble.SimAdapter.DisconnectDeviceAsync(this);

        /// <summary>Adds a characteristic; a null read or write leaves out that property.</summary>
        public SimulatedCharacteristic Add(Guid service, Guid id, Func<byte[]> read, Action<byte[]> write = null, bool notify = false)
        {
            if (!services.TryGetValue(service, out var s))
                services[service] = s = new Service();
            var characteristic = new SimulatedCharacteristic(this, id, read, write, notify);
            s.Characteristics.Add(characteristic);
            return characteristic;
        }

        /// <summary>Like Android's Plugin.BLE, a device that is not connected finds no service (null).</summary>
        public async Task<IService> GetServiceAsync(Guid id, CancellationToken cancellationToken = default)
        {
            await Task.Delay(Radio.ResponseDelay);
            return State == DeviceState.Connected && services.TryGetValue(id, out var s) ? s : null;
        }

        public void Dispose()
        {
        }
    }

    class Service : IService
    {
        internal readonly List<SimulatedCharacteristic> Characteristics = new List<SimulatedCharacteristic>();

        public Task<ICharacteristic> GetCharacteristicAsync(Guid id) =>
            Task.FromResult<ICharacteristic>(Characteristics.FirstOrDefault(c => c.Id == id));
    }

    public class SimulatedCharacteristic : ICharacteristic
    {
        readonly SimulatedDevice device;
        readonly Func<byte[]> read;
        readonly Action<byte[]> write;
        readonly bool notify;
        bool updating;

        internal SimulatedCharacteristic(SimulatedDevice device, Guid id, Func<byte[]> read, Action<byte[]> write, bool notify)
        {
            this.device = device;
            Id = id;
            this.read = read;
            this.write = write;
            this.notify = notify;
        }

        public Guid Id { get; }
        public event EventHandler<CharacteristicUpdatedEventArgs> ValueUpdated;
        public bool CanUpdate => notify;
        public byte[] Value { get; private set; }

        public async Task<byte[]> ReadAsync(CancellationToken cancellationToken = default)
        {
            if (read == null)
                throw new InvalidOperationException("Characteristic does not support read.");
            await Request("read");
            return Value = (byte[])read().Clone();
        }

        public async Task<bool> WriteAsync(byte[] data, CancellationToken cancellationToken = default)
        {
            if (write == null)
                throw new InvalidOperationException("Characteristic does not support write.");
            await Request("write");
            write(Value = (byte[])data.Clone());
            return true;
        }

        public async Task StartUpdatesAsync()
        {
            if (!notify)
                throw new InvalidOperationException("Characteristic does not support update.");
            await Request("notify");
            updating = true;
        }

        public Task StopUpdatesAsync()
        {
            updating = false;
            return Task.CompletedTask;
        }

        /// <summary>Sends a notification, if the app has started updates and the device is connected.</summary>
        public void Notify(byte[] value)
        {
            if (!updating || device.State != DeviceState.Connected)
                return;
            Value = value;
            ValueUpdated?.Invoke(this, new CharacteristicUpdatedEventArgs(this));
        }

        // Android's Plugin.BLE throws CharacteristicReadException for any request on a closed connection.
        async Task Request(string what)
        {
            await Task.Delay(Radio.ResponseDelay);
            if (device.State != DeviceState.Connected)
                throw new CharacteristicReadException($"Gatt {what} characteristic FAILED.");
        }
    }
}
