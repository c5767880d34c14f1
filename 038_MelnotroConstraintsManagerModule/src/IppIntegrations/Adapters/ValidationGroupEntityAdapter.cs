/*
 * Holds one group of validation results: a heading, the conclusion kind and the child validation
 * entities, all fixed at construction.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.Module.IppIntegrations.Adapters
{
    public class ValidationGroupEntityAdapter : BaseEntityAdapter, IGroupValidationEntity
    {
        public ValidationGroupEntityAdapter( string columnName, ConclusionKind conclusionKind, IValidationEntity[] childrenValidations ) : base(ObjectType.Validation)
        {
            ColumnName = columnName;
            ConclusionKind = conclusionKind;
            ChildrenValidations = childrenValidations;
        }

        public string               ColumnName          { get; }
        public IValidationEntity[]  ChildrenValidations { get; }
        public ConclusionKind       ConclusionKind      { get; }

        /// <summary>
        /// The body is empty, so navigation happens only through the child entries, not through the
        /// group itself.
        /// </summary>
        public void NavigateToRule()
        {
        }
    }
}
