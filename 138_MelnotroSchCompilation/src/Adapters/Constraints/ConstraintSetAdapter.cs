/*
 * Wraps one constraint set so it can be exposed through the schematic constraint-set interface.
 * The name, set type and origin board id are fixed at construction and returned unchanged by the
 * getters. Identity and the data editor come from the base adapter.
 */
using RT_Data;
using RT_SchConstraintsManager;
using System;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    public class ConstraintSetAdapter : ConstraintObjectAdapter, ISchConstraintSet
    {
        private readonly string constraintSetName;
        private readonly TConstraintSetType constraintSetType;
        private readonly string originBoardId;

        public ConstraintSetAdapter(
            Guid objectId,
            DocumentFlattenedAdapter ownerDocumentAdapter,
            Core.Constraints.Interfaces.IConstraintsDataEditor constraintsDataEditor,
            Action registerConstraintsDataChange,
            string constraintSetName,
            TConstraintSetType constraintSetType,
            string originBoardId)
            : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
        {
            this.constraintSetName = constraintSetName;
            this.constraintSetType = constraintSetType;
            this.originBoardId = originBoardId;
        }

        /// <summary>
        /// The id is the base ObjectId in Guid's default string format, so adapters built with the
        /// same Guid report the same id.
        /// </summary>
        public string GetUniqueId()
        {
            return ObjectId.ToString();
        }

        public override string GetName()
        {
            return constraintSetName;
        }

        public string GetOriginBoardId()
        {
            return originBoardId;
        }

        /// <summary>
        /// A set has no scope, so this always returns an empty string.
        /// </summary>
        public override string GetScopeExpression()
        {
            return string.Empty;
        }

        public TConstraintSetType GetConstraintSetType()
        {
            return constraintSetType;
        }

        public override void RegisterObjectInConstraintsData()
        {
            // Only the ObjectId and the name reach the editor here; the set type and origin board
            // id are not written.
            ConstraintsDataEditor.AddConstraintSetIfDoesNotExist(ObjectId, constraintSetName);
        }
    }
}
