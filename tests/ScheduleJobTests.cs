using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Android.Views;
using AndroidStandIn;
using Priralin.PumpController.Views;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>The schedule screens' jobs, run from the start program as a user runs them, with the pump in schedule mode.</summary>
    public class ScheduleJobTests
    {
        [Fact]
        public void DashboardShowsTheCycleAndCurrentSpeedAndRefreshesOnTheHeartbeat()
        {
            string data;
            using (var first = InScheduleMode())
            {
                data = first.DataFolder;
                SaveNowAt(first, 6);
            }
            using var run = new AppRun(data);
            run.Do("tap SCAN");
            run.WaitFor("SWITCH TO MANUAL MODE");
            Assert.Contains("SCHEDULE MODE", run.Screen);
            Assert.Contains("DAILY CYCLE", run.Screen);
            Assert.Equal("0", Shown(run.Screen, "CURRENT SPEED"));
            WaitForSpeed(run, "6");
            Assert.Equal("63.4", Shown(run.Screen, "GALLONS PER MINUTE"));
            // The pump's clock put three hours back: it runs that hour's speed, which the next heartbeat shows.
            run.Do("clock -03:00");
            WaitForSpeed(run, "0");
            Assert.Equal("0", Shown(run.Screen, "GALLONS PER MINUTE"));
        }

        [Fact]
        public void ScheduleIconOpensTheEditor()
        {
            using var run = InScheduleMode();
            run.Do("tap icon_schedule");
            Assert.Contains("Schedule Mode", run.Screen);
            Assert.Contains("Save", run.Screen);
            Assert.Contains("DAILY CYCLE (selected)", run.Screen);
            Assert.Contains("list: 288 items", run.Screen);
        }

        [Fact]
        public void CycleChoiceIsStoredAtOnceAndSendsNothing()
        {
            using var run = InScheduleMode();
            run.Do("tap icon_schedule");
            Assert.Contains("list: 2016 items", run.Do("tap WEEKLY CYCLE"));
            Assert.Equal("False", run.Setting("IsDayMode"));
            Assert.Contains("WEEKLY CYCLE", run.Do("back"));
            Assert.Contains("banks in use: none", run.Pump());
        }

        [Fact]
        public void WeekCycleDayBoxesAreADayOfGridColumnsWide()
        {
            // In-process, as the console prints no sizes: the day bar as the editor builds it.
            Phone.Start();
            var boxes = (ViewGroup)Device.RunOnMain(() => new DaysBar(Device.CurrentActivity)).GetChildAt(0);
            // 24 columns of a 44 dp cell with 2 dp either side, at the stand-in's density 3.
            Assert.All(Enumerable.Range(0, 7), day => Assert.Equal(24 * 48 * 3, boxes.GetChildAt(day * 2).LayoutParameters.Width));
        }

        [Fact]
        public void EditingIgnoresSpeedsBelowTheMinimumAndClampsThoseAboveTheMaximum()
        {
            using var run = new AppRun();
            run.Connect("Yes");
            LowerPrime(run, 7);
            run.Do("tap SWITCH TO SCHEDULE MODE");
            run.WaitFor("SWITCH TO MANUAL MODE");
            run.Do("tap icon_schedule");
            run.Do(Item(3, 5));
            run.Do(Item(3, 0));
            Assert.Contains("Cannot set speed above maximum limit.", run.Do(Item(4, 9)));
            run.Do("tap OK");
            run.Do("tap Save");
            run.WaitFor("SWITCH TO MANUAL MODE");
            var pump = run.Pump();
            Assert.Contains("Sun 02:00 1, Sun 03:00 5, Sun 04:00 7, Sun 05:00 1", pump);
        }

        [Fact]
        public void EditorCarriesTheWeeksLastSpeedIntoItsFirstHoursInWhateverOrderThePumpKeepsThem()
        {
            // A pump in schedule mode whose bank 0 keeps Wed 12:00 at 8 before Mon 00:00 at 3: it runs at 8 until Monday.
            var data = Path.Combine(Path.GetTempPath(), "priralin-run-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            var bank = new byte[] { 0xAA, 0, 5040 >> 8, 5040 & 255, 80, 1440 >> 8, 1440 & 255, 30 }
                .Concat(Enumerable.Repeat(new byte[] { 255, 255, 0 }, 16).SelectMany(b => b)).ToArray();
            var banks = Enumerable.Range(0, 20).Select(i => i == 0 ? bank : new byte[56]).ToArray();
            File.WriteAllText(Path.Combine(data, "pump.json"), JsonSerializer.Serialize(new
            {
                Speeds = new Dictionary<string, int>(), Paired = new string[0], Mode = 1, Banks = banks, ClockOffset = 0, Fault = 0,
            }));
            using var run = new AppRun(data);
            run.Connect();
            run.Do("tap icon_schedule");
            run.Do("tap WEEKLY CYCLE");
            run.Do("tap Save");
            run.WaitFor("SWITCH TO MANUAL MODE");
            Assert.Contains("Sun 00:00 8, Sun 01:00 8", run.Pump());
        }

        [Fact]
        public void WeekGridIsReachedToItsLastHourAndTheMiniMapTakesTaps()
        {
            using var run = InScheduleMode();
            run.Do("tap icon_schedule");
            run.Do("tap WEEKLY CYCLE");
            Assert.Contains("list: 2016 items", run.Do("tap FRI"));
            run.Do(Item(6 * 24 + 23, 8));
            run.Do("tap Save");
            run.WaitFor("SWITCH TO MANUAL MODE");
            Assert.Contains("Sat 22:00 0, Sat 23:00 8", run.Pump());
        }

        [Fact]
        public void SaveWritesTheChangedBanksAndTheDashboardShowsTheNewSpeed()
        {
            using var run = InScheduleMode();
            var hour = SaveNowAt(run, 6);
            Assert.Equal("6", Shown(run.Screen, "CURRENT SPEED"));
            Assert.Equal("63.4", Shown(run.Screen, "GALLONS PER MINUTE"));
            var pump = run.Pump();
            Assert.Contains("mode: Schedule, running: 6", pump);
            Assert.Contains("banks in use: " + string.Join(" ", Enumerable.Range(0, 20)), pump);
            Assert.Contains($"Sun {hour:00}:00 6", pump);
            Assert.Contains($"Sat {hour:00}:00 6", pump);
            // A second save, on a pump whose banks are now in use.
            SaveNowAt(run, 4);
            Assert.Equal("4", Shown(run.Screen, "CURRENT SPEED"));
            Assert.Equal("42.3", Shown(run.Screen, "GALLONS PER MINUTE"));
            Assert.Contains("mode: Schedule, running: 4", run.Pump());
        }

        [Fact]
        public void SaveRefusesSpeedsAboveTheMaximumAndWritesNothing()
        {
            using var run = InScheduleMode();
            run.Do("tap icon_schedule");
            run.Do(Item(2, 10));
            run.Do("tap Save");
            run.WaitFor("SWITCH TO MANUAL MODE");
            LowerPrime(run, 7);
            run.Do("tap icon_schedule");
            Assert.Contains("One or more schedule speeds were found above the system maximum.", run.Do("tap Save"));
            run.Do("tap OK");
            Assert.Contains("Schedule Mode", run.Screen);
            Assert.Contains("mode: Schedule", run.Pump());
            Assert.Contains("Sun 02:00 10", run.Screen);
            Assert.Single(Regex.Matches(run.Log(), "mode_manual"));
        }

        [Fact]
        public void BackLeavesTheEditorWithoutWriting()
        {
            using var run = InScheduleMode();
            run.Do("tap icon_schedule");
            run.Do(Item(5, 9));
            Assert.Contains("SCHEDULE MODE", run.Do("back"));
            Assert.Contains("banks in use: none", run.Pump());
        }

        [Fact]
        public void PumpClockOffByADayIsSetFromThePhones()
        {
            string data;
            using (var first = InScheduleMode())
            {
                data = first.DataFolder;
                SaveNowAt(first, 6);
            }
            using var run = new AppRun(data);
            // The pump's clock a day and some minutes behind: yesterday, in the hour before this one.
            run.Do($"clock -{TimeSpan.FromDays(1) + TimeSpan.FromMinutes(DateTime.Now.Minute + 1):d\\.hh\\:mm}");
            run.Do("tap SCAN");
            run.WaitFor("SWITCH TO MANUAL MODE");
            var clock = DateTime.ParseExact(Regex.Match(run.Pump(), @"clock: \w+ ([\d-]+ [\d:]+)").Groups[1].Value, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            Assert.InRange((DateTime.Now - clock).TotalMinutes, 0, 2);
            // The dashboard reckons the speed by the pump's clock as now set.
            WaitForSpeed(run, "6");
        }

        [Fact]
        public void PumpClockWithinTenMinutesOfThePhonesIsLeftAlone()
        {
            using var run = new AppRun();
            // Five minutes off on the same weekday: behind, or ahead in the day's first hour.
            run.Do(DateTime.Now.Hour == 0 ? "clock 00:05" : "clock -00:05");
            run.Connect();
            run.Do("tap SWITCH TO SCHEDULE MODE");
            run.WaitFor("SWITCH TO MANUAL MODE");
            Assert.DoesNotContain("Set Time set", run.Log());
        }

        // Connects and switches the pump to schedule mode (the mode screen's button).
        static AppRun InScheduleMode()
        {
            var run = new AppRun();
            run.Connect();
            run.Do("tap SWITCH TO SCHEDULE MODE");
            run.WaitFor("SWITCH TO MANUAL MODE");
            return run;
        }

        // Sets this hour and the next to the speed in the daily grid and saves; returns the hour.
        static int SaveNowAt(AppRun run, int speed)
        {
            var hour = DateTime.Now.Hour;
            run.Do("tap icon_schedule");
            run.Do(Item(hour, speed));
            run.Do(Item((hour + 1) % 24, speed));
            run.Do("tap Save");
            run.WaitFor("SWITCH TO MANUAL MODE");
            return hour;
        }

        // The grid's item for an hour's column and a speed: 12 items a column, speeds 10 down to 0, then the hour label.
        static string Item(int hour, int speed) => $"item {hour * 12 + 10 - speed}";

        // The text shown just before a label (the dashboard's values stand before their labels).
        static string Shown(string screen, string label)
        {
            var lines = screen.Split('\n').Select(l => Regex.Replace(l.Trim(), @"^\[\d+\] ", "")).ToList();
            return lines[lines.IndexOf(label) - 1];
        }

        static void WaitForSpeed(AppRun run, string speed, double seconds = 40)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (Shown(run.Screen, "CURRENT SPEED") != speed && DateTime.UtcNow < until)
                run.Do("wait 1");
            Assert.Equal(speed, Shown(run.Screen, "CURRENT SPEED"));
        }

        // Lowers the priming (maximum) speed on the settings screen and comes back.
        static void LowerPrime(AppRun run, int speed)
        {
            run.Do("tap icon_settings");
            run.Do($"slide slider: 10 upper {speed}");
            run.WaitFor("Ensure priming speed setting is adequate");
            run.Do("tap OK");
            run.Do("wait 2.5");
            run.Do("back");
        }
    }
}
