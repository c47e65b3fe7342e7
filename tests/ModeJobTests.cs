/*
 * Drives the start program through AppRun as a user would: it connects, taps the mode screen's
 * controls and injects pump faults or radio losses. It then checks the screen, the stored
 * settings, the log and the simulated pump's dump. Tests that need a second start reuse the first
 * run's data folder, so the settings and the pump's state saved at quit carry over.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using Xunit.Sdk;

namespace PriralinPumpController.Tests
{
    /// <summary>The mode screen's jobs, run from the start program as a user runs them.</summary>
    public class ModeJobTests
    {
        /// <summary>
        /// The id the simulated pump is stored under in PumpsAndMinSpeeds.
        /// </summary>
        const string PumpId = "00000000-0000-0000-0000-c098e5490001";

        [Fact]
        public void ModeScreenShowsThePumpPictureConnectedTheModelAndTheSettingsIcon()
        {
            using var run = new AppRun();
            run.Connect();
            Assert.Contains("CONNECTED", run.Screen);
            Assert.Contains("SilensorPro Premium", run.Screen);
            Assert.Contains("icon_settings", run.Screen);
            Assert.Contains("pump_vsd400_large", run.Do("pictures"));
        }

        [Theory]
        [InlineData("No", "0")]
        [InlineData("Yes", "1")]
        public void ExternalTimerAnswerSetsTheMinimumSpeedOfThisPumpOnce(string answer, string minSpeed)
        {
            string data;
            using (var first = new AppRun())
            {
                data = first.DataFolder;
                first.Connect(answer);
                Assert.DoesNotContain("external timer", first.Screen);
                Assert.Equal(minSpeed, first.Setting("MinSpeed"));
                Assert.Equal($"[\"{PumpId}\",\"{minSpeed}\"]", first.Setting("PumpsAndMinSpeeds"));
            }
            using var again = new AppRun(data);
            again.Do("tap SCAN");
            again.WaitFor("CONNECTED");
            // The 1.5 s wait gives the question time to appear if the stored answer were not
            // found.
            Assert.DoesNotContain("external timer", again.Do("wait 1.5"));
        }

        [Fact]
        public void PlusAndMinusSendTheSpeedOnceTappingStops()
        {
            using var run = new AppRun();
            run.Connect();
            run.Do("tap more_button");
            // Two quick taps show 2, and the pump and the log get only the final 2, never 1: the
            // speed is sent once tapping stops, not on each tap.
            Assert.Equal("2", Donut(run.Do("tap more_button")));
            WaitForPump(run, "manual: 2");
            Assert.Contains("pump_speed = 2", run.Log());
            Assert.DoesNotContain("pump_speed = 1", run.Log());
            Assert.Equal("1", Donut(run.Do("tap less_button")));
            WaitForPump(run, "mode: Manual, running: 1, manual: 1");
            // Minus stops at 0.
            run.Do("tap less_button");
            // Three minus taps from 2 show 1, 0 and then 0 again.
            Assert.Equal("0", Donut(run.Do("tap less_button")));
            WaitForPump(run, "mode: Manual, running: 0, manual: 0");
            Assert.DoesNotContain("Update Failed", run.Do("wait 1"));
        }

        [Fact]
        public void PlusAboveTheMaximumSpeedShowsItsAlertAndStepsBack()
        {
            using var run = new AppRun();
            run.Connect();
            // Ten taps from 0 reach 10, the maximum.
            for (var i = 0; i < 10; i++)
                run.Do("tap more_button");
            WaitForPump(run, "manual: 10");
            // The eleventh tap is refused, and the donut stays at 10 instead of showing 11.
            run.Do("tap more_button");
            Assert.Contains("Cannot set speed above maximum limit.", run.Screen);
            Assert.Equal("10", Donut(run.Screen));
            run.Do("tap OK");
            Assert.Equal("10", Donut(run.Do("wait 1")));
            Assert.Contains("manual: 10", run.Pump());
        }

        [Fact]
        public void SwitchToScheduleModeAndBackWritesThePumpsMode()
        {
            using var run = new AppRun();
            run.Connect();
            run.Do("tap more_button");
            WaitForPump(run, "manual: 1");
            run.Do("tap SWITCH TO SCHEDULE MODE");
            run.WaitFor("Getting schedule data");
            run.WaitFor("SWITCH TO MANUAL MODE");
            Assert.Contains("DAILY CYCLE", run.Screen);
            // The pump runs the schedule's speed (none written: 0) before the user switches back.
            WaitForPump(run, "mode: Schedule, running: 0, manual: 0");
            run.Do("tap SWITCH TO MANUAL MODE");
            run.WaitFor("SWITCH TO SCHEDULE MODE");
            Assert.Contains("MANUAL MODE", run.Screen);
            WaitForPump(run, "mode: Manual, running: 1, manual: 1");
        }

        [Fact]
        public void FaultNotifiedByThePumpShowsItsNameAndHelpAndDisconnects()
        {
            using var run = new AppRun();
            run.Connect();
            run.Do("fault 1");
            run.WaitFor("Pump Fault Overcurrent");
            Assert.Contains("Check that the motor is able to rotate freely.", run.Screen);
            // The fault screen replaces the mode controls.
            Assert.DoesNotContain("SWITCH TO", run.Screen);
            Assert.Contains("warning_symbol_red", run.Do("pictures"));
            Assert.Contains("disconnected", run.Pump());
        }

        [Fact]
        public void FaultOfAPumpThatCannotNotifyShowsOnTheHeartbeatsPoll()
        {
            // With --no-fault-notify the pump sends no fault event, so the app can only find the
            // fault by polling; the wait is longer than the default 30 s.
            using var run = new AppRun(null, "--no-fault-notify");
            run.Connect();
            run.Do("fault 15");
            run.WaitFor("Pump Fault Motor Stalled", 40);
            Assert.Contains("disconnected", run.Pump());
        }

        [Fact]
        public void FaultFoundAtConnectStaysAfterTheSettingsScreenIsClosed()
        {
            string data;
            using (var first = new AppRun())
            {
                data = first.DataFolder;
                first.Connect();
                // The fault is kept in pump.json, which the first run saves when it quits, so the
                // second run finds the fault as it connects.
                first.Do("fault 1");
            }
            using var run = new AppRun(data);
            run.Do("tap SCAN");
            run.WaitFor("Pump Fault Overcurrent");
            run.Do("tap icon_settings");
            run.WaitFor("DISCONNECT FROM PUMP");
            // Back from settings returns to the fault, not to the speed controls.
            Assert.Contains("Pump Fault Overcurrent", run.Do("back"));
            Assert.DoesNotContain("more_button", run.Screen);
        }

        [Fact]
        public void FaultFoundAtConnectStaysShownWhenThePumpIsAlsoNotReset()
        {
            using var run = new AppRun();
            run.Connect();
            // A saved schedule and a refused factory reset make the next connect find the pump not reset.
            run.SaveAScheduleThenFailAFactoryReset();
            run.Do("fault 1");
            run.Do("tap SCAN");
            run.WaitFor("Pump Fault Overcurrent");
            // After a second, no schedule screen has replaced the fault, even though the pump is
            // also found not reset.
            Assert.DoesNotContain("DAILY CYCLE", run.Do("wait 1"));
            Assert.Contains("Pump Fault Overcurrent", run.Screen);
        }

        [Theory]
        [InlineData("bluetooth off", "Your bluetooth has been turned off")]
        [InlineData("pump out", "Bluetooth Connection Lost")]
        [InlineData("pump disconnects", "Bluetooth Disconnected")]
        public void LostBluetoothShowsItsMessageAndContinueGoesBackToScan(string cause, string message)
        {
            using var run = new AppRun();
            run.Connect();
            // Each cause loses the link a different way: the phone's adapter turns off, the pump
            // leaves range, or the pump drops the connection itself.
            run.Do(cause);
            run.WaitFor(message);
            Assert.Contains("disconnected", run.Pump());
            run.Do("tap CONTINUE");
            run.WaitFor("SCAN");
            Assert.Contains("Welcome to the Priralin Bluetooth Pump Controller App.", run.Screen);
        }

        [Fact]
        public void BackPopsTheSettingsScreenThenLeavesTheApp()
        {
            using var run = new AppRun();
            run.Connect();
            run.Do("tap icon_settings");
            run.WaitFor("DISCONNECT FROM PUMP");
            run.Do("back");
            Assert.Contains("SWITCH TO SCHEDULE MODE", run.Screen);
            // With only the mode screen left, a second back closes the app.
            Assert.Contains("(the app is closed)", run.Do("back"));
        }

        // The donut's number: the line after the minus button.
        static string Donut(string screen) => Regex.Match(screen, @"less_button\r?\n\[\d+\] (.*?)\r?\n").Groups[1].Value;

        /// <summary>
        /// Polls the pump's dump, with a 0.2 s wait between checks; the wait command lets the app's
        /// work finish. On timeout the message carries the last screen printed.
        /// </summary>
        static void WaitForPump(AppRun run, string state, double seconds = 10)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!run.Pump().Contains(state))
            {
                if (DateTime.UtcNow > until)
                    throw new XunitException($"The pump did not reach \"{state}\" within {seconds} s:\n{run.Screen}");
                run.Do("wait 0.2");
            }
        }
    }
}
