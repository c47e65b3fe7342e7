/*
 * Exercises the settings screen through whole app runs. OpenSettings connects and taps the
 * settings icon; each test then taps, slides or answers dialogs and checks stored settings, the
 * pump's reported values and the screen. Slider changes reach the pump only after the thumbs rest,
 * so tests wait 2.5 seconds before reading the pump again. Priming changes also wait for their
 * confirmation dialog. Disconnect and reset both clear PumpGuid and end on the scan screen's
 * welcome text.
 */
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>The settings screen's jobs, run from the start program as a user runs them.</summary>
    public class SettingsJobTests
    {
        // Connected, on the settings screen (the mode screen's settings icon).
        static AppRun OpenSettings()
        {
            // The caller owns the returned run and must dispose it, as every test here does with
            // using.
            var run = new AppRun();
            run.Connect();
            run.Do("tap icon_settings");
            return run;
        }

        [Fact]
        public void SettingsIconOpensTheSettingsScreenWithThePumpsSettings()
        {
            using var run = OpenSettings();
            Assert.Contains("Settings", run.Screen);
            // The range slider shows backwash 6 - 10 and the single slider priming 10, matching
            // the stored settings checked next.
            Assert.Contains("slider: 6 - 10", run.Screen);
            Assert.Contains("slider: 10", run.Screen);
            Assert.Equal("6", run.Setting("BackwashSpeedMin"));
            Assert.Equal("10", run.Setting("PrimeSpeed"));
            run.Do("back");
            Assert.Contains("MANUAL MODE", run.Screen);
        }

        [Fact]
        public void FlowUnitsAreStoredAndTheModeScreensFlowFollows()
        {
            using var run = new AppRun();
            run.Connect();
            // Two taps on more_button raise the manual flow to 80 L/MIN. Switching to m³/HOUR then
            // shows 4.8, since 80 litres a minute is 80 × 60 / 1000 = 4.8 cubic metres an hour.
            run.Do("tap more_button");
            run.Do("tap more_button");
            run.WaitFor("80 L/MIN");
            run.Do("tap icon_settings");
            Assert.Contains("m³/HOUR (selected)", run.Do("tap m³/HOUR"));
            // FlowUnits is stored as a number, 2 for cubic metres per hour.
            Assert.Equal("2", run.Setting("FlowUnits"));
            Assert.Contains("4.8 m³/HR", run.Do("back"));
        }

        [Fact]
        public void ExternalTimerOnSetsTheMinimumSpeedAndOffAsksBeforeSettingZero()
        {
            using var run = OpenSettings();
            // Turning the timer on needs no confirmation and sets MinSpeed to 1 at once.
            Assert.Contains("switch EXTERNAL TIMER PRESENT: on", run.Do("tap switch EXTERNAL TIMER"));
            Assert.Equal("1", run.Setting("MinSpeed"));
            // Cancel keeps the timer, and the switch shows it on again.
            run.Do("tap switch EXTERNAL TIMER");
            run.WaitFor("Are you sure?");
            Assert.Contains("switch EXTERNAL TIMER PRESENT: on", run.Do("tap Cancel"));
            Assert.Equal("1", run.Setting("MinSpeed"));
            run.Do("tap switch EXTERNAL TIMER");
            run.WaitFor("Are you sure?");
            // Only OK turns the timer off, which closes the dialog and sets MinSpeed to 0.
            run.Do("tap OK");
            Assert.DoesNotContain("Are you sure?", run.Screen);
            Assert.Contains("switch EXTERNAL TIMER PRESENT: off", run.Screen);
            Assert.Equal("0", run.Setting("MinSpeed"));
        }

        [Fact]
        public void BackwashRangeIsWrittenToThePumpOnceTheThumbsRest()
        {
            using var run = OpenSettings();
            // The second slide names the slider as "6 - 8" because the first slide already moved
            // its upper thumb.
            run.Do("slide slider: 6 - 10 upper 8");
            run.Do("slide slider: 6 - 8 lower 3");
            // Right after sliding, the pump still holds 6 - 10, because neither change has been
            // written yet.
            Assert.Contains("backwash: 6 - 10", run.Pump());
            run.Do("wait 2.5");
            // After the pause, both ends of the new range are on the pump and in the stored
            // settings.
            Assert.Contains("backwash: 3 - 8", run.Pump());
            Assert.Equal("3", run.Setting("BackwashSpeedMin"));
            Assert.Equal("8", run.Setting("BackwashSpeedMax"));
        }

        [Fact]
        public void BackwashUpperThumbStaysAtFiveOrAbove()
        {
            using var run = OpenSettings();
            // With the lower thumb at 2, an upper thumb dragged to 3 stops at 5. The slider shows
            // 2 - 5, and that is what the pump receives.
            run.Do("slide slider: 6 - 10 lower 2");
            Assert.Contains("slider: 2 - 5", run.Do("slide slider: 2 - 10 upper 3"));
            run.Do("wait 2.5");
            Assert.Contains("backwash: 2 - 5", run.Pump());
        }

        [Fact]
        public void PrimingSpeedIsWrittenAfterConfirmingAndPullsTheBackwashMaximumDown()
        {
            using var run = OpenSettings();
            // Lowering priming to 7 pulls the backwash maximum from 10 down to 7 straight away,
            // before the confirmation dialog is answered.
            Assert.Contains("slider: 6 - 7", run.Do("slide slider: 10 upper 7"));
            run.WaitFor("Ensure priming speed setting is adequate");
            // The lowered backwash maximum goes to the pump first.
            Assert.Contains("prime: 10, backwash: 6 - 7", run.Pump());
            // After OK and the pause, the pump's priming speed is 7, and both stored settings read
            // 7.
            run.Do("tap OK");
            run.Do("wait 2.5");
            Assert.Contains("prime: 7, backwash: 6 - 7", run.Pump());
            Assert.Equal("7", run.Setting("PrimeSpeed"));
            Assert.Equal("7", run.Setting("BackwashSpeedMax"));
            // The backwash maximum stays at or below the priming speed.
            Assert.Contains("slider: 6 - 7", run.Do("slide slider: 6 - 7 upper 9"));
        }

        [Fact]
        public void DisconnectForgetsThePumpAndReturnsToTheScanScreen()
        {
            using var run = OpenSettings();
            // Disconnect clears PumpGuid and zeroes PrimeSpeed, and the pump reports itself
            // disconnected.
            run.Do("tap DISCONNECT FROM PUMP");
            run.WaitFor("Welcome to the Priralin");
            Assert.Null(run.Setting("PumpGuid"));
            Assert.Equal("0", run.Setting("PrimeSpeed"));
            Assert.Contains("disconnected", run.Pump());
        }

        [Fact]
        public void ResetPumpAfterBothConfirmationsResetsThePumpAndReturnsToTheScanScreen()
        {
            using var run = OpenSettings();
            // Reset takes two OKs: first the factory-reset confirmation, then the question about
            // the pump's Bluetooth setting.
            run.Do("tap RESET PUMP");
            Assert.Contains("Are you sure you want to factory reset your pump?", run.Screen);
            Assert.Contains("Did you set your pump to Bluetooth?", run.Do("tap OK"));
            run.Do("tap OK");
            run.WaitFor("Welcome to the Priralin");
            // The reset pump reports priming and backwash as 0, and ResetButtonTapped is stored as
            // True.
            Assert.Contains("prime: 0, backwash: 0 - 0", run.Pump());
            Assert.Null(run.Setting("PumpGuid"));
            Assert.Equal("True", run.Setting("ResetButtonTapped"));
        }

        [Fact]
        public void ResetWithThePairingWindowClosedShowsPumpNotResetOnTheNextConnect()
        {
            using var run = new AppRun();
            run.Connect();
            // A schedule saved on the pump marks schedule bank 0 as in use.
            run.SaveAScheduleThenFailAFactoryReset();
            // The banks still in use after the reset attempt show that the reset did not take on
            // the pump.
            Assert.Contains("banks in use: 0 1", run.Pump());
            run.Do("tap SCAN");
            // The next connect warns Pump Not Reset yet stays connected.
            run.WaitFor("Pump Not Reset");
            Assert.Contains(", connected,", run.Pump());
            // The run then asks about an external timer, and No followed by CONTINUE leads to a
            // screen that offers RESET PUMP again.
            run.WaitFor("external timer");
            run.Do("tap No");
            run.Do("tap CONTINUE");
            Assert.Contains("RESET PUMP", run.Screen);
        }

        [Fact]
        public void WebsiteButtonOpensTheMakersAddressInTheBrowser()
        {
            using var run = OpenSettings();
            // Tapping the website text starts an Android VIEW intent whose data is the address
            // shown on the button.
            Assert.Contains("started: Intent { act=android.intent.action.VIEW dat=http://WWW.PRIRALIN.EXAMPLE }", run.Do("tap WWW.PRIRALIN.EXAMPLE"));
        }

        [Fact]
        public void FooterShowsTheAppVersionAndThePumpsFirmwarePcbAndId()
        {
            using var run = OpenSettings();
            // One footer line joins the app's version and build with the pump's firmware version,
            // PCB version and VSD ID.
            Assert.Contains("App version: 1.0, build: 0 Pump firmware version: 0.3 Pump PCB Version: 1.0 VSD ID: 1234", run.Screen);
        }
    }
}
