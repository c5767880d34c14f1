namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the device in the model.
	/// </summary>
	public interface IPowerGroundComponentPinDataModel : IComponentPinDataModel
    {
        /// <summary>
        /// Gets the power pin terminal of the source.
        /// </summary>
        ITerminalDataModel PowerTerminal { get; }

        /// <summary>
        /// Gets the ground pin terminal of the source.
        /// </summary>
        ITerminalDataModel GroundTerminal { get; }

        /// <summary>
        /// Gets the model component.
        /// </summary>
        IComponentDataModel PowerComponent { get; }

        /// <summary>
        /// Gets the reference model component.
        /// </summary>
        IComponentDataModel ReferenceComponent { get; }

        /// <summary>
        /// Gets the power supply voltage net.
        /// </summary>
        INetDataModel PowerNet { get; }

        /// <summary>
        /// Gets the ground net.
        /// </summary>
        INetDataModel GroundNet { get; }

        /// <summary>
        /// Gets the power pins.
        /// </summary>
        IEnumerable<IPinDataModel> PowerPins { get; }

        /// <summary>
        /// Gets the ground pins.
        /// </summary>
        IEnumerable<IPinDataModel> GroundPins { get; }
    }
}
