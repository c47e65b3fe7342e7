using Priralin.PumpController;
using Xunit;
using static Priralin.PumpController.PumpSettings;

namespace PriralinPumpController.Tests
{
    /// <summary>Flow rates: proportional to speed, the model's number being its full-speed flow in litres per minute.</summary>
    public class PumpSettingsTests
    {
        public PumpSettingsTests() => Phone.Start();

        [Fact]
        public void FlowFollowsSpeedAndModelInEachUnit()
        {
            Settings.FlowUnits = null;
            Assert.Equal(280, GetFlowRate(PumpModel.PM400BT, 7));
            Assert.Equal(140, GetFlowRate(PumpModel.SP200BTP, 7));
            Assert.Equal(0, GetFlowRate(PumpModel.Unknown, 7));

            Settings.FlowUnits = FlowUnits.LitresPerMin;
            Assert.Equal(400, GetFlowRate(PumpModel.SP400BT, 10));
            Settings.FlowUnits = FlowUnits.GallonsPerMin;
            Assert.Equal(74.0, GetFlowRate(PumpModel.SP400BT, 7));
            Settings.FlowUnits = FlowUnits.CubicMetresPerHour;
            Assert.Equal(8.4, GetFlowRate(PumpModel.PM200BT, 7));

            // The manual flow is the stored model's at the manual speed.
            Settings.PumpModel = PumpModel.PM400BT;
            CurrentManualSpeed = 5;
            Assert.Equal(12, GetManualFlowRate());
        }
    }
}
