using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using Melnotro.Designer.SystemDesign.Common.Settings.UserSettings.SubSettings.Common;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Ports;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Routing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Systems;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces.Data;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.Unified.Interfaces.UI.Drawing;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Infrastructure.Commands.Implementation.Commands.MultiCommands;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.Clipboard
{
    [Export(typeof(IClipboardService))]
    public class ClipboardService : IClipboardService
    {
        private const string DrawingItemsDataFormat = "MelnotroSystemDesignItems";

        private const string FileNameParameterName = "__ClipboardSourceFileName";

        private readonly DrawingDocumentItemType[] logicalRootHolders = new DrawingDocumentItemType[]
        {
            DrawingDocumentItemType.Module,
            DrawingDocumentItemType.PowerPort,
            DrawingDocumentItemType.ConnectionGroup
        };

        private readonly DrawingDocumentItemType[] restricted = new DrawingDocumentItemType[]
        {
            DrawingDocumentItemType.Connection,
            DrawingDocumentItemType.ConnectionPoint,
            DrawingDocumentItemType.ConnectionGroup,
        };

        private readonly DrawingDocumentItemType[] parentlessRestricted = new DrawingDocumentItemType[]
        {
            DrawingDocumentItemType.ModuleEntry,
            DrawingDocumentItemType.LinkedProperty
        };

        [Import] private IDataSerializationService dataSerializationService;

        public bool CanPasteFromClipboard(DrawingDocumentPage drawingDocumentPage)
        {
            return System.Windows.Clipboard.ContainsData(DrawingItemsDataFormat);
        }

        /// <summary>
        /// Copies the drawing items on the drawing document to clipboard
        /// </summary>
        /// <param name="itemsToClone"></param>
        public void CopyToClipboard(IEnumerable<DrawingDocumentItem> itemsToClone)
        {
            List<DrawingDocumentItem> cloneCandidates = itemsToClone.ToList();

            // Connections, connection points and connection groups are never copied directly, even
            // if they are selected.
            cloneCandidates = cloneCandidates.Where(i => !restricted.Contains(i.ItemType)).ToList();

            // This must run after the type filter. Module entries and linked properties whose
            // parent is not also being copied are dropped, because the depth ordering needs every
            // parent in the set.
            cloneCandidates = RemoveParentlessItems(cloneCandidates);

            if (!cloneCandidates.Any())
            {
                return;
            }

            const int newId = 0;

            DrawingDocument tempDocument = new DrawingDocument(newId, new LogicalDocument(0))
            {
                DocumentOptions = new DrawingDocumentOptions()
                {
                    LineStyleSettings = new LineStyleSettings()
                }
            };

            // The source file name is stored with the copy so a paste can tell whether it goes
            // back into the same file. The name is taken from the first candidate, which assumes
            // all items come from one document.
            tempDocument.Parameters.Add(new DrawingDocumentParameter()
            {
                Name = FileNameParameterName,
                Value = cloneCandidates.First().Document.FileName
            });

            DrawingDocumentPage tempPage = new DrawingDocumentPage(
                tempDocument.GenItemId())
            {
                Document = tempDocument
            };

            tempDocument.Pages.Add(tempPage);

            var intIdMap = new Dictionary<int, int>();
            var stringIdMap = new Dictionary<string, string>();

            // When copying, logical objects are added to the temporary logical document straight
            // away, with no command.
            foreach (var clone in CloneHelper.CloneItemsToDocument(cloneCandidates, tempDocument, intIdMap, stringIdMap, (obj, doc) => doc.AddItem(obj)))
            {
                if (PatchDependentItemRelationIdsIfNeeded(clone, out bool isDependentItem))
                {
                    tempPage.Add(clone);
                    // Only module, power port and connection group items hold logical roots. Their
                    // logical objects are registered as roots in the temporary logical document,
                    // in addition to the adding done by the callback.
                    if (logicalRootHolders.Contains(clone.ItemType))
                    {
                        tempDocument.LogicalDocument.AddItem(((ILogicalDataHolder)clone).LogicalObject);
                    }
                }
            }

            using (var stream = new MemoryStream())
            {
                dataSerializationService.SaveDocument(tempDocument, stream);

                // The serialized document is stored as a Base64 string under a custom format name.
                // Pasting expects that same format and encoding.
                System.Windows.Clipboard.SetData(DrawingItemsDataFormat, Convert.ToBase64String(stream.ToArray()));
            }
        }

        /// <summary>
        /// Cut the drawing items on the drawing document to clipboard
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="drawingDocumentItems"></param>
        public void CutToClipboard(IDrawingDocumentUI ui, IEnumerable<DrawingDocumentItem> drawingDocumentItems)
        {
            // Copying happens before deleting so the clipboard still holds the items after they
            // are removed. If nothing survives the copy filters, the clipboard is left unchanged
            // but the items are still deleted.
            CopyToClipboard(drawingDocumentItems);

            ui.Actions.DeleteDrawingItems(drawingDocumentItems);
        }

        /// <summary>
        /// Paste the drawing items from the clipboard 
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="targetPage"></param>
        /// <returns></returns>
        public IEnumerable<DrawingDocumentItem> PasteFromClipboard(IDrawingDocumentUI ui, DrawingDocumentPage targetPage)
        {
            // This returns null when the clipboard has no data in this format.
            // CanPasteFromClipboard is the check that should be made first.
            string itemString = (string)System.Windows.Clipboard.GetData(DrawingItemsDataFormat);

            using (var stream = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(stream);

                writer.Write(Convert.FromBase64String(itemString));
                writer.Flush();
                // The stream is rewound so that LoadDocument reads from the start of what was just
                // written.
                stream.Position = 0;

                DrawingDocument tempDocument = dataSerializationService.LoadDocument(stream, true);

                if (tempDocument != null)
                {
                    return PasteItemsFromTempDocument(targetPage, tempDocument);
                }
            }

            return Array.Empty<DrawingDocumentItem>();
        }

        private IEnumerable<DrawingDocumentItem> PasteItemsFromTempDocument(DrawingDocumentPage targetPage, DrawingDocument tempDocument)
        {
            // A clipboard document always holds exactly one page, which is created by
            // CopyToClipboard.
            DrawingDocumentPage tempPage = tempDocument.Pages.First();

            DrawingDocument targetDocument = targetPage.Document;

            // A paste counts as coming from another file when the file name stored at copy time
            // differs from the target's file name.
            bool isTargetDatabaseDocument = tempDocument.Parameters.First(x => x.Name == FileNameParameterName).Value != targetDocument.FileName;

            var intIdMap = new Dictionary<int, int>();
            var stringIdMap = new Dictionary<string, string>();

            List<BaseLogicalObject> logicalRootsToAdd = new List<BaseLogicalObject>();

            // On paste the logical roots are only collected here. They are added later through
            // undoable commands, not straight into the target document.
            IEnumerable<DrawingDocumentItem> clones = CloneHelper.CloneItemsToDocument(tempPage.Items, targetDocument, intIdMap, stringIdMap, (obj, doc) => logicalRootsToAdd.Add(obj));
            //Patch will make sure that the items are added to the page in the right order
            //Parents must be added before child items.

            List<DrawingDocumentItem> itemsToAdd = new List<DrawingDocumentItem>();
            int nonDependentCount = 0;

            foreach (var clone in clones)
            {
                if (PatchDependentItemRelationIdsIfNeeded(clone, out bool isDependentItem))
                {
                    if (isDependentItem)
                    {
                        itemsToAdd.Add(clone);
                    }
                    else
                    {
                        // Non-dependent items go to the front and dependent ones (nets, linked
                        // properties) go to the back, so the things they refer to are added first.
                        // The non-dependent items keep their relative order.
                        itemsToAdd.Insert(nonDependentCount++, clone);
                    }
                }
            }

            MultiCommand multiCommand = new MultiCommand();

            // Logical roots are queued before the drawing items, so the drawing items' logical
            // objects already exist when those items are added. The single MultiCommand makes the
            // whole paste undo as one step.
            multiCommand.AddCommands(logicalRootsToAdd.Select(obj =>
                new AddOrRemoveLogicalItemCommand(targetDocument.LogicalDocument, obj, AddOrRemoveOperation.Add)));
            multiCommand.AddCommands(itemsToAdd.Select(item => new AddOrRemoveDocumentItemCommand(targetPage, item, AddOrRemoveOperation.Add)));

            targetDocument.CommandContext.Execute(multiCommand);

            return itemsToAdd;
        }

        /// <summary>
        /// Fixes up dependent items on clone operation such as linked properties, nets and connection points. 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isDependentItem">true if the item is some sort of an item which needs tp be added to the document</param>
        /// <returns>true if add is needed</returns>
        private bool PatchDependentItemRelationIdsIfNeeded(DrawingDocumentItem item, out bool isDependentItem)
        {
            // Nets, net connections and linked properties count as dependent and go after other
            // items. Every item type currently returns true, so no item is ever skipped.
            isDependentItem = true;

            switch (item.ItemType)
            {
                case DrawingDocumentItemType.Connection:
                case DrawingDocumentItemType.ConnectionGroup:
                case DrawingDocumentItemType.LinkedProperty:
                    {
                        return true;
                    }
                default:
                    {
                        isDependentItem = false;
                        return true;
                    }
            }
        }

        private List<DrawingDocumentItem> RemoveParentlessItems(List<DrawingDocumentItem> drawingDocumentItems)
        {
            List<DrawingDocumentItem> items = drawingDocumentItems.ToList();

            List<DrawingDocumentItem> parentlessItemsToRemove =
                items.Where(item => parentlessRestricted.Contains(item.ItemType) && !items.Contains(item.Parent))
                    .ToList();

            foreach (DrawingDocumentItem parentlessItem in parentlessItemsToRemove)
            {
                items.Remove(parentlessItem);
            }

            return items;
        }
    }

    /// <summary>
    /// Helper class to clone drawing items with their logic objects to a target document.
    /// </summary>
    public static class CloneHelper
    {
        /// <summary>
        /// Clones the given items to the target document.
        /// </summary>
        /// <param name="sourceItems">The items to be cloned.</param>
        /// <param name="targetDocument">The document to which the items will be cloned.</param>
        /// <param name="oldToNewIntIdsMap">A dictionary used to map old item IDs to new item IDs. Might already contain ids from earlier call (to copy whole subtree)</param>
        /// <param name="oldToNewStringIdsMap">A dictionary used to map old element IDs to new element IDs. Might already contain ids from earlier call (to copy whole subtree)</param>
        /// <param name="addLogicalObjectMethod"></param>
        /// <returns>An enumerable collection of cloned items.</returns>
        public static IEnumerable<DrawingDocumentItem> CloneItemsToDocument(IEnumerable<DrawingDocumentItem> sourceItems, DrawingDocument targetDocument, Dictionary<int, int> oldToNewIntIdsMap, Dictionary<string, string> oldToNewStringIdsMap, Action<BaseLogicalObject, LogicalDocument> addLogicalObjectMethod)
        {
            List<DrawingDocumentItem> clonedItems = new List<DrawingDocumentItem>();

            Dictionary<BaseLogicalObject, BaseLogicalObject> oldToNewLogicalObjectMap = new Dictionary<BaseLogicalObject, BaseLogicalObject>();

            // The selection is flattened, so every descendant of a host item gets cloned as well.
            // Distinct stops an item from being cloned twice when it is both selected and the
            // child of a selected host, since a second clone would fail on the duplicate key in
            // the id map.
            List<DrawingDocumentItem> flattendSourceItems = sourceItems
                .RecursiveSelector(item => item is ItemsHostDrawingDocumentItem ? ((ItemsHostDrawingDocumentItem)item).Children : new List<DrawingDocumentItem>())
                .Distinct()
                .ToList();

            // Items are cloned in order of tree depth (roots first), so a parent's clone and its
            // id mapping already exist when the child looks them up. Items that share a depth keep
            // their source order.
            foreach (DrawingDocumentItem item in flattendSourceItems.OrderBy(i => GetDept(flattendSourceItems, i)))
            {
                var clonedItem = CloneItemToDocument(item, targetDocument, oldToNewIntIdsMap, oldToNewLogicalObjectMap, addLogicalObjectMethod);

                // Set the parent id if the item has one
                if (item.Parent != null && oldToNewIntIdsMap.TryGetValue(item.Parent.Id, out var newId))
                {
                    var parentItem = clonedItems.FirstOrDefault(i => i.Id == newId);
                    // Depending on whether the parent of the clonedItem is an ItemsHostDrawingDocumentItem, either add the clonedItem as a child (for flattened tree representations) or set the parent recursively (for hierarchical tree representation). Item clones must be added independent whether the source is a child of the view node, or a child of the logic node
                    if (parentItem is ItemsHostDrawingDocumentItem parentItemsHost)
                    {
                        parentItemsHost.AddChild(clonedItem);
                    }
                    else
                    {
                        clonedItem.Parent = parentItem;
                    }
                }

                clonedItems.Add(clonedItem);

                if (item.ItemType == DrawingDocumentItemType.Note)
                {
                    var sourceNote = (NoteDocumentItem)item;
                    var clonedNote = (NoteDocumentItem)clonedItem;

                    for (int j = 0; j < sourceNote.Elements.Count; j++)
                    {
                        // Note element ids are matched to their clones by position, which assumes
                        // the clone keeps the same element count and order. Add throws if the same
                        // source element id is already in a map that the caller reused.
                        oldToNewStringIdsMap.Add(sourceNote.Elements[j].Id, clonedNote.Elements[j].Id);
                    }
                }
                else if (item.ItemType == DrawingDocumentItemType.ModuleEntry)
                {
                    var moduleEntryClone = (ModuleEntryDocumentItem)clonedItem;

                    var sourceModuleEntry = ((ModuleEntryDocumentItem)item).LogicalObject;

                    var linkedComponent = sourceModuleEntry.LinkedComponent;
                    // The indexer throws if the linked component was not cloned in this call. So
                    // the component's holder has to sit in the same selection and be cloned at a
                    // shallower depth or earlier in the order.
                    var mappedComponent = linkedComponent == null ? null : oldToNewLogicalObjectMap[linkedComponent] as Component;

                    moduleEntryClone.LogicalObject.LinkedComponent = mappedComponent;
                }
            }

            return clonedItems;
        }

        /// <summary>
        /// Calculates deept fo the item in the flat hierarchy
        /// </summary>
        /// <param name="list"></param>
        /// <param name="person"></param>
        /// <returns></returns>
        private static int GetDept(List<DrawingDocumentItem> list, DrawingDocumentItem person)
        {
            if (person.Parent == null)
            {
                return 0;
            }

            // This recurses up the Parent chain and finds each ancestor inside the list. If an
            // ancestor is not in the flattened list, First throws. The flattening step and
            // RemoveParentlessItems are what keep parents in the list.
            return GetDept(list, list.First(p => p == person.Parent)) + 1;
        }

        /// <summary>
        /// Clones a single drawing document item to the target document.
        /// </summary>
        /// <param name="item">The item to be cloned.</param>
        /// <param name="targetDocument">The document to which the item will be cloned.</param>
        /// <param name="oldToNewDrawingItemIdsMap">A dictionary used to map old item IDs to new item IDs.</param>
        /// <param name="oldToNewLogicalObjectMap"></param>
        /// <param name="addLogicalObjectMethod"></param>
        /// <returns>The cloned drawing document item.</returns>
        private static DrawingDocumentItem CloneItemToDocument(DrawingDocumentItem item, DrawingDocument targetDocument, Dictionary<int, int> oldToNewDrawingItemIdsMap, Dictionary<BaseLogicalObject, BaseLogicalObject> oldToNewLogicalObjectMap, Action<BaseLogicalObject, LogicalDocument> addLogicalObjectMethod)
        {
            var targetLogicalDocument = targetDocument.LogicalDocument;

            var clonedItem = item.CloneToDocument(targetDocument);

            // Add throws on a duplicate source id. Because of this, each source item may be cloned
            // only once per id map.
            oldToNewDrawingItemIdsMap.Add(item.Id, clonedItem.Id);

            // Assign the logical object to the cloned item if the item is an ILogicalDataHolder
            if (item is ILogicalDataHolder sourceLogicalDataHolder)
            {
                ((ILogicalDataHolder)clonedItem).LogicalObject = CloneLogicalObjectToDocument(sourceLogicalDataHolder.LogicalObject, targetLogicalDocument, oldToNewLogicalObjectMap, addLogicalObjectMethod);
            }

            if (item.ItemType == DrawingDocumentItemType.LinkedProperty)
            {
                LinkedPropertyDocumentItem linkedPropertyDocItem = (LinkedPropertyDocumentItem)item;
                if (linkedPropertyDocItem.Source != null)
                {
                    ((LinkedPropertyDocumentItem)clonedItem).Source = CloneLogicalObjectToDocument(linkedPropertyDocItem.Source, targetLogicalDocument, oldToNewLogicalObjectMap, addLogicalObjectMethod);
                }
            }

            return clonedItem;
        }

        /// <summary>
        /// Clones a logical object to the target document.
        /// </summary>
        /// <param name="obj">The logical object to be cloned.</param>
        /// <param name="targetDocument">The document to which the object will be cloned.</param>
        /// <param name="oldToNewLogicalObjectMap"></param>
        /// <param name="addMethod"></param>
        /// <returns>The cloned logical object.</returns>
        private static BaseLogicalObject CloneLogicalObjectToDocument(BaseLogicalObject obj, LogicalDocument targetDocument, Dictionary<BaseLogicalObject, BaseLogicalObject> oldToNewLogicalObjectMap, Action<BaseLogicalObject, LogicalDocument> addMethod)
        {
            // Logical objects that several items share are cloned only once. Any later holder
            // reuses the mapped clone, so addMethod runs once per root object.
            if (oldToNewLogicalObjectMap.TryGetValue(obj, out var mappedObject))
            {
                return mappedObject;
            }

            // CloneRecursive also fills the map with the nested objects it clones. Lookups such as
            // the ModuleEntry's linked component depend on that.
            var clonedObject = LogicalObjects.Helpers.CloneHelper.CloneRecursive(obj, targetDocument.GenObjectId, oldToNewLogicalObjectMap);

            addMethod.Invoke(clonedObject, targetDocument);

            return clonedObject;
        }
    }
}
