using System.Collections.Generic;
using System.Linq;
using Priralin.PumpController;
using Priralin.PumpController.Models;
using Xunit;

namespace PriralinPumpController.Tests
{
    /// <summary>Schedule banks: 0xAA, the bank index, then 18 triplets of minutes since Sunday (big-endian) and speed x10; FF FF 00 is blank.</summary>
    public class ScheduleTests
    {
        public ScheduleTests() => Phone.Start();

        static byte[] Bank(int index, params int[] minutesAndSpeeds)
        {
            var bank = new byte[56];
            bank[0] = 0xAA;
            bank[1] = (byte)index;
            for (int pos = 2; pos < 56; pos += 3)
                bank[pos] = bank[pos + 1] = 0xFF;
            for (int i = 0; i < minutesAndSpeeds.Length; i += 2)
            {
                int pos = 2 + i / 2 * 3;
                bank[pos] = (byte)(minutesAndSpeeds[i] >> 8);
                bank[pos + 1] = (byte)minutesAndSpeeds[i];
                bank[pos + 2] = (byte)(minutesAndSpeeds[i + 1] * 10);
            }
            return bank;
        }

        // As the app takes in banks read from the pump.
        static Schedule Read(byte[][] banks)
        {
            var schedule = Schedule.Instance;
            Schedule.DisposeSingletonData(true);
            schedule.OriginalByteData = banks;
            schedule.ParseScheduleFromByteData();
            schedule.NewSchedule = schedule.OriginalSchedule.ConvertAll(item => new ScheduleItem(item.MinutesSinceStartOfWeek, item.Speed));
            schedule.RemoveNonWholeHourEntries();
            schedule.UpdateByteDataFromSchedule();
            return schedule;
        }

        static List<(int, int)> Entries(List<ScheduleItem> items) => items.Select(i => (i.MinutesSinceStartOfWeek, i.Speed)).ToList();

        [Fact]
        public void ReadKeepsWholeHoursAndSkipsBlankRepeatedAndOutOfRangeEntries()
        {
            var banks = Enumerable.Range(0, 20).Select(b => Bank(b)).ToArray();
            // Mon 06:00 speed 7, Mon 06:30, a repeat of Mon 06:00, a time past the week, a speed past 10.
            banks[0] = Bank(0, 1800, 7, 1830, 5, 1800, 3, 10140, 4, 1920, 11);
            banks[1] = Bank(1, 3000, 2);
            banks[1][0] = 0;
            banks[10] = Bank(10, 1800, 6, 2400, 9);

            var schedule = Read(banks);

            Assert.Equal(new List<(int, int)> { (1800, 7), (1830, 5), (2400, 9) }, Entries(schedule.OriginalSchedule));
            Assert.Equal(new List<(int, int)> { (1800, 7), (2400, 9) }, Entries(schedule.NewSchedule));
            // Mon 06:00 stays 07 08 46; the half hour and the bad entries are blanked for the next write.
            Assert.Equal(new byte[] { 0xAA, 0, 0x07, 0x08, 70 }, schedule.NewByteData[0].Take(5));
            Assert.All(Enumerable.Range(1, 17), t => Assert.Equal(new byte[] { 0xFF, 0xFF, 0 }, schedule.NewByteData[0].Skip(2 + t * 3).Take(3)));
        }

        [Fact]
        public void UpdatesGoIntoBlankTripletsAtNoLessThanTheMinimumSpeed()
        {
            Settings.MinSpeed = 3;
            var schedule = Read(Enumerable.Range(0, 20).Select(b => Bank(b)).ToArray());

            schedule.UpdateSchedule(0, 5);
            schedule.UpdateSchedule(60, 1);
            schedule.UpdateSchedule(10081, 5);
            schedule.UpdateSchedule(120, 11);
            schedule.UpdateSchedule(0, 8);
            schedule.UpdateByteDataFromSchedule();

            Assert.Equal(new List<(int, int)> { (0, 8), (60, 3) }, Entries(schedule.NewSchedule));
            Assert.Equal(Bank(0, 0, 8, 60, 3), schedule.NewByteData[0]);
            Assert.All(Enumerable.Range(1, 19), b => Assert.Equal(Bank(b), schedule.NewByteData[b]));
        }

        [Fact]
        public void TheScheduledSpeedIsTheOneAtThePumpsTime()
        {
            var schedule = Read(Enumerable.Range(0, 20).Select(b => b == 0 ? Bank(0, 0, 2, 3000, 5, 3060, 7) : Bank(b)).ToArray());

            // The pump's clock hours behind or ahead of the phone's, at Tue 02:30 (inside the speed-5 hour, so a minute ticking over changes nothing).
            schedule.TimeDifference_Pump2Phone = System.TimeSpan.FromMinutes(schedule.LocalMinutesSinceSunday() - 3030);

            Assert.Equal(5, schedule.CalculateScheduledSpeedForCurrentTime());
        }

        [Fact]
        public void RemovingRepeatsKeepsTheLastRepeatInTimeOrder()
        {
            var schedule = Read(Enumerable.Range(0, 20).Select(b => b == 0 ? Bank(0, 120, 4, 180, 4, 600, 3) : Bank(b)).ToArray());
            // Added hours go to the end of the list.
            schedule.UpdateSchedule(0, 2);
            schedule.UpdateSchedule(60, 2);
            schedule.UpdateSchedule(660, 3);

            schedule.RemoveNoSpeedChangeEntries();

            Assert.Equal(new List<(int, int)> { (0, 2), (120, 4), (180, 4), (600, 3), (660, 3) }, Entries(schedule.NewSchedule));
        }

        [Fact]
        public void ABankReadShortIsPaddedWithBlanksAfterItsLastWholeEntry()
        {
            var banks = Enumerable.Range(0, 20).Select(b => Bank(b)).ToArray();
            // Mon 06:00 speed 7 and Mon 16:00 speed 9, and no more.
            banks[0] = Bank(0, 1800, 7, 2400, 9).Take(8).ToArray();

            Assert.Equal(Bank(0, 1800, 7, 2400, 9), Read(banks).NewByteData[0]);
        }
    }
}
