using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces
{
    /// <summary>
    /// Nested signals appear as separate entries, so parents and children are both present in the
    /// list.
    /// </summary>
    public interface IElectronicsSystemDesignSignalsOwner
    {
        /// <summary>
        /// Returns all the signals which constitute this signals owner.
        /// The signals are returned in a flat list, including nested signals.
        /// </summary>
        IReadOnlyList<IElectronicsSystemDesignSignal> Signals { get; }
    }
}
