/*
 * Connects the app's BluetoothManager to a freshly simulated pump holding the given registers,
 * calls PumpCharacteristic and PumpSchedule, and checks the bytes written and the values decoded.
 * A register written to by the app stores the reversed bytes, as the pump does, so a write's
 * read-back check passes. With echo on, it stores the bytes as written, so the check fails.
 * Phone.Start gives each test an empty data folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidStandIn;
using BleStandIn;
using Plugin.BLE;
using Priralin.PumpController;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>PumpCharacteristic's wire format: writes little-endian, reads big-endian, each write checked against the reversed read-back.</summary>
    public class PumpCharacteristicTests
    {
        /// <summary>
        /// Each Connect builds a pump with a new address, so a test's second pump is not the first
        /// one again.
        /// </summary>
        static int macs;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own data folder.
        /// </summary>
        public PumpCharacteristicTests() => Phone.Start();

        // A connected pump holding the given registers; a written value is read back reversed, as the pump does, unless echoed.
        static async Task<List<(Guid, byte[])>> Connect(bool echo, params (Guid service, Guid id, byte[] value)[] registers)
        {
            var writes = new List<(Guid, byte[])>();
            var pump = new SimulatedDevice("PriralinPBC", $"C0:98:E5:49:10:{++macs:X2}");
            foreach (var register in registers)
            {
                // Each register keeps its own value in this captured variable; reads hand out a
                // copy, and writes log the bytes before replacing it.
                var value = register.value;
                pump.Add(register.service, register.id, () => value.ToArray(), b => { writes.Add((register.id, b)); value = echo ? b : b.Reverse().ToArray(); });
            }
            pump.InRange = true;
            // PumpCharacteristic's calls go to this pump from here on.
            BluetoothManager.Instance.Pump = await CrossBluetoothLE.Current.Adapter.ConnectToKnownDeviceAsync(pump.Id);
            return writes;
        }

        [Fact]
        public async Task SpeedGoesOutInTenthsAndMustComeBackReversed()
        {
            var writes = await Connect(false, (PriralinUUID.ServicePumpControl, PriralinUUID.WiFiControlSpeed, new byte[] { 0, 0 }));
            // Speed 7 goes out as 70 tenths, little-endian [70, 0], and is kept as the current
            // manual speed.
            Assert.True(await PumpCharacteristic.WritePumpSpeedAsync(7, true));
            Assert.Equal(new byte[] { 70, 0 }, writes.Single().Item2);
            Assert.Equal(7, PumpSettings.CurrentManualSpeed);
            // The pump holds [0, 70], which reads big-endian as 70 tenths, that is 7.
            Assert.Equal(7, await PumpCharacteristic.GetWiFiPumpSpeedAsync());

            // Speeds past 10 are refused unsent.
            Assert.False(await PumpCharacteristic.WritePumpSpeedAsync(11, true));
            // Speed 11 is refused, and no bytes are written.
            Assert.Single(writes);

            // A value read back as written fails the check after its retries.
            writes = await Connect(true, (PriralinUUID.ServicePumpControl, PriralinUUID.WiFiControlSpeed, new byte[] { 0, 0 }));
            Assert.False(await PumpCharacteristic.WriteBytesAsync(PriralinUUID.ServicePumpControl, PriralinUUID.WiFiControlSpeed, new byte[] { 70, 0 }, maxAttempts: 1));
            // The echoed [70, 0] never matches the reversed value expected, so with maxAttempts 1
            // the value goes out twice before the call fails.
            Assert.Equal(2, writes.Count);
        }

        [Fact]
        public async Task ReadsTakeTheFirstByteAsTheMostSignificant()
        {
            // 0x0190 is 400 and 0x04D2 is 1234, each read with the first byte as the most
            // significant.
            await Connect(false,
                (PriralinUUID.ServicePumpControl, PriralinUUID.DialEquivalentSpeed, new byte[] { 0, 70 }),
                (PriralinUUID.ServicePumpControl, PriralinUUID.PumpTypeFromModBus, new byte[] { 0x01, 0x90 }),
                (PriralinUUID.ServicePumpControl, PriralinUUID.SerialNumber, new byte[] { 0, 0, 0x04, 0xD2 }),
                (PriralinUUID.ServiceStatusInformation, PriralinUUID.VersionInfo, new byte[] { 1, 0, 0, 3 }));
            Assert.Equal(7, await PumpCharacteristic.GetPumpSpeedAsync());
            Assert.Equal(1234, await PumpCharacteristic.GetPumpSerialAsync());
            // The four version bytes are paired as major.minor: [1, 0] gives "1.0" and [0, 3]
            // gives "0.3".
            Assert.Equal(new[] { "1.0", "0.3" }, await PumpCharacteristic.GetVersionInfoAsync());

            // 400 is the PM model in Australia and the SP model elsewhere.
            var locale = Device.Locale;
            // The locale is restored in finally so a failed check does not leave later tests in
            // another locale.
            try
            {
                Device.Locale = "en_AU";
                Assert.Equal(PumpSettings.PumpModel.PM400BT, await PumpCharacteristic.GetPumpModelAsync());
                Device.Locale = "en_GB";
                Assert.Equal(PumpSettings.PumpModel.SP400BT, await PumpCharacteristic.GetPumpModelAsync());
            }
            finally
            {
                Device.Locale = locale;
            }
        }

        [Fact]
        public async Task ClockIsSetAsDateThenTimeEachReversed()
        {
            var writes = await Connect(false,
                (PriralinUUID.ServiceStatusInformation, PriralinUUID.DateSet, new byte[4]),
                (PriralinUUID.ServiceStatusInformation, PriralinUUID.TimeSet, new byte[4]));

            Assert.True(await PumpCharacteristic.SetPumpDateTimeAsync(new DateTime(2024, 6, 15, 10, 30, 5)));

            // Saturday 15/6/2024 10:30:05: [century flag, year, day, month] then [second, minute, hour, weekday].
            Assert.Equal(new[] { (PriralinUUID.DateSet, new byte[] { 1, 24, 15, 6 }), (PriralinUUID.TimeSet, new byte[] { 5, 30, 10, 6 }) }, writes);
        }

        [Fact]
        public async Task ScheduleBanksOfAPumpWithoutTheSchedulerServiceReadBlankAndFailToWrite()
        {
            // This pump has only the pump-control service, so it has no scheduler registers.
            await Connect(false, (PriralinUUID.ServicePumpControl, PriralinUUID.WiFiControlSpeed, new byte[] { 0, 0 }));
            // A bank that cannot be read comes back as 56 bytes of 0xFF instead of an error.
            Assert.Equal(Enumerable.Repeat((byte)0xFF, 56), await PumpSchedule.GetOneScheduleDataBankAsync(0));
            Assert.False(await PumpSchedule.WriteDataToBankAsync(0, new byte[54]));
        }
    }
}
