using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Advanced;

namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design
{
    /// <summary>
    /// Root entity for the Advanced mode, exposing custom expressions and validation conclusions.
    /// </summary>
    public interface IAdvancedEntity : IDocumentEntity
    {
        /// <summary>
        /// Arrays are snapshots; callers must reread them to see changes.
        /// </summary>
        ICustomExpressionEntity[] CustomExpressions { get; }
        IGroupValidationEntity[] ValidationConclusion { get; }

        /// <summary>
        /// Used by the grid to open Custom Scopes manager.
        /// </summary>
        void OpenCustomScopesManager();
        
        /// <summary>
        /// Used by the grid to execute load Custom Scopes file command.
        /// </summary>
        void ImportCustomScopes();

        /// <summary>
        /// Used by the grid to execute save Custom Scopes file command.
        /// </summary>
        void ExportCustomScopes();
    }

}
