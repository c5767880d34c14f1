/*
 * Exposes an expression scope entry as a custom-expression entity under a group name given by the
 * caller. Name and Expression are read from the source on every access, so they follow later
 * changes to it. Group is fixed at construction.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Advanced;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public class CustomExpressionEntityAdapter : BaseEntityAdapter, ICustomExpressionEntity
    {
        private IExpressionScopeData source;

        public CustomExpressionEntityAdapter(string expressionGroup, IExpressionScopeData data) 
            : base(ObjectType.CustomExpression)
        {
            Group = expressionGroup;
            source = data;
        }

        public string Group { get; }
        public string Name => source.Name;
        public string Expression => source.Expression;
    }
}
