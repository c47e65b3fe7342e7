using System;

namespace Priralin.PumpController.Models
{
    public class ScheduleItem
    {
        public ScheduleItem()
        {
            
        }

        public ScheduleItem(int weekMinutes, int speed)
        {
            MinutesSinceStartOfWeek = weekMinutes;
            Speed = speed;

            // Adding 0.5 to an integer division result has no effect, because the cast truncates;
            // for example 2000 minutes gives day 1.
            this.DayIndex = (int)(weekMinutes / 1440 + 0.5);
            // Rounds hours down, so 2000 minutes (560 into the day, 9h20m) gives HourIndex 9.
            this.HourIndex = (int)(Math.Floor(weekMinutes % 1440 / 60.0));
            // Gives the minute within the hour; Ceiling does nothing because the value is already
            // whole. For example 2000 minutes gives 20.
            this.MinuteIndex = (int)(Math.Ceiling(weekMinutes % 1440 % 60.0));
        }
        /// <summary>
        /// Gets or sets the minutes since start of week.
        /// </summary>
        /// <value>The minutes since start of week.</value>
        public int MinutesSinceStartOfWeek { get; set; }

        /// <summary>
        /// Gets or sets the speed.
        /// </summary>
        /// <value>The speed.</value>
        public int Speed { get; set; }

        /// <summary>
        /// Gets the index of the day.
        /// </summary>
        public int DayIndex { get; }
        /// <summary>
        /// Gets the index of the hour.
        /// </summary>
        public int HourIndex { get; }

        /// <summary>
        /// Gets the index of the minute.
        /// </summary>
        public int MinuteIndex { get; }
    }
}
