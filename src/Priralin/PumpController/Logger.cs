/*
 * Collects log messages into five cumulative text buffers, one per severity from Error down to
 * Verbose. NewLogEvent appends each message to the buffer of its own level and to every more
 * detailed one, so Verbose gets every message and Error gets only errors and fatals. Each buffer
 * numbers its own lines. Level and LevelInt hold the same threshold in two forms: a Serilog level,
 * or a number from 0 (Fatal) to 5 (Verbose). NewLogEvent records messages whatever Level is set
 * to.
 */
using System;
using Serilog.Events;
using System.Text;

namespace Priralin.PumpController
{
    public class Logger
    {
        /// <summary>
        /// Each buffer holds the messages of its own level and all more severe ones, one per line.
        /// </summary>
        public StringBuilder Error { get; private set; }
        public StringBuilder Warning { get; private set; }
        public StringBuilder Info { get; private set; }
        public StringBuilder Debug { get; private set; }
        public StringBuilder Verbose { get; private set; }

        /// <summary>
        /// Running line counts, one per buffer. A count rises only when its buffer gets a line, so
        /// the same message can carry different numbers in different buffers.
        /// </summary>
        private int errorLineNumber;
        private int warningLineNumber;
        private int infoLineNumber;
        private int debugLineNumber;
        private int verboseLineNumber;

        public event EventHandler<LogEventArgs> LogEvent;

        #region Level

        private LogEventLevel _level;
        /// <summary>
        /// The backing field starts at the enum's default, which is Verbose in Serilog, so LevelInt
        /// reads 5 until a level is set.
        /// </summary>
        public LogEventLevel Level {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The numbering runs opposite to Serilog's enum values, where Verbose is 0 and Fatal is 5,
        /// so LevelInt equals 5 minus the enum value. For example, Warning has enum value 3 and
        /// gives 2.
        /// </summary>
        public int LevelInt {
            set {
                switch (value) {
                    case 0:
                        Level = LogEventLevel.Fatal;
                        return;
                    case 1:
                        Level = LogEventLevel.Error;
                        return;
                    case 2:
                        Level = LogEventLevel.Warning;
                        return;
                    case 3:
                        Level = LogEventLevel.Information;
                        return;
                    case 4:
                        Level = LogEventLevel.Debug;
                        return;
                    case 5:
                        Level = LogEventLevel.Verbose;
                        return;
                    // Any number outside 0 to 5, such as 6 or -1, leaves Level unchanged without
                    // an error.
                    default:
                        return;
                }
            }
            get {
                switch (Level) {
                    case LogEventLevel.Fatal:
                        return 0;
                    case LogEventLevel.Error:
                        return 1;
                    case LogEventLevel.Warning:
                        return 2;
                    case LogEventLevel.Information:
                        return 3;
                    case LogEventLevel.Debug:
                        return 4;
                    case LogEventLevel.Verbose:
                        return 5;
                    // Reached only for a value outside Serilog's six named levels, for example one
                    // cast from an int; 6 is one past the valid range.
                    default:
                        return 6;
                }
            }
        }
        #endregion



        private Logger()
        {
        }

        /// <summary>
        /// Fatal and Error reach all five buffers, Warning reaches four, Information three, Debug
        /// two and Verbose one.
        /// </summary>
        public void NewLogEvent(string message, LogEventLevel level)
        {
            // Fatal is recorded as Error is, in every buffer.
            switch (level) {
                case LogEventLevel.Fatal:
                case LogEventLevel.Error:
                    errorLineNumber++;
                    warningLineNumber++;
                    infoLineNumber++;
                    debugLineNumber++;
                    verboseLineNumber++;

                    // The number is right-aligned in three columns. With errorLineNumber at 7 the
                    // line is two spaces, "7", a space, then the message. From 1000 on the field
                    // grows wider than three columns.
                    Error.Append($"{errorLineNumber,3} ").Append(message).AppendLine();
                    Warning.Append($"{warningLineNumber,3} ").Append(message).AppendLine();
                    Info.Append($"{infoLineNumber,3} ").Append(message).AppendLine();
                    Debug.Append($"{debugLineNumber,3} ").Append(message).AppendLine();
                    Verbose.Append($"{verboseLineNumber,3} ").Append(message).AppendLine();
                    break;
                case LogEventLevel.Warning:
                    warningLineNumber++;
                    infoLineNumber++;
                    debugLineNumber++;
                    verboseLineNumber++;

                    Warning.Append($"{warningLineNumber,3} ").Append(message).AppendLine();
                    Info.Append($"{infoLineNumber,3} ").Append(message).AppendLine();
                    Debug.Append($"{debugLineNumber,3} ").Append(message).AppendLine();
                    Verbose.Append($"{verboseLineNumber,3} ").Append(message).AppendLine();
                    break;
                case LogEventLevel.Information:
                    infoLineNumber++;
                    debugLineNumber++;
                    verboseLineNumber++;

                    Info.Append($"{infoLineNumber,3} ").Append(message).AppendLine();
                    Debug.Append($"{debugLineNumber,3} ").Append(message).AppendLine();
                    Verbose.Append($"{verboseLineNumber,3} ").Append(message).AppendLine();
                    break;
                case LogEventLevel.Debug:
                    debugLineNumber++;
                    verboseLineNumber++;

                    Debug.Append($"{debugLineNumber,3} ").Append(message).AppendLine();
                    Verbose.Append($"{verboseLineNumber,3} ").Append(message).AppendLine();
                    break;
                case LogEventLevel.Verbose:
                    verboseLineNumber++;

                    Verbose.Append($"{verboseLineNumber,3} ").Append(message).AppendLine();
                    break;
                // Levels outside the six named ones are dropped without writing anything or moving
                // any counter.
                default:
                    break;
            }
        }

        public void NewLevelChangeEvent()
        {

        }
    }
}
