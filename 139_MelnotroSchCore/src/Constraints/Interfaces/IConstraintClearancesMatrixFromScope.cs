/*
 * From side of a clearance-matrix scope pair, enumerating the to-scopes paired with it.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintClearancesMatrixFromScope : IConstraintClearancesMatrixScope
    {
        IEnumerable<IConstraintClearancesMatrixToScope> ConstraintClearancesMatrixToScopes { get; }
    }
}
