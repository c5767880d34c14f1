/*
 * Root of a clearance matrix: lists from-scopes, and each lists its to-scopes.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintClearancesMatrix
    {
        IEnumerable<IConstraintClearancesMatrixFromScope> ConstraintClearancesMatrixFromScopes { get; }
    }
}
