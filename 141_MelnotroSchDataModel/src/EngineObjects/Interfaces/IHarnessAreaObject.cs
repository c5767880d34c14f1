/*
 * Declares read access to a set of connected objects' unique ids.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces
{
    public interface IHarnessAreaObject
    {
        IEnumerable<string> ConnectedObjectsUniqueIds { get; }
    }
}
