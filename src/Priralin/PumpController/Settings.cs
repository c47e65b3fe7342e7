/*
 * Persists the app's pump-related settings as named values in Bootstrapper.SettingsStore, through
 * static properties that read or write the store on every access. Values for the connected pump
 * are cached under fixed keys, and clearing PumpGuid wipes them. Minimum speeds are also kept per
 * pump in a flat string array of id and speed pairs, so MinSpeed can be restored when a known pump
 * returns. ReadAndInitialisePumpSettingsAsync and ReadPumpSettingsAsync fetch the speeds, versions
 * and serial through PumpCharacteristic, store them, and set PumpSettings.SettingsRecorded. A
 * lazily created singleton owns the CycleModeChanged and FlowUnitsChanged events, which the static
 * setters raise.
 */
using System;
using System.Collections.Generic;
using WelbeBex.Xplat;
using Serilog.Sinks.LogDNA;
using Serilog.Events;
using System.Linq;
using WelbeBex.Xplat.Services;
using Priralin.PumpController.Models;
using static Priralin.PumpController.Models.Schedule;
using System.Threading.Tasks;

namespace Priralin.PumpController
{
    public class Settings
    {
        #region CORE AppSettings

        /// <summary>
        /// Only ever assigned false, here in the constructor, so the CycleModeChanged argument
        /// built from it is true.
        /// </summary>
        static bool _cycleChanged;

        private Settings ()
        {
            _cycleChanged = false;
        }

        /// <summary>
        /// Kept in memory only, unlike the store-backed properties, so it starts at true on each
        /// run.
        /// </summary>
        static bool _bluetoothPumpAvailable = true;
        public static bool BluetoothPumpAvailable
        {
            get { return _bluetoothPumpAvailable; }
            set {
                Log.Debug($"(Settings) Bluetooth Pump Available: {value}");
                _bluetoothPumpAvailable = value;
            }
        }

        static ISettingsStore SettingsStore {
            get { return Bootstrapper.SettingsStore; }
        }

        public static Guid? PumpGuid
        {
            get {
                // Guid.Parse throws FormatException if the stored text is not a GUID.
                string guidString = SettingsStore.GetString("PumpGuid", null);
                if (guidString != null) {
                    return Guid.Parse(guidString);
                }
                return null;
            }
            set {
                // A null id means no pump. Per-pump values are cleared first; the old pump's entry in
                // KnownPumpsAndMinSpeeds is kept, for when it connects again.
                if (value == null) {
                    // Pump disconnected?
                    Log.Debug("## Setting pump Guid null ##");
                    ResetSettingsForUnknownPump();

                    SettingsStore.SetString("PumpGuid", null);
                }
                else {
                    // Stored as text in Guid's default hyphenated form, which Guid.Parse reads
                    // back.
                    SettingsStore.SetString("PumpGuid", value.ToString());
                }
            }
        }

        /// <summary>
        /// Stored as one string array of alternating id and speed, so {A: 3, B: 5} becomes [A, 3,
        /// B, 5].
        /// </summary>
        public static Dictionary<Guid, int> KnownPumpsAndMinSpeeds
        {
            get {
                string[] storedArray = SettingsStore.GetStringArray("PumpsAndMinSpeeds", null);
                // A null or odd-length array is returned as an empty dictionary and is left in the
                // store unchanged.
                if (storedArray == null ||
                    storedArray.Length % 2 != 0) {
                    Log.Info($"get KnownPumpsAndMinSpeeds: {(storedArray != null ? "read in wrong length " + storedArray.Length : "empty dictionary")}");
                    return new Dictionary<Guid, int>();
                }
                Log.Debug($"Get KnownPumpsAndMinSpeeds: ");
                Dictionary<Guid, int> storedValue = new Dictionary<Guid, int>();
                // no duplicated? 
                bool setValue = false;
                // Steps over pairs; the Length - 1 bound keeps i + 1 inside the array.
                for (int i = 0; i < storedArray.Length - 1; i += 2) {
                    Guid guid = new Guid();
                    int minSpeed = 0;
                    // A pair that fails to parse is logged and skipped, and the remaining pairs
                    // still load. Such a pair stays in the store unless a duplicate causes a
                    // rewrite.
                    try {
                        guid = Guid.Parse(storedArray[i]);
                        minSpeed = int.Parse(storedArray[i + 1]);
                        if (!storedValue.ContainsKey(guid)) {
                            storedValue.Add(guid, minSpeed);
                        }
                        else {
                            // The first occurrence wins: [A, 3, A, 5] gives {A: 3}, and this flag
                            // makes the getter write back [A, 3].
                            setValue = true; // remove the duplicate from the get earlier
                        }
                        Log.Debug($"{i / 2 + 1}: {guid} \t MinSpeed: {minSpeed}");
                    }
                    catch (Exception ex) {
                        Log.Warning($"(Settings) Could not parse! {ex.Message}");
                    }
                }
                if (setValue) {
                    // Writing back through the setter also drops any unparseable pairs met in the
                    // same pass.
                    KnownPumpsAndMinSpeeds = storedValue;
                }
                return storedValue;
            }
            set {
                if (value != null) {
                    Log.Debug("Set KnownPumpsAndMinSpeeds: ");
                    int i = 0;
                    // Pairs are written in the dictionary's enumeration order.
                    string[] storedArray = new string[value.Count * 2];
                    foreach (var item in value) {
                        storedArray[i * 2] = item.Key.ToString();
                        storedArray[i * 2 + 1] = item.Value.ToString();
                        Log.Debug($"{i}: {item.Key}  \tMinSpeed: {item.Value}");
                        i++;
                    }
                    SettingsStore.SetStringArray("PumpsAndMinSpeeds", storedArray);
                }
                else {
                    Log.Debug("Set KnownPumpsAndMinSpeeds: null");
                    // Assigning null clears the stored array, so the next read returns an empty
                    // dictionary.
                    SettingsStore.SetStringArray("PumpsAndMinSpeeds", null);
                }
            }
        }

        public static int MinSpeed
        {
            get
            {
                // The MinSpeed key caches the current pump's value. When the key is absent, the
                // value comes from the per-pump table and is written back for the next read.
                if (SettingsStore.GetInt("MinSpeed", null) is int speed)
                {
                    return speed;
                }
                else
                {
                    Log.Debug("(Settings) Getting MinSpeed from KnownPumpsAndSpeeds");
                    int currentPumpMinSpeed = 0;

                    // With no current pump, or one missing from the table, the getter returns 0
                    // and caches nothing, so later reads look up the table again.
                    if (!(PumpGuid is Guid nonNullGuid))
                    {
                        return 0;
                    }

                    // KnownPumpsAndMinSpeeds re-reads and parses the stored array on every access,
                    // so this branch parses it twice.
                    if (KnownPumpsAndMinSpeeds.ContainsKey(nonNullGuid))
                    {
                        currentPumpMinSpeed = KnownPumpsAndMinSpeeds[nonNullGuid];
                        SettingsStore.SetInt("MinSpeed", currentPumpMinSpeed);
                        return currentPumpMinSpeed;
                    }

                    return 0;
                }
            }
            set
            {
                Log.Verbose($"(Settings) Set Min Speed: {value}");
                if (PumpGuid is Guid nonNullGuid)
                {
                    // Works on a parsed copy; the change is saved only when the whole dictionary
                    // is assigned back.
                    Dictionary<Guid, int> pumpsAndMinSpeeds = KnownPumpsAndMinSpeeds;

                    if (KnownPumpsAndMinSpeeds.ContainsKey(nonNullGuid))
                    {
                        // Removing the entry first lets Add replace the speed without a
                        // duplicate-key exception.
                        pumpsAndMinSpeeds.Remove(nonNullGuid);
                    }

                    pumpsAndMinSpeeds.Add(nonNullGuid, value);
                    KnownPumpsAndMinSpeeds = pumpsAndMinSpeeds;
                }
                // The cache is written even when there is no current pump; in that case the
                // per-pump table is untouched.
                SettingsStore.SetInt("MinSpeed", value);
            }
        }

        public static bool MinSpeedSet
        {
            get
            {
                return SettingsStore.GetBool("MinSpeedSet", false) ?? false;
            }
            set
            {
                SettingsStore.SetBool("MinSpeedSet", value);
            }
        }

        public static byte[] AppUniqueId
        {
            get
            {
                byte[] appId;
                if (SettingsStore.GetLong("BluetoothId", null) is long bluetoothId)
                {
                    byte[] tmp = BitConverter.GetBytes(bluetoothId); // 8 bytes
                    appId = tmp.SubArray(2, 6); // first two bytes are always 0
                    return appId;
                }
                else
                {
                    // Puts six random bytes at offsets 2 to 7 of an eight-byte buffer, leaving the
                    // first two zero, and stores the buffer as one long. On a later read
                    // BitConverter turns that long back into the same eight bytes, so the same six
                    // bytes come back.
                    byte[] converted = new byte[8];
                    Random random = new Random();
                    byte[] randomBytes = new byte[6];
                    random.NextBytes(randomBytes);

                    int offset = converted.Length - randomBytes.Length;
                    Array.Copy(randomBytes, 0, converted, offset, randomBytes.Length);
                    long toSet = BitConverter.ToInt64(converted, 0);
                    SettingsStore.SetLong("BluetoothId", toSet);
                    // The first call creates and stores the id; later calls read it back.
                    return randomBytes;
                }
            }
            set
            {
                // Only null has an effect: it deletes the stored id, so the next read generates a
                // new one. A non-null array is ignored.
                if (value == null)
                {
                    SettingsStore.SetLong("BluetoothId", null);
                }
            }
        }

        public static PumpSettings.FlowUnits? FlowUnits
        {
            get
            {
                if (SettingsStore.GetInt("FlowUnits", null) is int flowUnits)
                {
                    // The stored int is cast back to the enum without a range check.
                    return (PumpSettings.FlowUnits?)flowUnits;
                }
                return null;
            }
            set
            {
                SettingsStore.SetInt("FlowUnits", (int?)value);
                // Every assignment raises FlowUnitsChanged, including the null written by
                // ResetSettingsForUnknownPump. Touching Instance creates the singleton if it does
                // not exist yet.
                Instance.FlowUnitsChanged?.Invoke(Instance, new FlowUnitsChangedEventArgs(true));
            }
        }

        public static string FirmwareVersion
        {
            get { return SettingsStore.GetString("FirmwareVer", null); }
            set { SettingsStore.SetString("FirmwareVer", value); }
        }

        public static string PCBVersion
        {
            get { return SettingsStore.GetString("PCBVer", null); }
            set { SettingsStore.SetString("PCBVer", value); }
        }

        public static PumpSettings.PumpModel? PumpModel
        {
            get
            {
                // A missing value falls back to Unknown, so after a reset sets null, reads return Unknown
                // rather than null.
                return (PumpSettings.PumpModel?)(SettingsStore.GetInt("PumpModel", (int)PumpSettings.PumpModel.Unknown) ?? (int)PumpSettings.PumpModel.Unknown);
            }
            set
            {
                SettingsStore.SetInt("PumpModel", (int?)value);
            }
        }

        public static bool IsWeekMode
        {
            get
            {
                // A stored IsDayMode of true gives false, and false gives true. A null from the
                // store stays null under ! and then becomes true.
                return !(SettingsStore.GetBool("IsDayMode", true)) ?? true;
            }
        }

        public static int MaxBackwashSpeed
        {
            get { return SettingsStore.GetInt("BackwashSpeedMax", 0) ?? 0; }
            set
            {
                Log.Verbose($"(Settings) Set Max Backwash Speed: {value}");
                // A value outside 0 to 10 is logged but not stored, so setting 11 keeps the
                // previous value. 0 is accepted, and ReadAndInitialisePumpSettingsAsync treats 0
                // as not yet read.
                if (value <= 10 && value >= 0)
                {
                    SettingsStore.SetInt("BackwashSpeedMax", value);
                }
            }
        }

        public static int MinBackwashSpeed
        {
            get { return SettingsStore.GetInt("BackwashSpeedMin", 0) ?? 0; }
            set
            {
                Log.Verbose($"(Settings) Set Min Backwash Speed: {value}");
                // Same 0 to 10 rule as MaxBackwashSpeed; a rejected value leaves the old one in
                // place.
                if (value <= 10 && value >= 0)
                {
                    SettingsStore.SetInt("BackwashSpeedMin", value);
                }
            }
        }

        public static int MaxAndPrimeSpeed
        {
            get { return SettingsStore.GetInt("PrimeSpeed", 0) ?? 0; }
            set
            {
                Log.Verbose($"(Settings) Set Prime Speed: {value}");
                // Same 0 to 10 rule; a rejected value leaves the old one in place.
                if (value <= 10 && value >= 0)
                {
                    SettingsStore.SetInt("PrimeSpeed", value);
                }
            }
        }

        public static ScheduleMode ScheduleMode
        {
            get
            {
                // ?? binds tighter than ?:, so an unset or null IsDayMode counts as Day.
                return SettingsStore.GetBool("IsDayMode", true) ?? true ? ScheduleMode.Day : ScheduleMode.Week;
            }
            set
            {
                if (value == ScheduleMode.Day)
                {
                    SettingsStore.SetBool("IsDayMode", true);
                }
                else
                {
                    SettingsStore.SetBool("IsDayMode", false);
                }
                // Raised on every assignment, even when the mode has not changed. The argument is
                // true because _cycleChanged stays false.
                Instance.CycleModeChanged?.Invoke(Instance, new CycleModeChangedEventArgs(!_cycleChanged));
            }
        }

        public event EventHandler<CycleModeChangedEventArgs> CycleModeChanged;
        public event EventHandler<FlowUnitsChangedEventArgs> FlowUnitsChanged;

        public static LogEventLevel? LogDNALevelOverride
        {
            // The stored int is cast straight to LogEventLevel, so a number outside the enum's
            // range comes back as an unnamed level.
            get { return (LogEventLevel?)SettingsStore.GetInt("LogLevelOverride", null); }
            // A null value clears the override.
            set { SettingsStore.SetInt("LogLevelOverride", (int?)value); }
        }

        public static int CaughtExceptions
        {
            get { return SettingsStore.GetInt("CaughtExceptions", 0) ?? 0; }
            set { SettingsStore.SetInt("CaughtExceptions", value); }
        }

        /// <summary>
        /// The Service The Pump gave us when we 'dial' (read)
        /// </summary>
        public static int PumpSerial
        {
            get { return SettingsStore.GetInt("PumpSerial", 0) ?? 0; }
            set { SettingsStore.SetInt("PumpSerial", value); }
        }

        public static bool ResetButtonTapped
        {
            get { return SettingsStore.GetBool("ResetButtonTapped", false) ?? false; }
            set { SettingsStore.SetBool("ResetButtonTapped", value); }
        }

        public static bool FakePumpModeEnabled
        {
            get { return SettingsStore.GetBool("FakePumpModeEnabled", false) ?? false; }
            set { SettingsStore.SetBool("FakePumpModeEnabled", value); }
        }

        public static void ResetSettingsForUnknownPump ()
        {
            Log.Debug("(Settings) Resetting Settings for Known Pump");
            // Only the cached minimum is cleared, so MinSpeed reads 0, or the speed remembered for
            // this pump in KnownPumpsAndMinSpeeds.
            SettingsStore.SetInt("MinSpeed", null);
            // Each value is assigned through its property, so the FlowUnits and ScheduleMode
            // assignments below raise their events.
            MinSpeedSet = false;
            MaxBackwashSpeed = 0;
            MinBackwashSpeed = 0;
            MaxAndPrimeSpeed = 0;
            PumpModel = null;
            FlowUnits = null;
            // Empty version strings are shorter than two characters, so
            // ReadAndInitialisePumpSettingsAsync fetches them again. The zeroed speeds and serial
            // are fetched again the same way.
            FirmwareVersion = "";
            PCBVersion = "";
            PumpSerial = 0;
            ScheduleMode = ScheduleMode.Day;
        }

        /// <summary>
        /// Each of five settings is fetched from the pump when alwaysGetSettings is true or its
        /// stored value looks unset: a zero speed or serial, or a version that is null or shorter
        /// than two characters. Otherwise the setting is counted as already held. Each step adds
        /// one to settingsRead or throws. PumpSettings.SettingsRecorded records whether all five
        /// were counted.
        /// </summary>
        public static async Task<bool> ReadAndInitialisePumpSettingsAsync (bool alwaysGetSettings = false, int tryAgain = 1)
        {
            // If we don't have our settings for a pump that just got connected
            int settingsRead = 0;
            bool oneSettingRead = false;
            if (MaxBackwashSpeed == 0 || alwaysGetSettings)
            {
                Log.Debug("(PumpSettings) Getting Minbackwash speed");
                int max = await PumpCharacteristic.GetBackwashMaxSpeedAsync();
                // A pump reporting a maximum below 1 gets 10 written to it. The local copy becomes
                // 10 only after the write succeeds, and a failed write throws PumpIOException.
                if (max < 1)
                {
                    bool success = await PumpCharacteristic.WriteMaxBackwashSpeedAsync(10);
                    if (success)
                    {
                        MaxBackwashSpeed = 10;
                        settingsRead++;
                        oneSettingRead = true;
                    }
                    else
                    {
                        throw new PumpIOException();
                    }
                }
                else
                {
                    // A pump value outside 0 to 10 is counted but dropped by the setter, so
                    // MaxBackwashSpeed stays 0 and the next call fetches it again.
                    MaxBackwashSpeed = max;
                    oneSettingRead = true;
                    settingsRead++;
                }
            }
            else
            {
                settingsRead++;
            }

            if (MinBackwashSpeed == 0 || alwaysGetSettings)
            {
                Log.Debug("(PumpSettings) Getting Minbackwash speed");
                int min = await PumpCharacteristic.GetBackwashMinSpeedAsync();
                // Stored as read, and no default is written to the pump, so a 0 here leaves
                // MinBackwashSpeed looking unset.
                MinBackwashSpeed = min;
                settingsRead++;
                oneSettingRead = true;

            }
            else
            {
                settingsRead++;
            }

            if (MaxAndPrimeSpeed == 0 || alwaysGetSettings)
            {
                Log.Debug("(PumpSettings) Getting Prime speed");
                int prime = await PumpCharacteristic.GetPrimeSpeedAsync();

                bool success;
                // Same default of 10 as the maximum backwash speed, but a failed write is tried
                // once more before PumpIOException is thrown.
                if (prime < 1)
                {
                    success = await PumpCharacteristic.WritePrimeSpeedAsync(10);
                    if (success)
                    {
                        MaxAndPrimeSpeed = 10;
                        settingsRead++;
                    }
                    else
                    {
                        success = await PumpCharacteristic.WritePrimeSpeedAsync(10);
                        if (success)
                        {
                            MaxAndPrimeSpeed = 10;
                            settingsRead++;
                            oneSettingRead = true;
                        }
                        else
                        {
                            throw new PumpIOException();
                        }
                    }
                }
                else
                {
                    MaxAndPrimeSpeed = prime;
                    settingsRead++;
                    oneSettingRead = true;
                }
            }
            else
            {
                settingsRead++;
            }

            if ((PCBVersion == null || FirmwareVersion == null ||
                PCBVersion.Length < 2 || FirmwareVersion.Length < 2) || alwaysGetSettings)
            {
                Log.Debug("(PumpSettings) hardware version == null. Getting from pump");
                string[] version = await PumpCharacteristic.GetVersionInfoAsync();

                // Element 0 is taken as the PCB version and element 1 as the firmware; an array
                // shorter than two throws IndexOutOfRangeException.
                PCBVersion = version[0];
                FirmwareVersion = version[1];
                settingsRead++;
                oneSettingRead = true;
            }
            else
            {
                settingsRead++;
            }

            // get Pump Serial
            if (PumpSerial == 0 || alwaysGetSettings)
            {
                Log.Debug("(PumpSettings) Getting Pump Serial Number");
                int serial = await PumpCharacteristic.GetPumpSerialAsync();

                PumpSerial = serial;
                settingsRead++;
            }
            else
            {
                settingsRead++;
            }

            if (oneSettingRead && settingsRead != 5 && tryAgain < 1)
            {
                // The retry calls this method again with every setting forced and tryAgain reduced
                // by one.
                return await ReadAndInitialisePumpSettingsAsync(alwaysGetSettings: true, tryAgain: --tryAgain);
            }
            else
            {
                PumpSettings.SettingsRecorded = settingsRead == 5;
                return settingsRead == 5;
            }
        }

        /// <summary>
        /// Reads all five settings unconditionally and stores them. The versions and serial are
        /// stored exactly as read, while the speeds still pass through the 0 to 10 setters.
        /// </summary>
        public static async Task<bool> ReadPumpSettingsAsync ()
        {
            int settingsRead = 0;
            Log.Debug("(PumpSettings) Getting Minbackwash speed");
            int max = await PumpCharacteristic.GetBackwashMaxSpeedAsync();
            MaxBackwashSpeed = max;
            settingsRead++;

            Log.Debug("(PumpSettings) Getting Minbackwash speed");
            int min = await PumpCharacteristic.GetBackwashMinSpeedAsync();
            MinBackwashSpeed = min;
            settingsRead++;

            Log.Debug("(PumpSettings) Getting Prime speed");
            int prime = await PumpCharacteristic.GetPrimeSpeedAsync();
            MaxAndPrimeSpeed = prime;
            settingsRead++;


            Log.Debug("(PumpSettings) Getting hardware version");
            string[] version = await PumpCharacteristic.GetVersionInfoAsync();
            PCBVersion = version[0];
            FirmwareVersion = version[1];
            settingsRead++;

            // get Pump Serial
            Log.Debug("(PumpSettings) Getting Pump Serial Number");
            int serial = await PumpCharacteristic.GetPumpSerialAsync();
            PumpSerial = serial;
            settingsRead++;

            // check that all of the settings were read
            if (MaxBackwashSpeed == 0 || MinBackwashSpeed == 0 || MaxAndPrimeSpeed == 0)
            {
                Log.Warning("(PumpSettings) Uninitialised pump settings detected!!");
                return await ReadAndInitialisePumpSettingsAsync(alwaysGetSettings: true, tryAgain: 0);
            }
            else
            {
                PumpSettings.SettingsRecorded = settingsRead == 5;
                return settingsRead == 5;
            }
        }

        /// <summary>
        /// Fills the speeds, versions and serial with fixed values and marks them recorded without
        /// contacting a pump. FlowUnits, PumpModel and MinSpeed are left unchanged.
        /// </summary>
        public static void PopulateFakePumpData()
        {
            MaxBackwashSpeed = 7;
            MinBackwashSpeed = 2;
            MaxAndPrimeSpeed = 10;
            PCBVersion = "1.0";
            FirmwareVersion = "0.3";
            PumpSerial = 1234;
            PumpSettings.SettingsRecorded = true;
        }

        #endregion
        #region Singleton implementation

        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safety mode builds the instance once, even under
        /// concurrent first access. The private constructor stops other code from creating another
        /// instance.
        /// </summary>
        static readonly Lazy<Settings> _lazyInstance = new Lazy<Settings>(() => new Settings());

        public static Settings Instance => _lazyInstance.Value;

        #endregion
    }
}
