/*
 * Presents a constraint-set entity, registered under key 2, whose only extra member is its
 * validation conclusion as flattened group and child rows.
 */
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel.Wrappers;
using InteractiveProperties.Providers.CM.DataModel.Wrappers;
using ValidationWrapper = InteractiveProperties.Providers.CM.DataModel.Wrappers.ValidationWrapper;

namespace Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel
{
    public class ConstraintSetDataObject : BaseCmDataObject
    {
        private IValidationWrapper[] validationConclusion;

        public ConstraintSetDataObject()
        { }

        public ConstraintSetDataObject(IConstraintSetEntity parentObject, IDataObjectHelper dataObjectHelper)
            : base(parentObject, dataObjectHelper)
        { }

        protected IConstraintSetEntity ParentObject => base.ParentObject as IConstraintSetEntity;


        public override int ObjectId => 2;
        
        /// <summary>
        /// Built once on first read and cached; a missing entity yields an empty array that stays
        /// cached.
        /// </summary>
        public IValidationWrapper[] ValidationConclusion => validationConclusion ?? (validationConclusion = GetValidationConclusion(ParentObject?.ValidationConclusion));
    }
}
