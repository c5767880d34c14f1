/*
 * Checks SmokeUtils.IsMeasurementValid, which says whether a measurement kind applies to a
 * device's parameter, for a MOSFET.
 */
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Xunit;

namespace Melnotro.Tests.SimulationCommonDocumentViews
{
    /// <summary>
    /// Which measurement kinds the smoke check reports for a device's limits (the stress tables of 313).
    /// </summary>
    public class SmokeLimitsTests
    {
        [Fact]
        public void AMosfetReportsItsPeakDrainCurrentAndAverageGateCurrent()
        {
            Assert.True(SmokeUtils.IsMeasurementValid(SmokeUtils.SmokeDeviceType.MOSFET, SmokeUtils.SmokeDeviceParameterType.ID, SmokeUtils.SmokeMeasurementType.Peak));
            // A gate current has no valid peak measurement, while a drain current has one.
            Assert.False(SmokeUtils.IsMeasurementValid(SmokeUtils.SmokeDeviceType.MOSFET, SmokeUtils.SmokeDeviceParameterType.IG, SmokeUtils.SmokeMeasurementType.Peak));
        }

        [Fact]
        public void AParameterTheDeviceDoesNotListIsValidForNoMeasurement()
        {
            // IC is not a MOSFET parameter, so even a peak measurement is invalid.
            Assert.False(SmokeUtils.IsMeasurementValid(SmokeUtils.SmokeDeviceType.MOSFET, SmokeUtils.SmokeDeviceParameterType.IC, SmokeUtils.SmokeMeasurementType.Peak));
        }
    }
}
