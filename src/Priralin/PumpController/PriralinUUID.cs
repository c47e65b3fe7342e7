/*
 * Holds fixed identifiers for the services and values the pump controller addresses. Each is
 * parsed once from text when the class is first used. All share the same first four groups and
 * differ only in the last group. Each Service entry ends in 0000, and the entries after it share
 * that service's leading digits. For example, ServicePumpControl ends in 1d0000 and DialState ends
 * in 1d1934.
 */
using System;

namespace Priralin.PumpController
{
    public static class PriralinUUID
    {
        /// <summary>
        /// Guid.Parse throws on malformed text, and because these are static readonly fields such a
        /// failure would surface as a TypeInitializationException on first access to any member.
        /// </summary>
        public static readonly Guid ServiceStatusInformation = Guid.Parse("60732856-19e0-43f6-8636-731757150000");
        /// <summary>
        /// Fields are grouped by service rather than sorted by suffix: VersionInfo, ending 0003,
        /// comes before OperatingStatus, ending 0001.
        /// </summary>
        public static readonly Guid VersionInfo = Guid.Parse("60732856-19e0-43f6-8636-731757150003");
        public static readonly Guid OperatingStatus = Guid.Parse("60732856-19e0-43f6-8636-731757150001");
        public static readonly Guid CurrentDateTime = Guid.Parse("60732856-19e0-43f6-8636-731757150002");
        public static readonly Guid DateSet = Guid.Parse("60732856-19e0-43f6-8636-731757150004");
        public static readonly Guid TimeSet = Guid.Parse("60732856-19e0-43f6-8636-731757150005");
        public static readonly Guid ServicePumpControl = Guid.Parse("60732856-19e0-43f6-8636-7317571d0000");
        /// <summary>
        /// Within this group the last four digits have gaps, such as 0837, 1934 and 2041, instead
        /// of counting up from 1.
        /// </summary>
        public static readonly Guid PumpTypeFromBluetoothModule = Guid.Parse("60732856-19e0-43f6-8636-7317571d0837");
        public static readonly Guid DialState = Guid.Parse("60732856-19e0-43f6-8636-7317571d1934");
        public static readonly Guid SerialNumber = Guid.Parse("60732856-19e0-43f6-8636-7317571d2041");
        public static readonly Guid ActiveFaultStatus = Guid.Parse("60732856-19e0-43f6-8636-7317571d2042");
        public static readonly Guid DialEquivalentSpeed = Guid.Parse("60732856-19e0-43f6-8636-7317571d2043");
        public static readonly Guid WiFiControlSpeed = Guid.Parse("60732856-19e0-43f6-8636-7317571d2045");
        public static readonly Guid PumpTypeFromModBus = Guid.Parse("60732856-19e0-43f6-8636-7317571d2046");
        public static readonly Guid MinBackwashSpeed = Guid.Parse("60732856-19e0-43f6-8636-7317571d2047");
        public static readonly Guid MaxBackwashSpeed = Guid.Parse("60732856-19e0-43f6-8636-7317571d2048");
        public static readonly Guid BluetoothPairingStatus = Guid.Parse("60732856-19e0-43f6-8636-7317571d2049");
        public static readonly Guid PrimeSpeed = Guid.Parse("60732856-19e0-43f6-8636-7317571d2050");
        /// <summary>
        /// The scheduler entries that follow count up from 0001 under the 1a prefix.
        /// </summary>
        public static readonly Guid ServiceAutoScheduler = Guid.Parse("60732856-19e0-43f6-8636-7317571a0000");
        public static readonly Guid ScheduleOrManual = Guid.Parse("60732856-19e0-43f6-8636-7317571a0001");
        public static readonly Guid SetDateTime = Guid.Parse("60732856-19e0-43f6-8636-7317571a0002");
        public static readonly Guid SummerWinterDates = Guid.Parse("60732856-19e0-43f6-8636-7317571a0003");
        public static readonly Guid ScheduleBankSelect = Guid.Parse("60732856-19e0-43f6-8636-7317571a0004");
        public static readonly Guid ScheduleData = Guid.Parse("60732856-19e0-43f6-8636-7317571a0005");
        /// <summary>
        /// The access group uses the 1c prefix, with its two entries at 0001 and 0002.
        /// </summary>
        public static readonly Guid ServiceAccessUUID = Guid.Parse("60732856-19e0-43f6-8636-7317571c0000");
        public static readonly Guid DeviceAccessUUID = Guid.Parse("60732856-19e0-43f6-8636-7317571c0001");
        public static readonly Guid FactoryResetUUID = Guid.Parse("60732856-19e0-43f6-8636-7317571c0002");
    }
}
