/*
 * Immutable message describing a group change on one page of a drawing document: the group's key
 * and name, the item type involved, and whether the change is an addition. All seven values come
 * from the constructor and are exposed read-only, so receivers see exactly what the sender built.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Messages
{
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
    using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
    using global::Infrastructure.Messaging.Interfaces;

    public class GroupHostObjectMessage : IMessage
    {
        public GroupHostObjectMessage(object sender, DrawingDocument targetDocument, DrawingDocumentPage targetPage, 
            bool isAdd, string groupKey, string groupName, DrawingDocumentItemType itemType)
        {
            this.TargetDocument = targetDocument;
            this.TargetPage = targetPage; 
            this.Sender = sender;
            this.IsAdd = isAdd;
            this.GroupKey = groupKey;
            this.GroupName = groupName;
            this.ItemType = itemType;
        }

        public DrawingDocumentItemType ItemType { get; }

        public string GroupName { get; }

        public string GroupKey { get; }
    
        /// <summary>
        /// True when the group is being added; false for any other change.
        /// </summary>
        public bool IsAdd { get; }
        
        public object Sender { get; }
        
        public DrawingDocument TargetDocument { get; }
        
        public DrawingDocumentPage TargetPage { get; }
    }
}
