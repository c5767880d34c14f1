using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.SchIntegrations
{
    internal partial class SchRuleImporterService
    {
        /// <summary>
        /// The differential pair whose positive and negative nets are being attached.
        /// </summary>
        private struct ChangeScopeNetData
        {
            public IScopeData differentialPairScope;
        }
    }
}
