using System.Collections.Generic;
using RT_Workspace;

namespace Melnotro.Edp.Interfaces.ElectronicsSystemDesignInterfaces
{
    /// <summary>
    /// Implemented by sxNet context menu providers on the framework side.
    /// </summary>
    public interface IElectronicsSystemDesignNetImplementationOwner
    {
        /// <summary>
        /// Results in interfaces that are created in the pcb for given net.
        /// </summary>
        IEnumerable<IDMInterface> GetAssignableInterfaces();

        /// <summary>
        /// Schematic handle of the wire this net is interfaced through.
        /// </summary>
        string InterfacedWireSchHandle();

        /// <summary>
        /// As it is defined in schematic net - mirrors the net name on the schematic. May not be found in the PCB.
        /// </summary>
        string NetName();
    }
}
