/*
 * Shared scope data: its own Guid, a constraint object Guid, and a predefined check.
 */
using System;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintClearancesMatrixScope
    {
        Guid ObjectId { get; }
        Guid ConstraintObjectId { get; }
        bool IsPredefined();
    }
}
