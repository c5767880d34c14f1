/*
 * A validation result for one column: its ConclusionKind, plus a method that navigates to the
 * rule.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations
{
    public interface IValidationEntity
    {
        string ColumnName { get; }
        ConclusionKind ConclusionKind { get; }


        void NavigateToRule();
    }
}
