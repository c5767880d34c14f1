/*
 * Constraint node tied to a pin and a component by unique ids, with a from-to index, role and
 * order id.
 */
using System;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintNode
    {
        Guid ObjectId { get; }
        string PinUniqueId { get; }
        string ComponentUniqueId { get; }
        int FromToIndex { get; }
        TConstraintFromToRole FromToRole { get; }
        int FromToOrderId { get; }
    }
}
