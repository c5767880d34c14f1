/*
 * Adds minimum and maximum voltage criteria to the power and ground terminal model as plain
 * settable values.
 */
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel;

internal abstract class PowerGroundLoadComponentPinDataModel : PowerGroundComponentPinDataModel, IPowerGroundLoadComponentPinDataModel
{
    /// <inheritdoc/>
    public double MinVoltageCriteria { get; set; }

    /// <inheritdoc/>
    public double MaxVoltageCriteria { get; set; }
}
