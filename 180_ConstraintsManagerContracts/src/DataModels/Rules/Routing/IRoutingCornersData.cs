using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// A routing corners rule.
/// </summary>
public interface IRoutingCornersData : IRuleData
{
    RoutingCornerType CornerType { get; }
    LengthValue MinSetBack { get; }
    LengthValue MaxSetBack { get; }
}
