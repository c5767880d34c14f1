/*
 * Exposes a custom scope expression to the host: Group is fixed when the adapter is built, while
 * Name and Expression are read from the wrapped scope data on every access.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Integration.IPP.Pages;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    public class CustomExpressionEntityAdapter : ICustomExpressionEntity
    {
        private IExpressionScopeData source;
        public CustomExpressionEntityAdapter(string expressionGroup, IExpressionScopeData data)
        {
            this.Group = expressionGroup;
            this.source = data;
        }

        public string Group { get; }

        public string Name => source.Name;

        public string Expression => source.Expression;
    }
}
