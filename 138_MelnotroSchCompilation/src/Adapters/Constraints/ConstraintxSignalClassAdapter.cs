/*
 * Groups pin-pair adapters under a named xSignal class. The ConstraintClassAdapter base supplies
 * the member list and the shared add and remove flow. This type fills in the type check, the
 * editor calls that link or unlink a pin pair, and the scope expression. Every instance is created
 * with isPredefined set to false. Registration writes the class with its pin-pair ids, and
 * registers the members as well only when the editor returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class ConstraintxSignalClassAdapter : ConstraintClassAdapter, ISchConstraintxSignalClass
    {
        public ConstraintxSignalClassAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string className)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, className, false)
        {
        }

        public override string GetScopeExpression()
        {
            return RuleScopesNamesUtils.ForxSignalClass(GetName());
        }

        public override void RegisterObjectInConstraintsData()
        {
            // The id getter is passed as a delegate, so the editor sees the member list as it
            // stands when it enumerates the ids.
            if (this.ConstraintsDataEditor.AddConstraintxSignalClassIfDoesNotExist(ObjectId, GetName(), GetConstraintPinPairsIds))
            {
                ConstraintObjectAdapters.ForEach(constraintPinPairAdapter => constraintPinPairAdapter.RegisterObjectInConstraintsData());
            }
        }

        /// <summary>
        /// Changes only the in-memory member list; no editor call and no change callback happen
        /// here.
        /// </summary>
        public void AddConstraintPinPair(ConstraintPinPairAdapter constraintPinPairAdapter)
        {
            ConstraintObjectAdapters.Add(constraintPinPairAdapter);
        }

        public void RemoveConstraintPinPair(ConstraintPinPairAdapter constraintPinPairAdapter)
        {
            ConstraintObjectAdapters.Remove(constraintPinPairAdapter);
        }

        /// <summary>
        /// Only ConstraintPinPairAdapter instances pass. Other objects, including null, give false
        /// with a null out value.
        /// </summary>
        protected override bool IsAdapterOfCorrectType(ISchConstraintObject constraintObject, out ConstraintObjectAdapter constraintObjectAdapter)
        {
            if (constraintObject is ConstraintPinPairAdapter constraintPinPairAdapter)
            {
                constraintObjectAdapter = constraintPinPairAdapter;
                return true;
            }

            constraintObjectAdapter = null;
            return false;
        }

        protected override bool TryAddObjectToConstraintClass(Guid constraintObjectId)
        {
            return ConstraintsDataEditor.AddPinPairToxSignalClass(ObjectId, constraintObjectId);
        }

        protected override bool TryRemoveObjectFromConstraintClass(Guid constraintObjectId)
        {
            return ConstraintsDataEditor.RemovePinPairFromxSignalClass(ObjectId, constraintObjectId);
        }

        private IEnumerable<Guid> GetConstraintPinPairsIds()
        {
            // Filters by type, so only pin-pair adapters in the member list contribute ids.
            return ConstraintObjectAdapters.Where(constraintObjectAdapter => constraintObjectAdapter is ConstraintPinPairAdapter).Select(constraintObjectAdapter => constraintObjectAdapter.ObjectId);
        }
    }
}
