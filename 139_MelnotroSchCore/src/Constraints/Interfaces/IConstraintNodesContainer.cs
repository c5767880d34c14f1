/*
 * Constraint object that owns nodes; the Try method finds a node by its pin and component unique
 * ids together.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintNodesContainer : IConstraintObject
    {
        IEnumerable<IConstraintNode> ConstraintNodes { get; }
        bool TryGetConstraintNodeByUniqueIds(string pinUniqueId, string componentUniqueId, out IConstraintNode constraintNode);
    }
}
