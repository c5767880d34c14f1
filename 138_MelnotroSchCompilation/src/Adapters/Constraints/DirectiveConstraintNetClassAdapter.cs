/*
 * Represents a net class whose directives are schematic parameter sets. Directive names and ids
 * are read from those sets by index. The defining parameter ids come in as a separate list from
 * the caller, so their count and order need not match the sets. The read-only check reports true
 * when any parameter set is owned by a device sheet.
 */
using Melnotro.Sch.Compilation.Interfaces.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchConstraintsManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public sealed class DirectiveConstraintNetClassAdapter : ConstraintNetClassBaseAdapter, ISchConstraintDirectiveOwner
    {
        private readonly IReadOnlyList<ParameterSetBase> ownerParameterSets;
        private readonly IReadOnlyList<string> ownerParametersUniqueIds;

        /// <summary>
        /// Domain and isPredefined go only to the base, while both lists are stored exactly as
        /// passed.
        /// </summary>
        public DirectiveConstraintNetClassAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string netClassName, TConstraintDomain domain, bool isPredefined, IReadOnlyList<ParameterSetBase> ownerParameterSets, IReadOnlyList<string> ownerParametersUniqueIds)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, netClassName, domain, isPredefined)
        {
            this.ownerParameterSets = ownerParameterSets;
            this.ownerParametersUniqueIds = ownerParametersUniqueIds;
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

        public bool IsPlacedOnReadOnlyDocument()
        {
            // The property pattern matches only a SchematicData whose IsDeviceSheet is true. Any
            // other owner, including null, does not match, and an empty list gives false.
            return ownerParameterSets.Any(parameterSet => parameterSet.OwnerObject is SchematicData { IsDeviceSheet: true });
        }

        /// <summary>
        /// Counts the caller-supplied id list, not the parameter sets.
        /// </summary>
        public int GetDefiningParametersUniqueIdsCount()
        {
            return ownerParametersUniqueIds.Count;
        }

        public string GetDefiningParameterUniqueId(int index)
        {
            return ownerParametersUniqueIds[index];
        }
    }
}
