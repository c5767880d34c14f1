/*
 * Read-only scope description keyed by a string identity and typed by ScopeType, with an untyped
 * Data payload and a Copy method.
 */
namespace Melnotro.ConstraintsManager.Abstractions.DataModel
{
    public interface IScopeData
    {
        string Identity { get; }

        string Name { get; }
        ScopeType Type { get; }
        bool IsPredefined { get; }
        object Data { get; }
        bool IsAliveOnPcb { get; }

        IScopeData Copy();
    }
}
