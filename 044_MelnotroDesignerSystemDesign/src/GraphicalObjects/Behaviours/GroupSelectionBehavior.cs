/*
 * Holds the predicate that decides a candidate's GroupSelectionResult from the originally selected
 * item, the candidate and the new selection state; it is fixed at construction.
 */
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class GroupSelectionBehavior : BehaviourBase
    {
        public GroupSelectionBehavior(Func<DrawingDocumentItem, DrawingDocumentItem, bool, GroupSelectionResult> isSelectionGroupPredicate)
        {
            this.IsSelectionGroupPredicate = isSelectionGroupPredicate;
        }

        public Func<DrawingDocumentItem, DrawingDocumentItem, bool, GroupSelectionResult> IsSelectionGroupPredicate { get;private set; }
    }
}
