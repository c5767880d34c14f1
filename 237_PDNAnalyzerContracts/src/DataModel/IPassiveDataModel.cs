using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Представляет модель пассивного элемента.
	/// </summary>
	public interface IPassiveDataModel : IPowerGroundComponentPinDataModel
    {
        /// <summary>
        /// Возвращает или задает признак включения пассивного элемента (корпус).
        /// </summary>
        bool Enable { get; }


        /// <summary>
        /// Gets the resistance, Ohm
        /// </summary>
        double Resistance { get; }
    }
}
