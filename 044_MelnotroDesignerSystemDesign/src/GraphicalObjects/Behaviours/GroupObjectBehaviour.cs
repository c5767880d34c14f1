/*
 * Marks an item as a member of a named group. The group name and item type are fixed, while the
 * identifier is a delegate evaluated on every call, so the identifier can change over time. The
 * container is set only through InitializeContainer.
 */
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours
{
    public class GroupObjectBehaviour : IBehaviour
    {
        public GroupObjectBehaviour(Func<string> groupIdentifier, string groupName, DrawingDocumentItemType itemType)
        {
            this.ItemType = itemType;
            this.GroupIdentifier = groupIdentifier;
            this.GroupName = groupName;
        }

        public DrawingDocumentItem Container { get; private set; }

        public Func<string> GroupIdentifier { get; }

        public string GroupName { get; }

        public IGroupObject GroupObject { get; set; }

        public DrawingDocumentItemType ItemType { get; }

        public void InitializeContainer(DrawingDocumentItem container)
        {
            this.Container = container;
        }
    }
}
