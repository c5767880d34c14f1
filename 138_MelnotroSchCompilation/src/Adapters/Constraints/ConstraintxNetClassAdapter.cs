/*
 * Groups xNet adapters under a named class. The ConstraintClassAdapter base supplies the member
 * list and the shared add and remove flow. This type fills in the type check, the editor calls
 * that link or unlink an xNet, the scope expression and the matrix item type. Registration writes
 * the class together with the ids of its xNet members, and registers those members as well only
 * when the editor returns true.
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
    public class ConstraintxNetClassAdapter : ConstraintClassAdapter, ISchConstraintxNetClass
    {
        public ConstraintxNetClassAdapter(Guid objectId, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange, string className, bool isPredefined = false)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, className, isPredefined)
        {
        }

        public override string GetScopeExpression()
        {
            return RuleScopesNamesUtils.ForxNetClass(GetName());
        }

        public override uint GetMatrixItemType()
        {
            return (uint)RT_PCB.TMatrixItemType.mXNetClass;
        }

        /// <summary>
        /// Changes only the in-memory member list; no editor call and no change callback are made
        /// here.
        /// </summary>
        public void AddConstraintxNet(ConstraintxNetAdapter constraintxNetAdapter)
        {
            ConstraintObjectAdapters.Add(constraintxNetAdapter);
        }

        public void RemoveConstraintxNet(ConstraintxNetAdapter constraintxNetAdapter)
        {
            ConstraintObjectAdapters.Remove(constraintxNetAdapter);
        }

        public override void RegisterObjectInConstraintsData()
        {
            // The member ids are passed as a delegate, so they are read from
            // ConstraintObjectAdapters when the editor enumerates them.
            if (this.ConstraintsDataEditor.AddConstraintxNetClassIfDoesNotExist(ObjectId, GetName(), GetConstraintxNetsIds))
            {
                ConstraintObjectAdapters.ForEach(constraintxNetAdapter => constraintxNetAdapter.RegisterObjectInConstraintsData());
            }
        }

        /// <summary>
        /// Only ConstraintxNetAdapter instances pass. Anything else, including null, gives false
        /// with a null out value.
        /// </summary>
        protected override bool IsAdapterOfCorrectType(ISchConstraintObject constraintObject, out ConstraintObjectAdapter constraintObjectAdapter)
        {
            if (constraintObject is ConstraintxNetAdapter constraintxNetAdapter)
            {
                constraintObjectAdapter = constraintxNetAdapter;
                return true;
            }

            constraintObjectAdapter = null;
            return false;
        }

        protected override bool TryAddObjectToConstraintClass(Guid constraintObjectId)
        {
            return ConstraintsDataEditor.AddxNetToxNetClass(ObjectId, constraintObjectId);
        }

        protected override bool TryRemoveObjectFromConstraintClass(Guid constraintObjectId)
        {
            return ConstraintsDataEditor.RemovexNetFromxNetClass(ObjectId, constraintObjectId);
        }

        private IEnumerable<Guid> GetConstraintxNetsIds()
        {
            // Filters by type, so only xNet adapters in the member list contribute ids.
            return ConstraintObjectAdapters.Where(adapter => adapter is ConstraintxNetAdapter).Select(adapter => adapter.ObjectId);
        }
    }
}
