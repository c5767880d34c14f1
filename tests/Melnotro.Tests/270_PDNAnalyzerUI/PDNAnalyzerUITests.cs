/*
 * Checks two helpers the analyzer's views rely on: converting current densities between the stored
 * amperes per square metre and the unit the user picked, with that unit's label and prefixed text,
 * and deciding which device types count as voltage regulators.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.UI.Extensions;
using PDNAnalyzer.UI.Helpers;
using Xunit;

namespace Melnotro.Tests.PDNAnalyzerUI
{
    /// <summary>
    /// The rules the PDN analyzer's views show results and device rows by: current densities in the
    /// chosen unit, and which device types are voltage regulators.
    /// </summary>
    public class PDNAnalyzerUITests
    {
        [Fact]
        public void CurrentDensitiesAreShownInTheChosenUnit_AndReadBackToAmperesPerSquareMetre()
        {
            // A square millimetre is 1e-6 m², so 1e6 A/m² reads as 1 A/mm². The last argument is
            // the number of decimal places compared.
            Assert.Equal(1, DensityValueHelper.ConvertDensityFromSystemToDisplay(1e6, CurrentDensityUnit.APerMM2), 9);
            // A mil is 25.4e-6 m, so a square mil is 6.4516e-10 m², and 1e6 A/m² reads as
            // 6.4516e-4 A/mil².
            Assert.Equal(6.4516e-4, DensityValueHelper.ConvertDensityFromSystemToDisplay(1e6, CurrentDensityUnit.APerMil2), 12);
            Assert.Equal(2e6, DensityValueHelper.ConvertDensityFromDisplayToSystem(2, CurrentDensityUnit.APerMM2), 3);
            Assert.Equal("A/mil^2", DensityValueHelper.GetDisplayUnits(CurrentDensityUnit.APerMil2));
            // The value passed in is written with an engineering prefix, 2.5e7 becoming 25M,
            // followed by the unit's label.
            Assert.Equal("25MA/mm^2", DensityValueHelper.ConvertDensityDoubleToEngineerString(2.5e7, CurrentDensityUnit.APerMM2));
        }

        [Fact]
        public void TheThreeRegulatorKindsAreVoltageRegulators_SourcesAndLoadsAreNot()
        {
            Assert.True(DeviceType.LinearVoltageRegulator.IsVRMDevice());
            Assert.True(DeviceType.SMPSVoltageRegulator.IsVRMDevice());
            Assert.True(DeviceType.SMPSSenseVoltageRegulator.IsVRMDevice());
            Assert.False(DeviceType.VoltageSource.IsVRMDevice());
            Assert.False(DeviceType.ICCurrent.IsVRMDevice());
            Assert.False(DeviceType.Resistor.IsVRMDevice());
        }
    }
}
