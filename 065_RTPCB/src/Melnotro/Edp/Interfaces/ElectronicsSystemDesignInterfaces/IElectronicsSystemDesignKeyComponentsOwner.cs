using System.Collections.Generic;

namespace Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces
{
    /// <summary>
    /// Nesting is flattened, so a caller that needs the hierarchy must split Description on "/".
    /// </summary>
    public interface IElectronicsSystemDesignKeyComponentsOwner
    {
        /// <summary>
        /// Returns all key components of the device instance, including nested ones.
        /// </summary>
        IReadOnlyList<IElectronicsSystemDesignKeyComponent> KeyComponents { get; }
    }
}
