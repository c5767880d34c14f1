using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the series element device.
	/// </summary>
	public interface ISeriesElementDataModel : IComponentPinDataModel
    {
        /// <summary>
        /// Gets the series element voltage.
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// Gets the series element resistance, Ohm.
        /// </summary>
        double Resistance { get; }

        /// <summary>
        /// Gets the max current criteria, A.
        /// </summary>
        double MaxCurrentCriteria { get; }

        /// <summary>
        /// Gets the series element positive terminal.
        /// </summary>
        ITerminalDataModel InTerminal { get; }

        /// <summary>
        /// Gets the series element negative terminal.
        /// </summary>
        ITerminalDataModel OutTerminal { get; }

        /// <summary>
        /// Gets the type of the extend net.
        /// </summary>
        public ExtendNetType ExtendNetType { get; set; }
    }
}
