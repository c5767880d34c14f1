namespace Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces
{
    /// <summary>
    /// A signal and the net assigned to it; nested names use "/" as separator.
    /// </summary>
    public interface IElectronicsSystemDesignSignal
    {
        /// <summary>
        /// Signal name. Full path with nested signals separated by /
        /// </summary>
        string SignalName { get; }

        /// <summary>
        /// Name of the net assigned to this signal.
        /// </summary>
        string AssignedNetName { get; }

        /// <summary>
        /// ID of the net assigned to this signal.
        /// </summary>
        string AssignedNetId { get; }
    }
}
