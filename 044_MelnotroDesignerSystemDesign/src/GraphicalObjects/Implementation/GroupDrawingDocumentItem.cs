/*
 * Groups the page items that share a key. Membership is not stored; each access scans the page for
 * items whose GroupObjectBehaviour reports this Key. Bounds are the union of the members' bounds,
 * recomputed on every call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public class GroupDrawingDocumentItem : ItemsHostDrawingDocumentItem, IGroupObject
    {
        public GroupDrawingDocumentItem(int id, string key) : base(id)
        {
            Key = key;
        }

        /// <summary>
        /// This is null when there is no page or the page has no items. For a non-null Key, items
        /// without the behaviour drop out, because their null identifier never matches.
        /// </summary>
        public IEnumerable<object> Items => Page?.Items?.Where(item => item.GetBehaviour<GroupObjectBehaviour>()?.GroupIdentifier() == Key);

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.ItemsGroup;

        public string Key { get; }

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // Only the key carries over; members are resolved again from the clone's own page.
            return new GroupDrawingDocumentItem(document.GenItemId(), Key);
        }

        public override Rect GetBounds()
        {
            // Cast throws if a matching page item is not a DrawingDocumentItem.
            var bounds = Items?.Cast<DrawingDocumentItem>().Select(c => c.GetBounds()).ToArray();
            if (bounds is { Length: > 0 })
            {
                var expectedRect = bounds[0];
                for (int i = 1; i < bounds.Length; i++)
                {
                    // Example: (0,0,10,10) and (20,5,10,10) union to (0,0,30,15).
                    expectedRect = Rect.Union(expectedRect, bounds[i]);
                }

                return expectedRect;
            }

            // With no members, a 1x1 rect at the origin is returned instead of an empty rect.
            return new Rect(0, 0, 1, 1);
        }
    }
}
