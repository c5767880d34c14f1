/*
 * Represents a differential-pair constraint whose directives are the schematic DifferentialPair
 * objects that define it. Directive name and id are read from those pairs by index. Each pair's
 * parameter unique id is gathered once at construction to serve as its defining parameter. The
 * read-only check reports true when any of the pairs sits on a device sheet.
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
    public class DirectiveConstraintDifferentialPairAdapter : ConstraintDifferentialPairBaseAdapter, ISchConstraintDirectiveOwner
    {
        private readonly IReadOnlyList<DifferentialPair> ownerDifferentialPairs;
        private readonly IReadOnlyList<string> ownerParametersUniqueIds;

        public DirectiveConstraintDifferentialPairAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string name, ConstraintNetAdapter positiveConstraintNetAdapter, ConstraintNetAdapter negativeConstraintNetAdapter, IReadOnlyList<DifferentialPair> ownerDifferentialPairs)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, name, positiveConstraintNetAdapter, negativeConstraintNetAdapter)
        {
            this.ownerDifferentialPairs = ownerDifferentialPairs;
            // Gathered once, in the same order as the pairs, so defining parameter i belongs to
            // directive i. A pair whose GetDifferentialPairParameter returns null would throw
            // here.
            this.ownerParametersUniqueIds = ownerDifferentialPairs.Select(ownerDiffPair => ownerDiffPair.GetDifferentialPairParameter().GetUniqueId()).ToList();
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

        public bool IsPlacedOnReadOnlyDocument()
        {
            // An owner that is not a SchematicData counts as false. An empty list gives false.
            return ownerDifferentialPairs.Any(diffPair => (diffPair.OwnerObject as SchematicData)?.IsDeviceSheet ?? false);
        }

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
