/*
 * Represents a differential-pair class whose directives are the schematic DifferentialPair objects
 * that define it. Names and ids are read from those pairs by index. The defining parameter ids are
 * taken as a separate list from the caller, so its count and order do not have to match the pairs.
 * The read-only check reports true when any pair is owned by a device sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Interfaces.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public sealed class DirectiveConstraintDifferentialPairClassAdapter : ConstraintDifferentialPairClassBaseAdapter, ISchConstraintDirectiveOwner
    {
        private readonly IReadOnlyList<DifferentialPair> ownerDifferentialPairs;
        private readonly IReadOnlyList<string> ownerParametersUniqueIds;

        /// <summary>
        /// Both lists are stored as given, not copied, and nothing here checks that they have the
        /// same length.
        /// </summary>
        public DirectiveConstraintDifferentialPairClassAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string differentialPairClassName, bool isPredefined, IReadOnlyList<DifferentialPair> ownerDifferentialPairs, IReadOnlyList<string> ownerParametersUniqueIds)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, differentialPairClassName, isPredefined)
        {
            this.ownerDifferentialPairs = ownerDifferentialPairs;
            this.ownerParametersUniqueIds = ownerParametersUniqueIds;
        }

        public int GetDirectivesCount()
        {
            return ownerDifferentialPairs.Count;
        }

        public string GetDirectiveName(int index)
        {
            return ownerDifferentialPairs[index].Name;
        }

        public string GetDirectiveUniqueId(int index)
        {
            return ownerDifferentialPairs[index].GetUniqueId();
        }

        /// <summary>
        /// Any owner that is not a SchematicData counts as false, and an empty pair list gives
        /// false.
        /// </summary>
        public bool IsPlacedOnReadOnlyDocument()
        {
            return ownerDifferentialPairs.Any(diffPair => (diffPair.OwnerObject as SchematicData)?.IsDeviceSheet ?? false);
        }

        /// <summary>
        /// Counts the separate id list, not the pairs, so it can differ from GetDirectivesCount.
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
