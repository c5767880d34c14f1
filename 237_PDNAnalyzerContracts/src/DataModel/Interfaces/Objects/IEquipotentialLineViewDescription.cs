/*
 * Describes one equipotential line by both an absolute and a percent value, with DisplayMode
 * choosing between them, and compares two descriptions through IsEqual.
 */
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Objects
{
    public interface IEquipotentialLineViewDescription
    {
        double AbsoluteValue { get; set; }

        double PercentValue { get; set; }

        VoltageHeatmapDisplayMode DisplayMode { get; set; }

        bool IsEqual(IEquipotentialLineViewDescription compareWith);
    }
}
