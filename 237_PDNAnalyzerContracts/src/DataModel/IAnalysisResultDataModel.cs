/*
 * Read-only view of one analysis outcome: a pass flag plus voltage drop, maximum via current and
 * current density, each also as a percent.
 */
namespace PDNAnalyzer.Contracts.DataModel
{
    public interface IAnalysisResultDataModel
    {
        bool Passed { get; }
        double VoltageDrop { get; }
        double MaxViaCurrent { get; }
        double CurrentDensity { get; }
        double VoltageDropPercent { get; }
        double CurrentDensityPercent { get; }
        double MaxViaCurrentPercent { get; }
    }
}
