/*
 * Routing priority rule data, copyable as IRuleData, that holds one integer priority.
 */
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IRoutingPriorityData : IRuleData, ICopyable<IRuleData>
{
    int RoutingPriority { get; }
}
