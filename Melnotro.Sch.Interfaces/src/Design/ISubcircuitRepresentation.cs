using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// The objects of one subcircuit extracted from a schematic around its root component, each
    /// with its depth from the root.
    /// </summary>
    public interface ISubcircuitRepresentation
    {
        string ComponentId { get; }

        /// <summary>
        /// The same subcircuit in an order that does not depend on how it was found.
        /// </summary>
        ISubcircuitRepresentation CreateUniform();

        IEnumerable<(ISchDataGraphicalObject item, int depth)> GetDataObjects();

        ISubcircuitDescriptor GetDescriptor(int depth);
    }
}
