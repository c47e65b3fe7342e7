using Priralin.PumpController;
using Xunit;
using static Priralin.PumpController.MotorFault;

namespace PriralinPumpController.Tests
{
    /// <summary>The names and help texts MotorFault gives the codes the pump reports.</summary>
    public class MotorFaultTests
    {
        [Fact]
        public void CodesMapToTheirOwnTextsAndUnlistedCodesToTheDefault()
        {
            Assert.Equal(Strings.FaultNameOvercurrent, GetFaultName((FaultStatus)1));
            Assert.Equal(Strings.FaultNameMotorUnderload_LossOfPrime, GetFaultName((FaultStatus)17));
            Assert.Equal(Strings.FaultName_4mAAnalogueInputFault, GetFaultName((FaultStatus)50));
            Assert.Equal(Strings.FaultDescriptionFieldbusInterfaceError, GetFaultHelp((FaultStatus)54));

            // 55, the failed-read code, shares the watchdog texts.
            Assert.Equal(Strings.FaultNameWatchdogError, GetFaultName((FaultStatus)55));
            Assert.Equal(Strings.FaultDescriptionWatchdogError, GetFaultHelp((FaultStatus)55));

            // None and a code the list lacks fall to the default texts.
            Assert.Equal(Strings.FaultNameDefault, GetFaultName(FaultStatus.None));
            Assert.Equal(Strings.FaultNameDefault, GetFaultName((FaultStatus)4));
            Assert.Equal(Strings.FaultDescriptionDefault, GetFaultHelp((FaultStatus)4));
            Assert.NotEqual(Strings.FaultNameDefault, Strings.FaultNameOvercurrent);
        }
    }
}
