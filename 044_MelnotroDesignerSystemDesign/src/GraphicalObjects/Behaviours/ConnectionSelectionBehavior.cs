/*
 * Supplies the group-selection rule for connection items: it decides whether selecting or
 * unselecting one part of a connection carries over to another part. Only pairs of connection
 * items can be grouped.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class ConnectionSelectionBehavior : GroupSelectionBehavior
    {
        public ConnectionSelectionBehavior() : base(IsSelectionGroup)
        {
        }

        private static GroupSelectionResult IsSelectionGroup(DrawingDocumentItem original, DrawingDocumentItem item, bool isSelected)
        {
            if (!(original is ConnectionDocumentItemBase) || !(item is ConnectionDocumentItemBase))
                return GroupSelectionResult.NotInGroup;

            ConnectionDocumentItemBase selectedItem = (ConnectionDocumentItemBase) original;

            // Closed and open end points never pull other parts of their connection into the
            // selection.
            if (selectedItem is ConnectionPointDocumentItem {IsClosedEnd: true} or ConnectionPointDocumentItem {IsOpenEnd: true})
                return GroupSelectionResult.NotInGroup;

            ConnectionDocumentItemBase candidate = (ConnectionDocumentItemBase) item;

            if (selectedItem.ConnectionGroup != candidate.ConnectionGroup)
                return GroupSelectionResult.NotInGroup;
            
            // When the start of a branch that also has other module entries is being selected,
            // only parts on that same branch come out Selected and the rest come out Unselected.
            // In every other case the candidate simply follows isSelected.
            if (selectedItem.IsStartOfConnectionBranch()
                && selectedItem.HasModuleEntriesExceptThis()
                && isSelected)
            {
                if (!selectedItem.IsBranchSame(candidate))
                    return GroupSelectionResult.Unselected;
                
                return GroupSelectionResult.Selected;
            }
            
            if (!isSelected)
                return GroupSelectionResult.Unselected;
            
            return GroupSelectionResult.Selected;
        }
    }
}
