// Stand-in for the Priralin pump (a BLE peripheral advertising as PriralinPBC): a simulated device
// on the Plugin.BLE stand-in with the GATT table of the app's PriralinUUID, keeping what the app
// writes and answering its reads (see notes/jobs-and-protocol.md §4), plus the controls of the
// device console. Registers are written little-endian and read back big-endian; speeds are tenths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using BleStandIn;
using Priralin.PumpController;

namespace Start
{
    public class PriralinPBC : SimulatedDevice
    {
        readonly Dictionary<Guid, int> speeds = new Dictionary<Guid, int>
        {
            [PriralinUUID.WiFiControlSpeed] = 0,
            [PriralinUUID.MinBackwashSpeed] = 60,
            [PriralinUUID.MaxBackwashSpeed] = 100,
            [PriralinUUID.PrimeSpeed] = 100,
        };
        readonly HashSet<string> paired = new HashSet<string>();
        readonly SimulatedCharacteristic faultStatus;
        byte mode;      // ScheduleOrManual: 0 Manual, 1 Schedule
        int bank;
        byte[][] banks = NewBanks();
        byte[] access = new byte[6], reset = new byte[2], date = new byte[4], time = new byte[4];
        TimeSpan clockOffset;
        int fault;

        /// <summary>Without faultNotify its ActiveFaultStatus cannot notify (the app then polls it).</summary>
        public PriralinPBC(bool faultNotify = true) : base("PriralinPBC", "C0:98:E5:49:00:01")
        {
            var status = PriralinUUID.ServiceStatusInformation;
            Add(status, PriralinUUID.VersionInfo, () => new byte[] { 1, 0, 0, 3 });
            Add(status, PriralinUUID.CurrentDateTime, ClockBytes);
            Add(status, PriralinUUID.DateSet, () => date.Reverse().ToArray(), SetDate);
            Add(status, PriralinUUID.TimeSet, () => time.Reverse().ToArray(), SetTime);
            var control = PriralinUUID.ServicePumpControl;
            Add(control, PriralinUUID.SerialNumber, () => BE(1234, 4));
            faultStatus = Add(control, PriralinUUID.ActiveFaultStatus, () => BE(fault, 2), null, faultNotify);
            Add(control, PriralinUUID.DialEquivalentSpeed, () => BE(Running(), 2));
            Add(control, PriralinUUID.PumpTypeFromModBus, () => BE(400, 2));
            foreach (var id in speeds.Keys.ToList())
                Add(control, id, () => BE(speeds[id], 2), b => speeds[id] = LE(b));
            var scheduler = PriralinUUID.ServiceAutoScheduler;
            Add(scheduler, PriralinUUID.ScheduleOrManual, () => new[] { mode }, b => mode = b[0]);
            Add(scheduler, PriralinUUID.ScheduleBankSelect, null, b => bank = LE(b));
            Add(scheduler, PriralinUUID.ScheduleData, () => (byte[])banks[bank].Clone(), b => banks[bank] = (byte[])b.Clone());
            var accessService = PriralinUUID.ServiceAccessUUID;
            Add(accessService, PriralinUUID.DeviceAccessUUID, () => access, Access);
            Add(accessService, PriralinUUID.FactoryResetUUID, () => reset, FactoryReset);
        }

        /// <summary>New app ids are paired, and a factory reset is honoured, only while this is open.</summary>
        public bool PairingWindowOpen { get; set; } = true;

        /// <summary>Sets the active fault (0 clears it); a fault is notified to a subscribed app.</summary>
        public void InjectFault(int code)
        {
            fault = code;
            if (code != 0)
                faultStatus.Notify(BE(code, 2));
        }

        /// <summary>Sets the pump's clock off the host's local time by the offset ([-][d.]hh:mm).</summary>
        public void SetClock(TimeSpan offset) => clockOffset = offset;

        /// <summary>The pump's state for the device console.</summary>
        public string Dump()
        {
            var inUse = Enumerable.Range(0, 20).Where(i => Entries(banks[i]).Any()).ToList();
            var schedule = banks.Take(10).SelectMany(Entries).OrderBy(e => e.t)
                .Select(e => $"{(DayOfWeek)(e.t / 1440):G}".Substring(0, 3) + $" {e.t % 1440 / 60:00}:{e.t % 60:00} {Speed(e.speed)}");
            return $"pump PriralinPBC: {(InRange ? "in range" : "out of range")}, Bluetooth {(Radio.BluetoothOn ? "on" : "off")}, "
                + $"{State.ToString().ToLowerInvariant()}, pairing window {(PairingWindowOpen ? "open" : "closed")}\n"
                + $"mode: {(mode == 0 ? "Manual" : mode == 1 ? "Schedule" : mode.ToString())}, running: {Speed(Running())}, "
                + $"manual: {Speed(speeds[PriralinUUID.WiFiControlSpeed])}, prime: {Speed(speeds[PriralinUUID.PrimeSpeed])}, "
                + $"backwash: {Speed(speeds[PriralinUUID.MinBackwashSpeed])} - {Speed(speeds[PriralinUUID.MaxBackwashSpeed])}\n"
                + $"clock: {Clock.ToString("ddd yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)}, fault: {fault}\n"
                + $"banks in use: {(inUse.Any() ? string.Join(" ", inUse) : "none")}\n"
                + $"schedule: {(schedule.Any() ? string.Join(", ", schedule) : "none")}";
        }

        /// <summary>The pump keeps its state while the phone's app is not running: the start program saves it between runs.</summary>
        public void Save(string file) => File.WriteAllText(file, JsonSerializer.Serialize(new Saved
        {
            Speeds = speeds.ToDictionary(s => s.Key.ToString(), s => s.Value), Paired = paired.ToList(), Mode = mode,
            Banks = banks, ClockOffset = clockOffset.Ticks, Fault = fault,
        }));

        public static PriralinPBC Load(string file, bool faultNotify = true)
        {
            var pump = new PriralinPBC(faultNotify);
            if (!File.Exists(file))
                return pump;
            var saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(file));
            foreach (var s in saved.Speeds)
                pump.speeds[Guid.Parse(s.Key)] = s.Value;
            pump.paired.UnionWith(saved.Paired);
            (pump.mode, pump.banks, pump.clockOffset, pump.fault) = (saved.Mode, saved.Banks, TimeSpan.FromTicks(saved.ClockOffset), saved.Fault);
            return pump;
        }

        class Saved
        {
            public Dictionary<string, int> Speeds { get; set; }
            public List<string> Paired { get; set; }
            public byte Mode { get; set; }
            public byte[][] Banks { get; set; }
            public long ClockOffset { get; set; }
            public int Fault { get; set; }
        }

        DateTime Clock => DateTime.Now + clockOffset;

        /// <summary>The speed it runs at: the manual speed, or in Schedule mode the summer banks' speed at its clock time (wrapping to the week's last entry); 0 on a fault.</summary>
        int Running()
        {
            if (fault != 0)
                return 0;
            if (mode != 1)
                return speeds[PriralinUUID.WiFiControlSpeed];
            var now = Clock;
            var minutes = (int)now.DayOfWeek * 1440 + now.Hour * 60 + now.Minute;
            var entries = banks.Take(10).SelectMany(Entries).OrderBy(e => e.t).ToList();
            return entries.Where(e => e.t <= minutes).DefaultIfEmpty(entries.LastOrDefault()).Last().speed;
        }

        // The entries of a bank: [AA, index, 18 × (minutes since Sunday, big-endian; speed)], blanks (FF FF 00) left out.
        static IEnumerable<(int t, int speed)> Entries(byte[] b) =>
            b.Length != 56 || b[0] != 0xAA ? Enumerable.Empty<(int, int)>() :
            Enumerable.Range(0, 18).Select(i => (t: b[2 + 3 * i] << 8 | b[3 + 3 * i], speed: (int)b[4 + 3 * i])).Where(e => e.t <= 10080);

        byte[] ClockBytes()
        {
            var t = Clock;
            return new[] { (byte)t.Day, (byte)t.Month, (byte)(t.Year % 100), (byte)(t.Year / 100), (byte)t.DayOfWeek, (byte)t.Hour, (byte)t.Minute, (byte)t.Second };
        }

        // [century flag, yy, day, month]
        void SetDate(byte[] b)
        {
            date = b;
            var t = Clock;
            clockOffset += new DateTime((b[0] == 1 ? 2000 : 1900) + b[1], b[3], b[2]) - t.Date;
        }

        // [sec, min, hour, weekday]
        void SetTime(byte[] b)
        {
            time = b;
            var t = Clock;
            clockOffset += t.Date + new TimeSpan(b[2], b[1], b[0]) - t;
        }

        void Access(byte[] appId)
        {
            var key = Convert.ToHexString(appId);
            if (PairingWindowOpen)
                paired.Add(key);
            access = BE(paired.Contains(key) ? 1 : 0, 6);
        }

        void FactoryReset(byte[] b)
        {
            reset = PairingWindowOpen && b.SequenceEqual(new byte[] { 0xAA, 0x55 }) ? new byte[] { 0x55, 0xAA } : new byte[2];
            if (reset[0] == 0)
                return;
            banks = NewBanks();
            foreach (var id in speeds.Keys.ToList())
                speeds[id] = 0;
            mode = 0;
            paired.Clear();
        }

        static byte[][] NewBanks() => Enumerable.Range(0, 20).Select(i => new byte[56]).ToArray();
        static byte[] BE(int v, int n) => Enumerable.Range(0, n).Select(i => (byte)((long)v >> 8 * (n - 1 - i))).ToArray();
        static int LE(byte[] b) => b.Select((x, i) => x << 8 * i).Sum();
        static string Speed(int tenths) => (tenths / 10.0).ToString(CultureInfo.InvariantCulture);
    }
}
