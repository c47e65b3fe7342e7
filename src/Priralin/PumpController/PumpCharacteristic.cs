/*
 * Reads and writes a pump's settings over Bluetooth LE, using the connected device held by
 * BluetoothManager.Instance.Pump. Every public getter funnels through GetCharacteristicIntAsync or
 * GetPumpDateTimeBytesAsync, which look up a GATT service and characteristic, poll the value with
 * short delays and return a caller-chosen sentinel when the read fails. Every setter funnels
 * through WriteBytesAsync, which writes bytes and then reads them back until the reversed
 * read-back matches the expected pattern. Each of the three restarts
 * BluetoothManager.HeartbeatTimer when it is running before talking to the pump. Successful writes
 * update the cached values in PumpSettings, and the date and time setters split one clock value
 * into two separate characteristic writes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.Exceptions;

namespace Priralin.PumpController
{
    /// <summary>
    /// Stateless helpers. Read failures come back as sentinel values, TimeoutException is rethrown
    /// to the caller, and CharacteristicReadException from writes is caught by the public wrappers.
    /// </summary>
    public static class PumpCharacteristic
    {
        /// <summary>
        /// Returns the first read that differs from checkFail, or checkFail after maxAttempts such
        /// reads. A genuine pump value equal to checkFail is therefore treated as a failed read and
        /// retried. Worst case with the defaults is 20 rounds of a 180 ms delay plus a read of up
        /// to two seconds.
        /// </summary>
        private static async Task<int> GetCharacteristicIntAsync(Guid serviceUUID, 
            Guid characteristicUUID, 
            int checkFail, 
            string description = "",
            int maxAttempts = 20,
            bool enableTimeout = true)
        {
            // With no connected device there is nothing to query, so the sentinel comes back
            // without logging anything beyond the warning.
            if (BluetoothManager.Instance.Pump == null)
            {
                Log.Warning($"(PumpCharacteristic) GetCharacteristicIntAsync {description}. BluetoothManager.Instance.Pump Null Ref Ex");
                return checkFail;
            }

            // Pump traffic is about to happen, so the heartbeat countdown is restarted to stop it
            // firing mid-read.
            if (BluetoothManager.HeartbeatTimer != null && BluetoothManager.HeartbeatTimer.Enabled)
                BluetoothManager.HeartbeatTimer.Restart();

            try
            {
                ICharacteristic characteristic;
                // This inner try only turns a CharacteristicReadException during lookup into the
                // sentinel. Any other lookup error falls through to the outer handlers.
                try
                {
                    IService service;
                    if (enableTimeout)
                        service = await Extensions.TimeoutAfter(BluetoothManager.Instance.Pump.GetServiceAsync(serviceUUID), TimeSpan.FromSeconds(2));
                    else
                        service = await BluetoothManager.Instance.Pump.GetServiceAsync(serviceUUID);
                    characteristic = await service.GetCharacteristicAsync(characteristicUUID);

                    if (service == null || characteristic == null) {
                        Log.Warning($"Get {description} Service/Characteristic Null Ref!");
                        return checkFail;
                    }
                }
                catch (CharacteristicReadException)
                {
                    return checkFail;
                }

                int attempts = 0;
                int value = checkFail;

                // Each pass waits 180 ms before reading. A result equal to checkFail counts as a
                // miss and increments attempts. Any other result ends the loop immediately.
                while (attempts < maxAttempts) {
                    byte[] bytes = null;
                    try {
                        await Task.Delay (180);
                        if (enableTimeout)
                            bytes = await Extensions.TimeoutAfter(characteristic.ReadAsync (), TimeSpan.FromSeconds(2));
                        else
                            bytes = await characteristic.ReadAsync ();
                        value = bytes.CombineBytes();
                    }
                    catch (CharacteristicReadException ex)
                    {
                        Log.Warning ($"(PumpCharacteristic) Get {description} 'characteristic read exeption'. {ex.Message}");
                        BluetoothManager.DisconnectFromPriralin(false);
                        return checkFail;
                    }
                    catch (TimeoutException ex)
                    {
                        Log.Warning ($"{description} read operation timed out: {ex.Message}");
                        throw;
                    }
                    catch (Exception ex) {
                        Log.Warning ($"(PumpCharacteristic) Get {description} exeption. {ex.Message}");
                        return checkFail;
                    }

                    if (value != checkFail) {
                        Log.Verbose ($"(PumpCharacteristic) Got {description}, value: {value}");
                        return value;
                    }
                    Log.Verbose ($"(PumpCharacteristic) Read fail {description}, value: {value}");
                    attempts++;
                }

                return checkFail;
            }
            catch (TaskCanceledException) {
                Log.Warning ($"(PumpCharacteristic) {description} GET int task cancelled");
                return checkFail;
            }
            catch (TimeoutException ex) {
                Log.Warning ($"{description} read operation GetService timed out: {ex.Message}");
                throw;
            }
            catch (NullReferenceException ex) {
                Log.Error ($"Tried to Get {description}, Null Ref Encountered (BluetoothConnected? {BluetoothManager.Instance.IsConnected}) : {ex.Message}");
                return checkFail;
            }
            catch (Exception ex) {
                Log.Warning ($"Get {description} Error: {ex.Message}");
                return checkFail;
            }
        }

        /// <summary>
        /// Zero is the sentinel, so a pump that reports 0 maps to Unknown, as does any code other
        /// than 200 or 400.
        /// </summary>
        public static async Task<PumpSettings.PumpModel> GetPumpModelAsync()
        {
            const int checkFail = 0;

            if (BluetoothManager.Instance.Pump == null)
                return PumpSettings.PumpModel.Unknown;

            int model = await GetCharacteristicIntAsync(PriralinUUID.ServicePumpControl,
                PriralinUUID.PumpTypeFromModBus, checkFail, "Model (ID2046)");

            // The phone's country code decides which regional model name applies to the same pump
            // code. It is upper-cased here, so it is compared in upper case.
            var country = Extensions.CountryCode().ToUpper();
            // For example, code 400 with country "nz" becomes "NZ" and yields PM400BT, while "GB"
            // yields SP400BT.
            if (model == 400) {
                Log.Verbose ($"(PumpCharacteristic) Pump Model: xx{model}BT, Country Code: {country}");
                return country.Equals(value: "AU") || country.Equals(value: "NZ") ?
                    PumpSettings.PumpModel.PM400BT : PumpSettings.PumpModel.SP400BT;
            }

            if (model == 200) {
                Log.Verbose ($"(PumpCharacteristic) Pump Model: xx{model}BT, , Country Code: {country}");
                // Contains on the name array is case-sensitive, so only NACountryCodes names
                // written in upper case can match the upper-cased country. A match takes priority
                // over the AU/NZ check.
                var codes = Enum.GetNames(typeof (NACountryCodes));
                if (codes.Contains(country))
                    return PumpSettings.PumpModel.SP200BTP;
                else
                {
                    return country.Equals(value: "AU") || country.Equals(value: "NZ") ?
                        PumpSettings.PumpModel.PM200BT : PumpSettings.PumpModel.SP200BT;
                }
            }

            Log.Info ($"(PumpCharacteristic) Pump Model not found: {model}");
            return PumpSettings.PumpModel.Unknown;
        }

        /// <summary>
        /// The raw value is ten times the speed, so a raw 70 returns 7. The sentinel -10 divides to
        /// -1, which callers can recognise as a failed read.
        /// </summary>
        public static async Task<int> GetPumpSpeedAsync ()
        {
            int speed = await GetCharacteristicIntAsync (PriralinUUID.ServicePumpControl,
                PriralinUUID.DialEquivalentSpeed, -10, "Dial Equiv Speed");
            return speed / 10;
        }
            
        /// <summary>
        /// Same scaling and -1 failure result as GetPumpSpeedAsync, but read from the
        /// characteristic that WritePumpSpeedAsync writes.
        /// </summary>
        public static async Task<int> GetWiFiPumpSpeedAsync()
        {
            int speed = await GetCharacteristicIntAsync (PriralinUUID.ServicePumpControl, 
                PriralinUUID.WiFiControlSpeed, -10, "WiFi Speed");
            return speed / 10;
        }

        /// <summary>
        /// A failed read returns the sentinel 2, which is cast to PumpMode like any real reading.
        /// Callers cannot tell the two apart.
        /// </summary>
        public static async Task<PumpSettings.PumpMode> GetPumpModeAsync ()
        {
            int mode = await GetCharacteristicIntAsync (PriralinUUID.ServiceAutoScheduler, PriralinUUID.ScheduleOrManual, 
                2, "Mode");
            return (PumpSettings.PumpMode)mode;
        }

        /// <summary>
        /// Returns 0 when the serial cannot be read.
        /// </summary>
        public static async Task<int> GetPumpSerialAsync()
        {
            return await GetCharacteristicIntAsync (PriralinUUID.ServicePumpControl,
                PriralinUUID.SerialNumber, 0, "Serial");
        }

        /// <summary>
        /// Returns hardware and firmware versions as "major.minor" strings taken from the four
        /// bytes of one integer.
        /// </summary>
        public static async Task<string[]> GetVersionInfoAsync()
        {
            const int fail = -1;
            string[] versions = { "0.0", "0.0" };
            byte[] bytes = { 0, 0, 0, 0 };

            try
            {
                int full = await GetCharacteristicIntAsync(PriralinUUID.ServiceStatusInformation,
                    PriralinUUID.VersionInfo, fail, "Pump Version Info");
                // BitConverter follows machine byte order. On a little-endian device the reverse
                // puts the most significant byte first, so 0x01020304 yields hardware "1.2" and
                // firmware "3.4".
                bytes = BitConverter.GetBytes(full);
                Array.Reverse (bytes);
            }
            catch (Exception ex)
            {
                Log.Warning ($"Error getting hardware versions {ex.Message}");
            }

            Log.Verbose (
                $"Hardware ver: {bytes[0]}.{bytes[1]}, Firmware ver: {bytes[2]}.{bytes[3]}");
            
            versions [0] = $"{bytes [0]}.{bytes [1]}";
            versions [1] = $"{bytes [2]}.{bytes [3]}";
            return versions;
        }

        public static async Task<MotorFault.FaultStatus> GetMotorFaultAsync()
        {
            // 55 is this read's failure sentinel, and it is cast straight to FaultStatus.
            const int checkFail = 55;
            int fault = await GetCharacteristicIntAsync(PriralinUUID.ServicePumpControl,
                PriralinUUID.ActiveFaultStatus, checkFail, "Motor Fault");
            return (MotorFault.FaultStatus)fault;
        }

        public static async Task<int> GetBackwashMaxSpeedAsync()
        {
            const int defaultMax = 10;
            int maxSpeed = 0;
            // Only 4 read attempts are allowed here instead of the default 20.
            int result = await GetCharacteristicIntAsync(PriralinUUID.ServicePumpControl,
                PriralinUUID.MaxBackwashSpeed, 0, "Backwash Speed Max",4);
            maxSpeed = result / 10;
            // Any scaled result below 1, including the 0 sentinel or a raw value under 10, falls
            // back to 10.
            if (maxSpeed < 1)
                maxSpeed = defaultMax;
            return maxSpeed;
        }

        public static async Task<int> GetBackwashMinSpeedAsync()
        {
            const int defaultMin = 6;
            int minSpeed = 0;
            int result = await GetCharacteristicIntAsync(PriralinUUID.ServicePumpControl,
                PriralinUUID.MinBackwashSpeed, 0, "Backwash Speed Min", 4);
            minSpeed = result / 10;
            // As with the maximum, a raw value below 10 or a failed read becomes the default of 6.
            if (minSpeed < 1)
                minSpeed = defaultMin;
            return minSpeed;
        }

        /// <summary>
        /// Unlike the backwash getters, no default is applied, so a failed read returns 0.
        /// </summary>
        public static async Task<int> GetPrimeSpeedAsync()
        {
            int primeSpeed = 0;
            int result = await GetCharacteristicIntAsync(PriralinUUID.ServicePumpControl,
                PriralinUUID.PrimeSpeed, 0, "Prime Speed", 4);
            primeSpeed = result / 10;

            return primeSpeed;
        }
        
        /// <summary>
        /// Does a write to characteristic and confirmation reads the pump to verify a new value has been set.
        /// </summary>
        public static async Task<bool> WriteBytesAsync(Guid serviceUUID, 
            Guid characteristicUUID, 
            byte[] inputBytes, 
            string description = "",
            byte[] checkBytes = null,
            int maxAttempts = 20,
            bool enableTimeout = true)
        {
            // When no separate expected pattern is given, the pump is expected to echo the written
            // bytes.
            if (checkBytes == null)
                checkBytes = inputBytes;

            // Length mismatch fails before any pump traffic, since the read-back comparison could
            // never succeed.
            if (checkBytes.Length != inputBytes.Length || BluetoothManager.Instance.Pump == null)
                return false;

            if (BluetoothManager.HeartbeatTimer != null && BluetoothManager.HeartbeatTimer.Enabled)
                BluetoothManager.HeartbeatTimer.Restart();

            // Logs the payload as space-separated two-digit hex, for example {70, 0} logs as "46
            // 00 ".
            var bytes = new System.Text.StringBuilder();
            bytes.Append ($"(PumpCharacteristic) Setting {description}: ");
            for (var i = 0; i < inputBytes.Length; i++) {
                bytes.Append (String.Format("{0:X2} ", inputBytes [i]));
            }
            
            Log.Debug (bytes.ToString());
            try {
                IService service = null;
                if (enableTimeout)
                    service = await Extensions.TimeoutAfter (BluetoothManager.Instance.Pump.GetServiceAsync (serviceUUID), TimeSpan.FromSeconds (2));
                else
                    service = await BluetoothManager.Instance.Pump.GetServiceAsync (serviceUUID);
                if (service == null) {
                    Log.Warning ($"BLE-Service {description} Null Ref!");
                }

                var characteristic = await service.GetCharacteristicAsync (characteristicUUID);
                bool actualSuccess = false;

                // Pre-filled with 0xFF. Every comparison happens only after a successful read has
                // replaced it.
                var readArray = new byte [checkBytes.Length];
                for( var i = 0; i < readArray.Length; i++ ) {
                    readArray[i] = 0xFF;
                }
                int attempt = 0;
                // A write that reports false returns false at once with no retry. Only a
                // mismatched read-back is retried, with 180 ms between tries.
                while (!actualSuccess) {
                    bool success = false;
                    try {
                        if (enableTimeout)
                            success = await Extensions.TimeoutAfter (characteristic.WriteAsync (inputBytes), TimeSpan.FromSeconds (2));
                        else
                            success = await characteristic.WriteAsync (inputBytes);
                    }
                    catch (TaskCanceledException ex) {
                        Log.Warning ($"{description} write operation task cancelled: {ex.Message}");
                        return false;
                    }
                    catch (TimeoutException ex) {
                        Log.Warning ($"{description} write operation timed out: {ex.Message}");
                        throw;
                    }

                    if (success) {
                        try {
                            if (enableTimeout)
                                readArray = await Extensions.TimeoutAfter (characteristic.ReadAsync (), TimeSpan.FromSeconds (2));
                            else
                                readArray = await characteristic.ReadAsync ();
                        }
                        catch (TaskCanceledException ex) {
                            Log.Warning ($"{description} read check operation timed out during write check: {ex.Message}");
                            return false;
                        }
                        catch (TimeoutException ex) {
                            Log.Warning ($"{description} read check operation timed out: {ex.Message}");
                            throw;
                        }
                        // The pump returns bytes in the reverse order of checkBytes, so the read
                        // is flipped before comparison. For example, writing {70, 0} expects a raw
                        // read of {0, 70}.
                        Array.Reverse (readArray);
                        actualSuccess = checkBytes.SequenceEqual (readArray);

                        if (actualSuccess) {
                            Log.Info ($"(PumpCharacteristic) SUCCESS, {description} set: (attempts: {Math.Max(1, attempt)})");
                            return actualSuccess;
                        }
                        else if (attempt >= maxAttempts) {
                            Log.Warning ($"(PumpCharacteristic) ### {description.ToUpper()} SET FAILED TERMINALLY  ({attempt} attempts) ###");
                            return false;
                        }
                        else {
                            Log.Verbose ($"# {description} Set, Failed {attempt + 1}/{maxAttempts}");
                            attempt++;
                        }
                    }
                    else
                        return actualSuccess;
                    await Task.Delay (180);
                }

                return actualSuccess;
            }
            catch (TimeoutException ex) {
                Log.Warning ($"(PumpCharacteristic) {description} get service timed out: {ex.Message}");
                throw;
            }
            catch (NullReferenceException ex) {
                Log.Error ($"Set {description}, Null Ref encountered. Pump probably disconnected. BluetoothConnected? {BluetoothManager.Instance.IsConnected} : {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Accepts speeds 0 to 10 and sends the speed times ten as the low byte with a zero high
        /// byte. Speed 7 is sent as {70, 0}.
        /// </summary>
        public static async Task<bool> WritePumpSpeedAsync (int newSpeed, bool updateManualSpeed)
        {
            if (newSpeed < 0 || newSpeed > 10) {
                return false;
            }

            try {
                bool success = await WriteBytesAsync (PriralinUUID.ServicePumpControl, 
                    PriralinUUID.WiFiControlSpeed, 
                    new byte[] { (byte) (newSpeed * 10), 0 }, "Speed");
                // The cached speeds change only after the pump echoes the value. The manual speed
                // is updated only when the caller asks for it.
                if (success) {
                    if (updateManualSpeed)
                        PumpSettings.CurrentManualSpeed = newSpeed;
                    PumpSettings.CurrentSpeed = newSpeed;
                }

                return success;
            }
            catch (CharacteristicReadException) {
                return false;
            }
        }

        public static async Task<bool> WritePumpModeAsync (PumpSettings.PumpMode mode)
        {
            // Unknown has no value to send, so it is rejected before any Bluetooth traffic.
            if (PumpSettings.PumpMode.Unknown == mode)
            {
                return false;
            }

            try {
                bool success = await WriteBytesAsync (PriralinUUID.ServiceAutoScheduler, PriralinUUID.ScheduleOrManual, 
                    new byte[] { (byte)mode }, "Mode");
                if (success)
                    PumpSettings.CurrentPumpMode = mode;
                // Analytics are sent for failures too. Any mode other than Manual is reported as a
                // schedule mode.
                App.Instance.SendAnalytics ("pump_mode", mode == PumpSettings.PumpMode.Manual ? "mode_manual" : "mode_schedule",
                    success ? "success" : "failed");
                return success;
            }
            catch (CharacteristicReadException) {
                return false;
            }
        }

        /// <summary>
        /// Writes the app's unique id and expects the reversed read-back to be 01 00 00 00 00 00.
        /// The id must be six bytes long, or WriteBytesAsync rejects it.
        /// </summary>
        public static async Task<bool> WriteAuthorisationBytesAsync ()
        {
            var authBytes = new byte [] { 0x01, 0, 0, 0, 0, 0 };

            try {
                var write = await WriteBytesAsync (PriralinUUID.ServiceAccessUUID, PriralinUUID.DeviceAccessUUID, 
                    Settings.AppUniqueId, "Bluetooth Auth", authBytes);
                // A failed authorisation drops the connection, including when the id length made
                // the write fail before sending.
                if(!write)
                {
                    BluetoothManager.DisconnectFromPriralin(true);
                }
                return write;
            }
            catch (CharacteristicReadException) {
                return false;
            }
        }

        /// <summary>
        /// Allows only 5 verification retries. The result of WriteBytesAsync is not used, so this
        /// returns true unless a CharacteristicReadException occurs; a TimeoutException propagates.
        /// </summary>
        public static async Task<bool>WriteFactoryResetAsync()
        {
            var description = "Factory Reset";
            var bytes = new byte[] { 0xaa, 0x55 };

            try {
                await WriteBytesAsync (PriralinUUID.ServiceAccessUUID, PriralinUUID.FactoryResetUUID, 
                    bytes, description, null, 5);
                return true;
            }
            catch (CharacteristicReadException) {
                return false;
            }
        }

        /// <summary>
        /// Like the speed writer, this sends the speed times ten as the low byte. No range check is
        /// made here, so values over 25 do not fit in the byte.
        /// </summary>
        public static async Task<bool> WriteMaxBackwashSpeedAsync (int backwashSpeed)
        {
            try {
                return await WriteBytesAsync (PriralinUUID.ServicePumpControl, PriralinUUID.MaxBackwashSpeed,
                    new byte[] { (byte) (backwashSpeed * 10), 0 }, "Max Backwash Speed");
            }
            catch (CharacteristicReadException) {
                return false;
            }
        }

        public static async Task<bool> WriteMinBackwashSpeedAsync (int backwashSpeed)
        {
            try {
                return await WriteBytesAsync (PriralinUUID.ServicePumpControl, PriralinUUID.MinBackwashSpeed,
                    new byte[] { (byte) (backwashSpeed * 10), 0 }, "Min Backwash Speed");
            }
            catch (CharacteristicReadException) {
                return false;
            }
        }

        public static async Task<bool> WritePrimeSpeedAsync (int primeSpeed)
        {
            try {
                return await WriteBytesAsync (PriralinUUID.ServicePumpControl, PriralinUUID.PrimeSpeed,
                    new byte[] { (byte) (primeSpeed * 10), 0 }, "Prime Speed");
            }
            catch (CharacteristicReadException) {
                return false;
            }
        }

        /// <summary>
        /// Returns the raw clock bytes as read. On a missing pump, a missing service or a timeout
        /// it returns a new eight-byte zero array.
        /// </summary>
        private static async Task<byte[]> GetPumpDateTimeBytesAsync()
        {
            var checkFail = new byte[8];
            const int maxAttempts = 20;

            if (BluetoothManager.Instance.Pump == null)
                return checkFail;

            if (BluetoothManager.HeartbeatTimer != null && BluetoothManager.HeartbeatTimer.Enabled)
                BluetoothManager.HeartbeatTimer.Restart();

            IService service = null;
            try {
                service = await Extensions.TimeoutAfter (BluetoothManager.Instance.Pump.GetServiceAsync (PriralinUUID.ServiceStatusInformation), TimeSpan.FromSeconds (2));
            }
            catch (TimeoutException) {
                Log.Warning ("(PumpCharacteristic) GetPumpDateTimeBytes Timeout getting service");
                return checkFail;
            }
            if (service == null) {
                Log.Warning ($"Service Null Ref!");
                return checkFail;
            }
            var characteristic = await service.GetCharacteristicAsync (PriralinUUID.CurrentDateTime);

            int attempts = 0;
            // value starts as the checkFail array, and != compares array references, so the loop
            // stops once a read has assigned a different array.
            var value = checkFail;
            while (attempts < maxAttempts) {
                try {
                    await Task.Delay (180);
                    // Read errors other than a timeout are logged and retried. A timeout ends the
                    // polling with the zero array.
                    value = await Extensions.TimeoutAfter (characteristic.ReadAsync (), TimeSpan.FromSeconds (2));
                }
                catch (CharacteristicReadException ex) {
                    Log.Warning ($"(PumpCharacteristic) GetDateTimeBytes 'characteristic read exeption'. {ex.Message}");
                }
                catch (TimeoutException) {
                    Log.Warning ("(PumpCharacteristic) Timeout reading pump DateTime");
                    return checkFail;
                }
                catch (Exception ex) {
                    Log.Warning ($"(PumpCharacteristic) GetDateTimeBytes exeption. {ex.Message}");
                }

                if (value != checkFail) {
                    return value;
                }

                attempts++;
            }

            return checkFail;
        }

        public static async Task<DateTime> GetPumpDateTimeAsync ()
        {
            byte[] bytes = null;
            try
            {
                bytes = await GetPumpDateTimeBytesAsync();
            }
            catch (CharacteristicReadException)
            {
                return default (DateTime);
            }
            
            DateTime dt = DateTime.MaxValue;
            try {
                // Expects byte 3 as the century and byte 2 as the year within it, so 20 and 24
                // give 2024. Day, month, hour, minute and second are bytes 0, 1, 5, 6 and 7.
                dt = new DateTime (bytes [3] * 100 + bytes [2], bytes [1], bytes [0], bytes [5], bytes [6], bytes [7]);

                var dtString = string.Format("{0:ddd d/M/yyyy HH:mm:ss}", dt);
                Log.Info ($"(PumpCharacteristic) GetPumpDateTimeAsync: {dtString}");
            }
            catch (ArgumentOutOfRangeException ex) {
                Log.Warning ($"(PumpCharacteristic) Date Time from Pump not representable ActualVal: {ex.ActualValue}, Message: {ex.Message}. " +
                    $"Bytes: {bytes [0]:X2} {bytes [1]:X2} {bytes [2]:X2} {bytes [3]:X2} {bytes [4]:X2} {bytes [5]:X2} {bytes [6]:X2}");
            }
            
            return dt;
        }

        public static async Task<DayOfWeek> GetPumpDoWAsync ()
        {
            byte[] bytes = null;
            try
            {
                bytes = await GetPumpDateTimeBytesAsync();
            }
            catch (CharacteristicReadException)
            {
                // On a read exception this returns the day of week of default(DateTime), which is
                // Monday.
                return default (DateTime).DayOfWeek;
            }
            
            // Byte 4 is cast directly, so 0 maps to Sunday, matching the numbering used by DoW and
            // DateTime.DayOfWeek.
            var dow = (DayOfWeek)bytes [4];

            Log.Info ($"(PumpCharacteristic) GetPumpDoWAsync: {dow.ToString ()}");
            return dow;
        }

        public static async Task<bool> SetPumpDateTimeAsync(int year, byte month, byte day, byte hour, byte min, byte sec, byte? weekday)
        {
            // Layout is month, day, two-digit year, a flag that is 1 for years 2000 and later,
            // weekday, hour, minute, second. The weekday slot is filled below.
            byte[] rawBytes = { month, day, (byte) (year - 2000), year >= 2000 ? (byte)1 : (byte)0,
                0, hour, min, sec, 0};

            if (weekday != null)
            {
                rawBytes[4] = (byte) weekday;
            }
            else
            {
                Log.Info ("Calculating day of week");
                // With no weekday supplied, it is computed from the date using the same 0 = Sunday
                // numbering.
                rawBytes[4] = (byte)DoW(year, month, day);
            }

            var dayBytes = new byte [4];
            var timeBytes = new byte [4];
            // The first four bytes form the date payload and the next four the time payload. Each
            // is reversed, so the date goes out as flag, year, day, month and the time as second,
            // minute, hour, weekday.
            Array.Copy (rawBytes, 0, dayBytes, 0, 4);
            Array.Copy (rawBytes, 4, timeBytes, 0, 4);
            Array.Reverse (dayBytes);
            Array.Reverse (timeBytes);

            // Both writes are attempted even if the date write fails. The result is true only if
            // both are verified.
            bool daySuccess = await WriteBytesAsync (PriralinUUID.ServiceStatusInformation, PriralinUUID.DateSet, 
                dayBytes, "Set Date");
            bool timeSuccess = await WriteBytesAsync (PriralinUUID.ServiceStatusInformation, PriralinUUID.TimeSet, 
                timeBytes, "Set Time");

            return daySuccess && timeSuccess;
        }

        public static async Task<bool> SetPumpDateTimeAsync(DateTime dt)
        {
            // Passes DateTime's own weekday, so DoW is not needed on this path.
            return await SetPumpDateTimeAsync(dt.Year, (byte)dt.Month, (byte)dt.Day, (byte)dt.Hour, (byte)dt.Minute, (byte)dt.Second,
                (byte)dt.DayOfWeek);
        }

        public static async Task<bool> SetPumpDateTimeAsync ()
        {
            // Uses the device's local time, not UTC.
            return await SetPumpDateTimeAsync (DateTime.Now);
        }

        /// <summary>
        /// Returns the weekday with 0 = Sunday. The table holds a per-month offset. January and
        /// February count as part of the previous year so that a leap day falls at the end of that
        /// year.
        /// </summary>
        private static int DoW(int year, int month, int day)
        {
            int[] t = { 0, 3, 2, 5, 0, 3, 5, 1, 4, 6, 2, 4 };
            if (month < 3)
            {
                year--;
            }
            // Trace for 1 March 2024: 2024 + 506 - 20 + 5 + t[2]=2 + 1 = 2518, and 2518 % 7 = 5,
            // which is Friday. For 1 January 2024 the year becomes 2023, giving 2514 % 7 = 1,
            // which is Monday.
            return ((year + year / 4 - year / 100 + year / 400 + t[month - 1] + day) % 7);
        }
    }

    /// <summary>
    /// Carries one motor fault status, set only through the constructor.
    /// </summary>
    public class PumpFaultEventArgs
    {
        public PumpFaultEventArgs (MotorFault.FaultStatus fault)
        {
            Fault = fault;
        }

        public MotorFault.FaultStatus Fault { get; private set; }
    }

    /// <summary>
    /// Carries the kind of Bluetooth connection problem being reported. The value is fixed at
    /// construction.
    /// </summary>
    public class BLEConnectionProblemEventArgs
    {
        public enum BLEErrorType
        {
            None,
            StateChange,
            ConnectionLost,
            DeviceDisconnected,
            NotReset
        }

        public BLEConnectionProblemEventArgs (BLEErrorType error)
        {
            BleError = error;
        }

        public BLEErrorType BleError { get; private set; }
    }
}
