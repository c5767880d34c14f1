namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// An Esd wrapper class that holds/encapsulates/exposes
    /// properties and methods of interest to the comparators for a pin.
    /// </summary>
    internal interface IPinWrapperEsd : IWrapperEsd
    {
        /// <summary>
        /// As with components, each implementation decides when two pins match.
        /// </summary>
        bool Matches(IPinWrapperEsd anotherPin);

        /// <summary>
        /// Returns the selected pin function for this pin as
        /// a comma separated list.
        /// </summary>
        string SelectedPinFunctions();
    }
}
