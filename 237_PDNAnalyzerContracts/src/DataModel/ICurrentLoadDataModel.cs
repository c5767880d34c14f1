using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents the load current in the model.
    /// </summary>
    public interface ICurrentLoadDataModel : IPowerGroundLoadComponentPinDataModel
    {
        /// <summary>
        /// Gets the load current, A.
        /// </summary>
        double LoadCurrent { get; }

        /// <summary>
        /// Список выходных pin с указанием токов
        /// </summary>
        Dictionary<string, double> PinsLoadCurrent { get; }
    }
}
