/*
 * Wraps a constraint that comes from a rule defined by schematic parameter sets, and reports those
 * parameter sets as its directives by index. FromRuleAdapter is the creation path. It copies the
 * rule's kind, name, comment, description, scopes and attributes, and takes the owner object id,
 * document and editor from the owning adapter. Defining-parameter queries always report none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class DirectiveConstraintAdapter : ConstraintAdapter, ISchConstraintDirectiveOwner
    {
        private readonly IReadOnlyList<ParameterSetBase> ownerParameterSets;

        /// <summary>
        /// Comment and description arrive in a different order from the one the base constructor
        /// takes them in. The base receives description before the scopes and comment after them.
        /// </summary>
        protected DirectiveConstraintAdapter(Guid objectId, Guid ownerObjectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, int kind, string name, string comment, string description, string scope1Expression, string scope2Expression, IReadOnlyList<ParameterSetBase> ownerParameterSets, List<string> attributes)
            : base(objectId, ownerObjectId, ownerDocumentAdapter, constraintsDataEditor, kind, name, description, scope1Expression, scope2Expression, comment, attributes)
        {
            this.ownerParameterSets = ownerParameterSets;
        }

        public static DirectiveConstraintAdapter FromRuleAdapter(RuleAdapter ruleAdapter, ConstraintObjectAdapter ownerAdapter, IReadOnlyList<ParameterSetBase> ownerParameterSets)
        {
            // Every call creates a new Guid. The attribute string is split on '|', so "A|B"
            // becomes ["A", "B"] and an empty string becomes a single empty entry.
            return new DirectiveConstraintAdapter(Guid.NewGuid(), ownerAdapter.ObjectId, ownerAdapter.OwnerDocumentAdapter, ownerAdapter.ConstraintsDataEditor, ruleAdapter.DM_RuleKind(), ruleAdapter.DM_RuleName(), ruleAdapter.DM_Comment(), ruleAdapter.DM_Description(), ruleAdapter.DM_Scope1Expression(), ruleAdapter.DM_Scope2Expression(), ownerParameterSets, ruleAdapter.DM_Attributes().Split('|').ToList());
        }

        public int GetDirectivesCount()
        {
            return ownerParameterSets.Count;
        }

        public string GetDirectiveName(int index)
        {
            return ownerParameterSets[index].Name;
        }

        public string GetDirectiveUniqueId(int index)
        {
            return ownerParameterSets[index].GetUniqueId();
        }

        /// <summary>
        /// Gives true when any parameter set is owned by a SchematicData whose IsDeviceSheet is
        /// set. Owners of any other type count as false.
        /// </summary>
        public bool IsPlacedOnReadOnlyDocument()
        {
            return ownerParameterSets.Any(parameterSet => (parameterSet.OwnerObject as SchematicData)?.IsDeviceSheet ?? false);
        }

        /// <summary>
        /// Reports no defining parameters, so GetDefiningParameterUniqueId returns null for every
        /// index.
        /// </summary>
        public int GetDefiningParametersUniqueIdsCount()
        {
            return 0;
        }

        public string GetDefiningParameterUniqueId(int index)
        {
            return null;
        }
    }
}
