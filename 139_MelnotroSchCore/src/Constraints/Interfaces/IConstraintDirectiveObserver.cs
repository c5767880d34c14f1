/*
 * Exposes the unique ids of the directive parameters an object observes.
 */
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintDirectiveObserver
    {
        IEnumerable<string> ObservedDirectiveParamsUniqueIds { get; }
    }
}
