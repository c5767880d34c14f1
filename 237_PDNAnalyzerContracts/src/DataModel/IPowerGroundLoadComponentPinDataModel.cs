using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the device in the model.
	/// </summary>
	public interface IPowerGroundLoadComponentPinDataModel : IPowerGroundComponentPinDataModel
    {
        /// <summary>
        /// Gets the voltage criteria of minimum.
        /// </summary>
        double MinVoltageCriteria { get; }

        /// <summary>
        /// Gets the voltage criteria of maximum.
        /// </summary>
        double MaxVoltageCriteria { get; }
    }
}
