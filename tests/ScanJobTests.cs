/*
 * Drives the scan screen end to end through AppRun, with each test starting its own run and
 * checking the screen text, the pump's state from Pump(), stored settings and the log. Starting
 * arguments such as "--refuse-location" and "--bluetooth-off" set up the phone before the first
 * screen. Commands sent with Do, such as "pump out", "pairing closed" and "bluetooth on", change
 * things mid-run. A test that spans two starts passes the first run's DataFolder to the second, so
 * the second sees what the first stored.
 */
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>The scan screen's jobs, run from the start program as a user runs them.</summary>
    public class ScanJobTests
    {
        [Fact]
        public void FirstLoadAsksForLocationAndTheUserGrantsIt()
        {
            // A run made without a data folder already shows the grant's toast on its first
            // screen, so the location request happens on load.
            using var run = new AppRun();
            Assert.Contains("toast: Permission granted", run.Screen);
        }

        [Fact]
        public void LocationRefusedShowsItsToastAndScanShowsThePermissionOverlay()
        {
            // The null keeps a new data folder, and the flag makes the location request be
            // refused.
            using var run = new AppRun(null, "--refuse-location");
            Assert.Contains("toast: Permission refused", run.Screen);
            // With location refused, SCAN brings up the permission overlay rather than scanning.
            run.Do("tap SCAN");
            run.WaitFor("Bluetooth Permissions Required");
        }

        [Fact]
        public void LocationRefusedBeforeIsExplainedWhenTheAppAsksAgain()
        {
            string data;
            // The first run is disposed at the end of this using, before the second starts on the
            // same folder, and only its folder path is kept.
            using (var first = new AppRun(null, "--refuse-location"))
                data = first.DataFolder;
            using var run = new AppRun(data);
            // The refusal stored by the first run makes the second run explain why location is
            // needed before it asks again, and this time the request is granted.
            Assert.Contains("toast: Location access is needed to scan for nearby bluetooth devices.", run.Screen);
            Assert.Contains("toast: Permission granted", run.Screen);
        }

        [Fact]
        public void ScanFindsConnectsAndOpensTheModeScreen()
        {
            using var run = new AppRun();
            // With the pump out of range, the scan is still going when Do returns, so its
            // SCANNING... state can be checked before the pump is put back.
            run.Do("pump out");
            Assert.Contains("SCANNING...", run.Do("tap SCAN"));
            run.Do("pump in");
            run.WaitFor("CONNECTED");
            Assert.Contains("SilensorPro Premium", run.Screen);
            Assert.Contains("SWITCH TO SCHEDULE MODE", run.Screen);
            Assert.Contains("Bluetooth on, connected", run.Pump());
            // Connecting stores the pump's id under PumpGuid, and the second-start and refused-key
            // tests rely on this setting.
            Assert.Equal("00000000-0000-0000-0000-c098e5490001", run.Setting("PumpGuid"));
            Assert.Contains("(Analytics) pump_connect: connect_ble = success", run.Log());
        }

        [Fact]
        public void SecondStartConnectsStraightToTheKnownPumpAndReadsItsSchedule()
        {
            string data;
            // The first run connects and leaves the pump in schedule mode, which the second run
            // must find.
            using (var first = new AppRun())
            {
                data = first.DataFolder;
                first.Connect();
                first.Do("tap SWITCH TO SCHEDULE MODE");
                first.WaitFor("SWITCH TO MANUAL MODE");
            }
            using var run = new AppRun(data);
            Assert.DoesNotContain("Permission granted", run.Screen);
            run.Do("tap SCAN");
            // The second run reaches schedule mode without the switch being tapped, and the log
            // shows it used the stored id.
            run.WaitFor("SWITCH TO MANUAL MODE");
            Assert.Contains("DAILY CYCLE", run.Screen);
            Assert.Contains("Connecting to known device: 00000000-0000-0000-0000-c098e5490001", run.Log());
        }

        [Fact]
        public void ScanWithBluetoothOffShowsItsOverlayAndScansAgainOnceOn()
        {
            using var run = new AppRun(null, "--bluetooth-off");
            run.Do("tap SCAN");
            run.WaitFor("Bluetooth is turned off");
            // Closing the overlay and turning Bluetooth on lets a second SCAN connect without
            // restarting the app.
            run.Do("tap close");
            run.Do("bluetooth on");
            run.Do("tap SCAN");
            run.WaitFor("CONNECTED");
        }

        [Fact]
        public void ScanWithNoPumpInRangeShowsNoPumpFound()
        {
            using var run = new AppRun();
            run.Do("pump out");
            run.Do("tap SCAN");
            run.WaitFor("No pump found");
            run.Do("tap close");
            run.Do("pump in");
            run.Do("tap SCAN");
            run.WaitFor("CONNECTED");
        }

        [Fact]
        public void RefusedAccessKeyShowsCouldNotAuthenticateAndForgetsThePump()
        {
            using var run = new AppRun();
            // With pairing closed, the connection fails at authentication.
            run.Do("pairing closed");
            run.Do("tap SCAN");
            run.WaitFor("Could not authenticate your device");
            // A failed authentication clears PumpGuid, so no pump is remembered until pairing is
            // open and a scan succeeds.
            Assert.Null(run.Setting("PumpGuid"));
            run.Do("tap close");
            run.Do("pairing open");
            run.Do("tap SCAN");
            run.WaitFor("CONNECTED");
        }

        [Fact]
        public void ScanScreenShowsTheAppVersion()
        {
            using var run = new AppRun();
            Assert.Contains("Version 1.0.0, build 0", run.Screen);
        }
    }
}
