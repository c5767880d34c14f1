/*
 * Sets up three view models with the test nets and elements and checks their values against traced
 * numbers. These are a losses boundary's per-property and joined error messages, a heat map's
 * range, sliders and typed start value, and a transmission-line row's display strings and
 * violation flags.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;
using SIAnalyzer.UI.Enums;
using SIAnalyzer.UI.ViewModels;
using Xunit;

namespace Melnotro.Tests.SIAnalyzerUIViewModels
{
    /// <summary>
    /// The SI analyzer's view-model rules: a losses boundary's checks, a TDR chart's net selection and
    /// ranges, a transmission-line row's values.
    /// </summary>
    public class ViewModelRulesTests
    {
        [Fact]
        public void ABoundsSignIsCheckedBeforeItsOrder_AndAMissingBoundStaysUntilCleared()
        {
            // XStart −1 breaks the sign rule, and only that message is reported even though XEnd
            // is greater. YStart 0 meets "zero or less".
            var bound = new LossesBoundViewModel { XStart = -1, XEnd = 5, YStart = 0, YEnd = -3 };
            Assert.Equal("The value of XStart needs to be zero or greater", bound[nameof(LossesBoundViewModel.XStart)]);
            Assert.Null(bound[nameof(LossesBoundViewModel.YStart)]);

            bound.XStart = 5;
            bound.YStart = 2;
            // With XEnd equal to XStart the order rule fails. Error joins the XEnd and YStart
            // messages with a space, XEnd first.
            Assert.Equal("The value of XEnd needs to be greater than XStart", bound[nameof(LossesBoundViewModel.XEnd)]);
            Assert.Equal("The value of XEnd needs to be greater than XStart The value of YStart needs to be zero or less", bound.Error);

            bound.XEnd = 10;
            bound.YStart = 0;
            // The missing-bound error is set from outside and stays on BoundType, even with every
            // value valid, until it is cleared with false.
            bound.SetBoundaryError(BoundType.Lower, true);
            Assert.Equal("At least one Lower bound is needed", bound[nameof(LossesBoundViewModel.BoundType)]);
            Assert.True(bound.HasError);

            bound.SetBoundaryError(BoundType.Lower, false);
            Assert.Null(bound.Error);
            Assert.False(bound.HasError);
        }

        [Fact]
        public void AHeatMapsRangeSpansConstraintsAndResults_AndATypedValueOutsideItStaysOffTheSliders()
        {
            var nets = new[]
            {
                new TestNet("N1") { ImpedanceConstraint = new TestImpedance { LowerBoundary = 45, UpperBoundary = 55 }, ProcessedResult = new TestResult { ImpedanceOfLongestSection = new TestImpedance { Impedance = 40 } } },
                new TestNet("N2") { ImpedanceConstraint = new TestImpedance { LowerBoundary = 47, UpperBoundary = 60 }, ProcessedResult = new TestResult { ImpedanceOfLongestSection = new TestImpedance { Impedance = 50 } } }
            };
            var settings = new EpScanHeatmapSettingsViewModel(new NormalEpScanPanelViewModel(null));
            settings.Update(new TestPanelItem(nets));

            // Min and Max span all boundaries and results: 40, 45, 47, 50, 55 and 60. The sliders
            // start at the lowest lower boundary, 45, and end at the highest upper boundary, 60.
            Assert.Equal(40, settings.Min);
            Assert.Equal(60, settings.Max);
            Assert.Equal(45, settings.StartValueSlider);
            Assert.Equal(60, settings.EndValueSlider);
            Assert.False(settings.HasErrors);

            // 30 lies below Min, so the range error is raised and the slider keeps 45.
            settings.StartValue = 30;
            Assert.Equal(new[] { "Start value must be between 40.0 and 60.0" }, settings.GetErrors(nameof(settings.StartValue)).Cast<string>());
            Assert.Equal(45, settings.StartValueSlider);

            settings.StartValue = 50;
            Assert.False(settings.HasErrors);
            Assert.Equal(50, settings.StartValueSlider);
            // The centre is (50 + 60) / 2 = 55.
            Assert.Equal(55, settings.CenterValue);
        }

        [Fact]
        public void ATransmissionLineRowShowsItsImpedanceRangeAndDelays_AndNoViolationWithoutResults()
        {
            var net = new TestNet("N1")
            {
                ElementImpedance = (48.2, 52.75, new ImpedanceViolation(true)),
                ElementDelay = (1e-10, 1.3e-10, false)
            };
            var element = new TestElement { HasResults = true };
            var row = new TransmissionLineItemFactory().Create(element, net, null);

            row.CalculateValues();
            // The impedance range prints with two decimals. The delay shows 130 − 100 = 30 ps
            // first, then the zero-length delay and the full delay in picoseconds.
            Assert.Equal("48.20-52.75Ohm", row.ImpedanceDisplayValue);
            Assert.Equal("30(100-130)ps", row.DelayDisplayValue);
            Assert.True(row.IsImpedanceViolation);
            Assert.False(row.IsDelayViolation);

            element.HasResults = false;
            // Without results the impedance flag clears, even though the net still reports a
            // violation.
            row.CalculateValues();
            Assert.False(row.IsImpedanceViolation);
        }
    }

    /// <summary>A scan panel item holding the test's nets.</summary>
    internal sealed class TestPanelItem : IEpScanPanelItemViewModel
    {
        private readonly INetConstraintsWrapperDataModel[] nets;

        public TestPanelItem(INetConstraintsWrapperDataModel[] nets) => this.nets = nets;

        public IEnumerable<INetConstraintsWrapperDataModel> GetAllContainedNets() => nets;
        public ITreeElement Model => null;
        public bool HasViolations => false;
        public IEnumerable<EpScanPanelViolation> GetViolations() => Enumerable.Empty<EpScanPanelViolation>();
        public ICollectionView ChildrenView => null;
        public string Header => null;
        public bool HasChildren => false;
    }
}
