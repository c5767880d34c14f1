using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents the resistor load in the model.
    /// </summary>
    public interface IResistorLoadDataModel : IPowerGroundLoadComponentPinDataModel
    {
        /// <summary>
        /// Gets the load resistance, Ohm.
        /// </summary>
        double Resistance { get; }
    }
}
