/*
 * Each test runs the start program in its own process with a fresh data folder and long-presses
 * the welcome text to switch demo mode. It checks the FakePumpModeEnabled setting that the choice
 * stores, then scans to see whether the sample pump or the simulated pump answers.
 */
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>Demo mode's jobs (entering it by long press, leaving it), run from the start program.</summary>
    public class DemoJobTests
    {
        [Fact]
        public void LongPressEnablesDemoModeAndScanOpensTheSamplePumpWithoutBluetooth()
        {
            using var run = new AppRun();
            Assert.Contains("Tap Enable Demo Mode to use the app", run.Do("hold Long press"));
            run.Do("tap Enable Demo Mode");
            Assert.Equal("True", run.Setting("FakePumpModeEnabled"));
            run.Connect();
            Assert.Contains("ProMaster Premium VSD400", run.Screen);
            Assert.Contains("SWITCH TO SCHEDULE MODE", run.Screen);
            // In demo mode the app never connects to the simulated pump, which stays in range with
            // Bluetooth on.
            Assert.Contains("in range, Bluetooth on, disconnected", run.Pump());
        }

        [Fact]
        public void LongPressDisablesDemoModeAndScanConnectsToThePump()
        {
            using var run = new AppRun();
            run.Do("hold Long press");
            run.Do("tap Enable Demo Mode");
            run.Connect();
            run.Do("tap icon_settings");
            // Disconnecting returns to the welcome screen, where the long-press text is shown
            // again.
            run.Do("tap DISCONNECT FROM PUMP");
            run.WaitFor("Long press for");
            Assert.Contains("tap Disable Demo Mode", run.Do("hold Long press"));
            run.Do("tap Disable Demo Mode");
            Assert.Equal("False", run.Setting("FakePumpModeEnabled"));
            run.Connect();
            // The real pump's model differs from the demo's, which shows the scan reached the
            // simulated pump.
            Assert.Contains("SilensorPro Premium", run.Screen);
            Assert.Contains("Bluetooth on, connected", run.Pump());
        }
    }
}
