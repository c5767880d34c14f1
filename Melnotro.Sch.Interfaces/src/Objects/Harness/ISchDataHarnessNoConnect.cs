/*
 * Harness no-connect marker: a schematic label extended with a designator, a symbol style, whether
 * its name shows, and the wires it is attached to.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Interfaces.Objects.Harness
{
    /// <summary>
    /// The schematic data model's HarnessNoConnect object (implemented by Melnotro.Sch.DataModel's SchDataHarnessNoConnect).
    /// </summary>
    public interface ISchDataHarnessNoConnect : ISchDataLabel
    {
        string Designator { get; set; }
        TNoERCSymbol Style { get; set; }
        bool ShowName { get; set; }
        /// <summary>
        /// Wires are held as unique id strings, not as object references.
        /// </summary>
        IReadOnlyList<string> ConnectedWiresUniqueIds { get; set; }
        bool IsConnectedToAnyWire();
    }
}
