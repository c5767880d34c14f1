namespace Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design
{
    /// <summary>
    /// Levelized property grid root entity
    /// </summary>
    public interface IDesignEntity : IDocumentEntity
    {
        /// <summary>
        /// Used by the grid to set the ShowDefaultRuleValues parameter.
        /// </summary>
        bool ShowDefaultRuleValues { get; set; }

        /// <summary>
        /// Wrap column changes between BeginUpdateColumns and EndUpdateColumns, and always pair the
        /// two calls.
        /// </summary>
        IColumnGroupRuleEntity[] Columns { get; }
        IGroupValidationEntity[] ValidationConclusion { get; }
        void BeginUpdateColumns();

        void EndUpdateColumns();
    }
}
