/*
 * Exposes an advanced Constraints Manager entity to the property panel. Its custom expressions
 * become wrappers, its validation conclusion becomes flattened group and child rows, and
 * custom-scope commands are passed through. Both lists are built on first read and cached, so
 * later changes to the entity's collections are not seen by this instance.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Advanced;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.Designer.InteractiveProperties.Contracts;
using InteractiveProperties.Providers.CM.DataModel.Wrappers;
using ICustomExpressionWrapper = Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel.ICustomExpressionWrapper;

namespace Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel
{
    public class AdvancedDataObject : BaseCmDataObject
    {
        private IValidationWrapper[] validationConclusion;

        private ICustomExpressionWrapper[] expressions;

        public AdvancedDataObject()
        { }

        public AdvancedDataObject(IAdvancedEntity parentObject, IDataObjectHelper dataObjectHelper)
            : base(parentObject, dataObjectHelper)
        { }

        protected IAdvancedEntity ParentObject => base.ParentObject as IAdvancedEntity;

        /// <summary>
        /// Key under which the factory matches entities whose entity type casts to 3.
        /// </summary>
        public override int ObjectId => 3;

        public ICustomExpressionWrapper[] Expressions => expressions ?? (expressions = GetExpressions());

        /// <summary>
        /// A null entity or null expression list gives an empty array, which is cached like any
        /// other result.
        /// </summary>
        private ICustomExpressionWrapper[] GetExpressions()
        {
            List<ICustomExpressionWrapper> result = new List<ICustomExpressionWrapper>();

            foreach (var customExpression in ParentObject?.CustomExpressions ?? new ICustomExpressionEntity[0])
            {
                CustomExpressionWrapper wrapper = new CustomExpressionWrapper(customExpression);
                
                result.Add(wrapper);
            }

            return result.ToArray();
        }

        /// <summary>
        /// This and the two scope commands below do nothing when the wrapped object is not an
        /// IAdvancedEntity.
        /// </summary>
        public void OpenCustomScopesManager()
        {
            ParentObject?.OpenCustomScopesManager();
        }

        public void ImportCustomScopes()
        {
            ParentObject?.ImportCustomScopes();
        }

        public void ExportCustomScopes()
        {
            ParentObject?.ExportCustomScopes();
        }

        public IValidationWrapper[] ValidationConclusion => validationConclusion ?? (validationConclusion = GetValidationConclusion(ParentObject?.ValidationConclusion));
    }
}
