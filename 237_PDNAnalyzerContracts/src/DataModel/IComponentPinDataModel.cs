using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the device in the ground terminal in the model.
	/// </summary>
	public interface IComponentPinDataModel
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        DeviceType DeviceType { get; }

        /// <summary>
        /// Gets a value indicating whether all device pins are connected to the nets, including ground.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Gets the resistive value between device pins in ohms. (From 0 Ohm to 100 MegaOhm) 
        /// </summary>
        double ResistPinValue { get; }


        /// <summary>
        /// Gets all pins of the device model.
        /// </summary>
        IEnumerable<IPinDataModel> AllPins { get; }

        /// <summary>
        /// Gets the model component.
        /// </summary>
        IComponentDataModel Component { get; }

        /// <summary>
        /// Проверяет подключен ли компонент к указанной цепи
        /// </summary>
        /// <param name="net">Цепь</param>
        /// <returns>Возвращает true, если компонент подключен к указанной цепи; в противном случае возвращает false.</returns>
        bool IsConnectedToNet(INetDataModel net);

        /// <summary>
        /// Gets a terminal kind of the device model.
        /// </summary>
        /// <param name="terminal">A terminal definition.</param>
        /// <returns>A terminal kind.</returns>
        TerminalKind GetTerminalKind(ITerminalDataModel terminal);

        /// <summary>
        /// Gets an output terminal of the device model.
        /// </summary>
        /// <returns>An output terminal.</returns>
        ITerminalDataModel GetOutTerminal();
    }
}
