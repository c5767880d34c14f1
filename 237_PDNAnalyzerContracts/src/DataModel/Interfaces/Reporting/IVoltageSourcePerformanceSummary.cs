/*
 * One voltage source row, all text. Three numbered margin groups follow, in order, the output
 * current pair, the pin current pair and the power dissipation pair. The third group gives its
 * absolute margin as MarginW.
 */
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

public interface IVoltageSourcePerformanceSummary
{
    string SourceType { get; }

    string RefDes { get; }

    string Passed { get; }

    string VoutSetting { get; }

    string ActualOutputVoltage { get; }

    string MaxOutputCurrent { get; }

    string ActualOutputCurrent { get; }

    string MarginAbsolute1 { get; }

    string MarginPercent1 { get; }

    string MaxPinCurrent { get; }

    string HighestActual { get; }

    string MarginAbsolute2 { get; }

    string MarginPercent2 { get; }

    string MaxPowerDissipation { get; }

    string ActualPowerDissipation { get; }

    string MarginW { get; }

    string MarginPercent3 { get; }

}
