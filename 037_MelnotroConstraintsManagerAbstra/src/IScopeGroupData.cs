using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Abstractions
{
    /// <summary>
    /// A named group of scope objects (nets, classes, a custom from/to pair of expressions).
    /// </summary>
    public interface IScopeGroupData
    {
        string Name { get; set; }
        ScopeGroupType GroupType { get; }
        bool IsClass { get; }
        bool IsSet { get; }
        bool IsCustom { get; }
        bool IsDefault { get; set; }
        bool IsPredefined { get; }
        bool IsAliveOnPcb { get; set; }
        IExpressionScopeData ScopeDataFrom { get; set; }
        IExpressionScopeData ScopeDataTo { get; set; }
    }
}
