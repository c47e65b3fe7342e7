using System;
using System.Collections.Generic;
using Priralin.PumpController;
using WelbeBex.Xplat;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>Settings: the per-pump minimum speeds and the reset when the pump changes.</summary>
    public class SettingsTests
    {
        public SettingsTests() => Phone.Start();

        [Fact]
        public void KnownPumpsKeepOneMinSpeedEachStoredAsPairs()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            Settings.KnownPumpsAndMinSpeeds = new Dictionary<Guid, int> { [a] = 2, [b] = 4 };
            Assert.Equal(new[] { a.ToString(), "2", b.ToString(), "4" }, Bootstrapper.SettingsStore.GetStringArray("PumpsAndMinSpeeds", null));

            // The first of a repeated pump wins, a pair that does not parse is skipped, and the cleaned list is stored.
            Bootstrapper.SettingsStore.SetStringArray("PumpsAndMinSpeeds", new[] { a.ToString(), "2", a.ToString(), "5", "pump", "1", b.ToString(), "4" });
            Assert.Equal(new Dictionary<Guid, int> { [a] = 2, [b] = 4 }, Settings.KnownPumpsAndMinSpeeds);
            Assert.Equal(4, Bootstrapper.SettingsStore.GetStringArray("PumpsAndMinSpeeds", null).Length);

            // A list that cannot be split into pairs counts as empty.
            Bootstrapper.SettingsStore.SetStringArray("PumpsAndMinSpeeds", new[] { a.ToString(), "2", b.ToString() });
            Assert.Empty(Settings.KnownPumpsAndMinSpeeds);

            // A minimum speed set while a pump is known is recorded against it, and read from there when none is cached.
            Settings.PumpGuid = b;
            Settings.MinSpeed = 3;
            Assert.Equal(new Dictionary<Guid, int> { [b] = 3 }, Settings.KnownPumpsAndMinSpeeds);
            Bootstrapper.SettingsStore.SetInt("MinSpeed", null);
            Assert.Equal(3, Settings.MinSpeed);
        }

        [Fact]
        public void ForgettingThePumpResetsEveryPerPumpValue()
        {
            var pump = Guid.NewGuid();
            Settings.PumpGuid = pump;
            Settings.MinSpeed = 2;
            Settings.MinSpeedSet = true;
            Settings.MaxBackwashSpeed = 9;
            Settings.MinBackwashSpeed = 5;
            Settings.MaxAndPrimeSpeed = 10;
            Settings.PumpModel = PumpSettings.PumpModel.SP400BT;
            Settings.FlowUnits = PumpSettings.FlowUnits.GallonsPerMin;
            Settings.FirmwareVersion = "0.3";
            Settings.PCBVersion = "1.0";
            Settings.PumpSerial = 1234;
            Settings.ScheduleMode = Priralin.PumpController.Models.Schedule.ScheduleMode.Week;
            var appId = Settings.AppUniqueId;

            Settings.PumpGuid = null;

            Assert.Null(Settings.PumpGuid);
            Assert.Equal(0, Settings.MinSpeed);
            Assert.False(Settings.MinSpeedSet);
            Assert.Equal(0, Settings.MaxBackwashSpeed);
            Assert.Equal(0, Settings.MinBackwashSpeed);
            Assert.Equal(0, Settings.MaxAndPrimeSpeed);
            // Unknown makes the next connect read the model from the pump.
            Assert.Equal(PumpSettings.PumpModel.Unknown, Settings.PumpModel);
            Assert.Null(Settings.FlowUnits);
            Assert.Equal("", Settings.FirmwareVersion);
            Assert.Equal("", Settings.PCBVersion);
            Assert.Equal(0, Settings.PumpSerial);
            Assert.Equal(Priralin.PumpController.Models.Schedule.ScheduleMode.Day, Settings.ScheduleMode);
            // The phone's own id is not per pump.
            Assert.Equal(appId, Settings.AppUniqueId);

            // Found again, and reset as a connect resets a pump it did not know, it keeps its minimum speed.
            Settings.PumpGuid = pump;
            Settings.ResetSettingsForUnknownPump();
            Assert.Equal(2, Settings.MinSpeed);
            Assert.Equal(new Dictionary<Guid, int> { [pump] = 2 }, Settings.KnownPumpsAndMinSpeeds);
        }

        [Fact]
        public void FlowUnitsTellTheirListenersAndTheLogLevelOverrideCanBeCleared()
        {
            var told = new List<bool>();
            EventHandler<FlowUnitsChangedEventArgs> listener = (sender, e) => told.Add(e.UnitsChanged);
            Settings.Instance.FlowUnitsChanged += listener;
            Settings.FlowUnits = PumpSettings.FlowUnits.CubicMetresPerHour;
            Settings.Instance.FlowUnitsChanged -= listener;
            Assert.Equal(new[] { true }, told);

            Settings.LogDNALevelOverride = Serilog.Events.LogEventLevel.Debug;
            Settings.LogDNALevelOverride = null;
            Assert.Null(Settings.LogDNALevelOverride);
        }
    }
}
