/*
 * Attaches any deserialized drawing item to its parent, taken from the id-keyed cache, and accepts
 * every data object.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.Services.Serialization.Binders
{
    public class DrawingDocumentBinder : IBinder
    {
        public bool CanBind(DrawingDocumentItemData dataObject)
        {
            return true;
        }

        public void Bind(DrawingDocumentItemData dataObject, Dictionary<int, DrawingDocumentItem> itemsCache)
        {
            if (dataObject.ParentId is > 0)
            {
                var childItem = itemsCache[dataObject.Id];
                // The as cast gives null when the cached parent is not an items host, and Parent
                // is then set to null.
                var parent = itemsCache[dataObject.ParentId.Value] as ItemsHostDrawingDocumentItem;

                if (parent != null)
                {
                    // Child invalidation stays frozen only while this single child is added.
                    parent.FreezeInvalidateChildren = true;
                    parent.AddChild(childItem);
                    parent.FreezeInvalidateChildren = false;
                }

                childItem.Parent = parent;
            }
        }
    }
}
