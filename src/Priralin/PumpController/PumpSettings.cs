using System;

namespace Priralin.PumpController
{
    /// <summary>
    /// Runtime state of the connected pump; nothing here is stored. The stored values are in
    /// Settings.
    /// </summary>
    public static class PumpSettings
    {
        /// <summary>
        /// Stored as an int in Settings, so the values must not change.
        /// </summary>
        public enum PumpModel
        {
            Unknown = 0,
            PM200BT = 1,
            PM400BT = 2,
            SP200BT = 3,
            SP400BT = 4,
            SP200BTP = 5
        }

        /// <summary>
        /// The byte written to and read from ScheduleOrManual; 2 is also GetPumpModeAsync's
        /// failure value.
        /// </summary>
        public enum PumpMode
        {
            Manual = 0,
            Schedule = 1,
            Unknown = 2
        }

        /// <summary>
        /// In the order of the settings screen's segments.
        /// </summary>
        public enum FlowUnits
        {
            LitresPerMin = 0,
            GallonsPerMin = 1,
            CubicMetresPerHour = 2
        }

        public static int CurrentSpeed { get; set; }

        static int _currentManualSpeed;
        /// <summary>
        /// Also sets DesiredManualSpeed, so the manual screen starts from the pump's speed.
        /// </summary>
        public static int CurrentManualSpeed
        {
            get { return _currentManualSpeed; }
            set { _currentManualSpeed = DesiredManualSpeed = value; }
        }

        public static int DesiredManualSpeed { get; set; }
        public static PumpMode? CurrentPumpMode { get; set; }
        public static MotorFault.FaultStatus MotorFaultFound { get; set; }
        public static BLEConnectionProblemEventArgs.BLEErrorType? BLEError { get; set; }
        public static bool SettingsRecorded { get; set; }
        public static bool PumpUninitialised { get; set; }

        public static void Reset()
        {
            CurrentSpeed = 0;
            CurrentManualSpeed = 0;
            CurrentPumpMode = null;
            MotorFaultFound = MotorFault.FaultStatus.None;
            BLEError = null;
            SettingsRecorded = false;
            PumpUninitialised = false;
        }

        public static string GetNameForPumpModel()
        {
            switch (Settings.PumpModel)
            {
                case PumpModel.PM200BT:
                    return Whitelabel.Strings.PumpModelNameAU200;
                case PumpModel.PM400BT:
                    return Whitelabel.Strings.PumpModelNameAU400;
                // SP200BTP is the North American SP200.
                case PumpModel.SP200BT:
                case PumpModel.SP200BTP:
                    return Whitelabel.Strings.PumpModelNameInternational200;
                case PumpModel.SP400BT:
                    return Whitelabel.Strings.PumpModelNameInternational400;
                default:
                    return Whitelabel.Strings.PumpModelNameUnknown;
            }
        }

        public static string GetNameForFlowUnits(FlowUnits units)
        {
            switch (units)
            {
                case FlowUnits.LitresPerMin:
                    return Whitelabel.Strings.FlowUnitsNameMetric;
                case FlowUnits.GallonsPerMin:
                    return Whitelabel.Strings.FlowUnitsNameUSCustomary;
                case FlowUnits.CubicMetresPerHour:
                    return Whitelabel.Strings.FlowUnitsNameCubicMetres;
                default:
                    return Whitelabel.Strings.FlowUnitsNameError;
            }
        }

        /// <summary>
        /// The pumps' flow curves are not known here: flow is taken as proportional to speed
        /// (0-10), with the model's number (200 or 400) as its full-speed flow in litres per
        /// minute, converted to Settings.FlowUnits and rounded to one decimal.
        /// </summary>
        public static double GetFlowRate(PumpModel model, int speed)
        {
            int fullSpeedFlow = model == PumpModel.PM400BT || model == PumpModel.SP400BT ? 400 : model == PumpModel.Unknown ? 0 : 200;
            double litresPerMin = fullSpeedFlow * speed / 10.0;
            switch (Settings.FlowUnits)
            {
                case FlowUnits.GallonsPerMin:
                    return Math.Round(litresPerMin / 3.785411784, 1);
                case FlowUnits.CubicMetresPerHour:
                    return Math.Round(litresPerMin * 60 / 1000, 1);
                default:
                    return Math.Round(litresPerMin, 1);
            }
        }

        public static double GetFlowRate()
        {
            return GetFlowRate(Settings.PumpModel.Value, CurrentSpeed);
        }

        public static double GetManualFlowRate()
        {
            return GetFlowRate(Settings.PumpModel.Value, CurrentManualSpeed);
        }
    }
}
