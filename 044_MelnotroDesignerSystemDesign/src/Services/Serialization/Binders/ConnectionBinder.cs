/*
 * Links connection-related drawing items to each other after deserialization, using ids stored in
 * the data objects to fetch items from the id-keyed cache. Connection points get their pin and
 * mated point. Connection groups get module entries from the logical document and a designator
 * point. Connections get their two end points. Every referenced item must already be in the cache,
 * because lookups use the dictionary indexer and cast directly to the expected item type.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Serialization.V1;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Services.Serialization.Binders;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.Services.Serialization.Binders
{
    public class ConnectionBinder : IBinder
    {
        public bool CanBind(DrawingDocumentItemData dataObject)
        {
            // Any other data type returns false.
            return dataObject is ConnectionPointDocumentData || dataObject is ConnectionGroupObjectData || dataObject is ConnectionDocumentItemData;
        }

        public void Bind(DrawingDocumentItemData dataObject, Dictionary<int, DrawingDocumentItem> itemsCache)
        {
            // The three type checks are independent, so each check that matches runs its own
            // binding step.
            if (dataObject is ConnectionPointDocumentData connectionPontData)
            {
                BindConnectionPointsData(connectionPontData, itemsCache);
            }

            if (dataObject is ConnectionGroupObjectData connectionGroupData)
            {
                BindConnectionGroupObjectData(connectionGroupData, itemsCache);
            }

            if (dataObject is ConnectionDocumentItemData connectionData)
            {
                BindConnectionData(connectionData, itemsCache);
            }
        }

        private void BindConnectionPointsData(ConnectionPointDocumentData pointData, Dictionary<int, DrawingDocumentItem> itemsCache)
        {
            // The cache indexer throws KeyNotFoundException when the id is absent, and the cast
            // throws when the cached item is of another type.
            var connectionPoint = (ConnectionPointDocumentItem)itemsCache[pointData.Id];

            // A null or non-positive id means no link, so the property is left unchanged.
            if (pointData.PinId is > 0)
            {
                connectionPoint.PinItem = itemsCache[pointData.PinId.Value];
            }

            if (pointData.MatedConnectionPointId is > 0)
            {
                connectionPoint.MatedConnectionPoint = (ConnectionPointDocumentItem)itemsCache[pointData.MatedConnectionPointId.Value];
            }
        }

        private void BindConnectionGroupObjectData(ConnectionGroupObjectData groupData, Dictionary<int, DrawingDocumentItem> itemsCache)
        {
            var connectionGroup = (ConnectionGroupDrawingDocumentItem)itemsCache[groupData.Id];

            if (groupData.ModuleEntryIds is { Length: > 0 })
            {
                foreach (var moduleEntryId in groupData.ModuleEntryIds)
                {
                    // These ids are resolved against the logical document, not the item cache, and
                    // ids that do not resolve to a ModuleEntry are skipped.
                    if (connectionGroup.Document.LogicalDocument.GetItemById(moduleEntryId) is ModuleEntry moduleEntry)
                    {
                        connectionGroup.PlugModuleEntry(moduleEntry);
                    }
                }
            }

            // DesignatorPointId is a plain int here, so zero or below means no designator point.
            if (groupData.DesignatorPointId > 0)
            {
                connectionGroup.DesignatorPoint = (ConnectionPointDocumentItem)itemsCache[groupData.DesignatorPointId];
            }
        }

        private void BindConnectionData(ConnectionDocumentItemData connectionData, Dictionary<int, DrawingDocumentItem> itemsCache)
        {
            var connectionItem = (ConnectionDocumentItem)itemsCache[connectionData.Id];

            // Either end may be unset on its own; each positive id sets only its own end.
            if (connectionData.EndItemId1 is > 0)
            {
                connectionItem.FirstPoint = (ConnectionPointDocumentItem)itemsCache[connectionData.EndItemId1.Value];
            }

            if (connectionData.EndItemId2 is > 0)
            {
                connectionItem.SecondPoint = (ConnectionPointDocumentItem)itemsCache[connectionData.EndItemId2.Value];
            }
        }
    }
}
