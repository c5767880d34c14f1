/*
 * Presents a design entity, registered under key 1, as a flattened list of rule-column groups and
 * children plus its validation conclusion. Both lists are built on first read and cached. It also
 * forwards the default-rule-values switch and brackets group updates with the entity's column
 * update calls.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions.Integrations.IppIntegrations.Design;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel.Wrappers;
using InteractiveProperties.Providers.CM.DataModel.Wrappers;
using IRuleColumnWrapper = Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel.Wrappers.IRuleColumnWrapper;

namespace Melnotro.Designer.InteractiveProperties.Providers.CM.DataModel
{
    public class DesignDataObject : BaseCmDataObject
    {
        private IRuleColumnWrapper[] columns;

        private IValidationWrapper[] validationConclusion;

        public DesignDataObject()
        { }

        public DesignDataObject(IDesignEntity parentObject, IDataObjectHelper dataObjectHelper)
            : base(parentObject, dataObjectHelper)
        { }

        protected IDesignEntity ParentObject => base.ParentObject as IDesignEntity;


        public override int ObjectId => 1;

        /// <summary>
        /// Cached after the first read, so wrapper state such as expansion survives repeated reads,
        /// but columns added to the entity later are not reflected.
        /// </summary>
        public IRuleColumnWrapper[] Columns => columns ?? (columns = GetRuleColumns());

        public bool ShowDefaultRuleValues
        {
            get { return ParentObject?.ShowDefaultRuleValues ?? false; }
            set
            {
                // Without an entity the value is dropped; the setter raises no property-changed
                // notification in either case.
                if (ParentObject != null)
                    ParentObject.ShowDefaultRuleValues = value;
            }
        }

        /// <summary>
        /// Uses the same flattening as the validation rows, with each group wrapper placed before
        /// its children; groups with three and two children give seven entries. The group
        /// constructor expands each group, so its children start shown.
        /// </summary>
        private IRuleColumnWrapper[] GetRuleColumns()
        {
            var result = new List<IRuleColumnWrapper>();

            foreach (var groupColumn in ParentObject?.Columns ?? new IColumnGroupRuleEntity[0])
            {
                List<RuleColumnWrapper> childrenColumns = new List<RuleColumnWrapper>();

                foreach (var childColumn in groupColumn.ChildrenColumns)
                {
                    RuleColumnWrapper childWrapper = new RuleColumnWrapper(childColumn);
                    
                    childrenColumns.Add(childWrapper);
                }

                RuleColumnWrapper groupWrapper = new RuleColumnWrapper(groupColumn, childrenColumns.ToArray());

                result.Add(groupWrapper);
                result.AddRange(childrenColumns);
            }

            return result.ToArray();
        }

        /// <summary>
        /// This override and EndGroupUpdate do nothing when the entity is missing.
        /// </summary>
        public override void BeginGroupUpdate()
        {
            ParentObject?.BeginUpdateColumns();
        }

        public override void EndGroupUpdate()
        {
            ParentObject?.EndUpdateColumns();
        }

        public IValidationWrapper[] ValidationConclusion => validationConclusion ?? (validationConclusion = GetValidationConclusion(ParentObject?.ValidationConclusion));
    }
}
