/*
 * Named pin pair with a source flag and a read-only list of primitive unique ids.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintPinPair : IConstraintObject
    {
        string Name { get; }
        bool IsSource { get; }
        IReadOnlyList<string> PrimitivesUniqueIds { get; }
    }
}
