using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// An Esd wrapper class that holds/encapsulates/exposes
    /// properties and methods of interest to the comparators for a component.
    /// </summary>
    internal  interface IComponentWrapperEsd : IWrapperEsd
    {
        string KeyComponentUniqueId();

        /// <summary>
        /// The rule for when two components match is left to each implementation.
        /// </summary>
        bool Matches(IComponentWrapperEsd anotherComponent);

        List<IPinWrapperEsd> Pins();
    }
}
