/*
 * Brings every layout covering of a harness document in line with an edit action's deleted,
 * re-added and updated objects. Update first indexes each covering's items by unique id, then
 * walks deleted and updated objects to build, per affected covering, a readjustment flag, a set of
 * items to drop and an undo flag; coverings whose own data was updated join with readjustment
 * requested. Each covering is then trimmed between BeginUpdate and EndUpdate, inside a broadcast
 * scope only when it readjusts, and unregistered once empty. Undo flags on containers and
 * coverings are read first and only then reset to false.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Interfaces.Compilation;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

#nullable enable
namespace Melnotro.Har.Base.DesignUtils;

public class HarnessLayoutCoveringUpdater
{
    public void Update(ProcessAction action, Design.HarnessDocument document)
    {
        // Only a harness document owner has coverings to update; any other owner makes the call do
        // nothing.
        if (document.DataObject.GetOwner() is not ISchHarnessDocument schHarnessDocument)
        {
            return;
        }

        var coveredItems = CollectCoveredItems(schHarnessDocument);
        // Per covering: whether its layout needs readjusting, which covered items to drop, and an
        // undo flag copied from a covered container (false for other items).
        var handledLayoutCoverings = new Dictionary<ISchHarnessLayoutCovering, (bool NeedsReadjustment,
            HashSet<ICoveredItem> ItemsToRemove, bool WasUndo)>();
        var containersWithMaybeChangedState = new List<SchBasicContainer>();

        // deleted
        foreach (var d in action.Deleted.Where(d => coveredItems.Keys.Contains(d.GetUniqueId())).ToArray())
        {
            string uniqueId = d.GetUniqueId();

            foreach ((ICoveredItem coveredItem, ISchHarnessLayoutCovering layoutCovering) in coveredItems[uniqueId])
            {
                bool wasUndo = false;
                if (coveredItem.GetState_GraphicalObject() is SchBasicContainer container)
                {
                    wasUndo = container.WasUndo;
                    containersWithMaybeChangedState.Add(container);
                }

                if (!handledLayoutCoverings.TryGetValue(layoutCovering, out (bool NeedsReadjustment,
                        HashSet<ICoveredItem> ItemsToRemove, bool WasUndo) value))
                {
                    value = (false, new HashSet<ICoveredItem>(), wasUndo);
                    handledLayoutCoverings.Add(layoutCovering, value);
                }

                // An added object with the same unique id decides the case: none means the item
                // leaves the covering; a different instance means it was recreated and stays; the
                // same instance in both lists asks for nothing. The first two cases request
                // readjustment only when the action also added or updated something, so deleting
                // covered wire W alone gives (false, {W's item}, …), while deleting W with one
                // update gives (true, {W's item}, …).
                ISchDataObject? o = action.Added.Find(dataObject => dataObject.GetUniqueId() == uniqueId);
                bool needsReadjustment;
                if (o == null)
                {
                    value.ItemsToRemove.Add(coveredItem);
                    needsReadjustment = action.Added.Count > 0 || action.Updated.Count > 0;
                }
                else if (o != d)
                {
                    needsReadjustment = action.Added.Count > 0 || action.Updated.Count > 0;
                }
                else
                {
                    needsReadjustment = false;
                }

                // The tuple is a copy, so its flags must be written back; readjustment is combined
                // with OR across items, and the undo flag becomes the current item's.
                handledLayoutCoverings[layoutCovering] = (value.NeedsReadjustment || needsReadjustment,
                    value.ItemsToRemove, wasUndo);
            }
        }

        // updated
        foreach (string uniqueId in action.Updated.Select(dataObject => dataObject.GetUniqueId())
                     .Where(uniqueId => coveredItems.Keys.Contains(uniqueId))
                     .ToArray())
        {
            foreach ((ICoveredItem coveredItem, ISchHarnessLayoutCovering layoutCovering) in coveredItems[uniqueId])
            {
                bool wasUndo = false;
                if (coveredItem.GetState_GraphicalObject() is SchBasicContainer container)
                {
                    wasUndo = container.WasUndo;
                    containersWithMaybeChangedState.Add(container);
                }

                // An update cancels a pending removal of the same item, so an object both deleted
                // and updated in one action stays covered; a covering first met here starts with
                // no readjustment and nothing to remove.
                if (!handledLayoutCoverings.TryGetValue(layoutCovering, out var value))
                {
                    value = (false, new HashSet<ICoveredItem>(), wasUndo);
                    handledLayoutCoverings.Add(layoutCovering, value);
                }
                else
                {
                    value.ItemsToRemove.Remove(coveredItem);
                }
            }
        }

        // update layout coverings
        var robotManager = Sch.Base.Utils.IoCProvider.ResolveOptional<IRobotManager>();
        // Taken before coverings reached only through their own updated data are added; those
        // always carry an empty removal set, so they could not change it.
        bool existsAtLeastOneCoveredAreaWithItemsToRemove = handledLayoutCoverings.Any(pair => pair.Value.ItemsToRemove.Count > 0);

        // handling layout covering changes FROM DO
        foreach (var dataLayoutCovering in action.Updated.OfType<ISchDataHarnessLayoutCovering>())
        {
            if (dataLayoutCovering.GetOwner() is not ISchHarnessLayoutCovering layoutCovering)
            {
                continue;
            }

            // A covering already in the map through its items keeps its collected entry; otherwise
            // it is handled with readjustment requested and nothing to remove.
            if (!handledLayoutCoverings.ContainsKey(layoutCovering))
            {
                handledLayoutCoverings[layoutCovering] = (true, new HashSet<ICoveredItem>(), false);
            }
        }

        // The undo flags now live in the entries, so clearing them here loses nothing and the next
        // action starts from false.
        foreach (var container in containersWithMaybeChangedState)
        {
            container.WasUndo = false;
        }

        // handling layout covering changes FROM REDO
        foreach (var pair in handledLayoutCoverings)
        {
            var key = (SchHarnessLayoutCovering)pair.Key;
            var (needsReadjustment, removedItems, wasUndo) = pair.Value;

            // Readjusting and broadcasting need neither the covering nor its covered container to
            // come from an undo, and the covering's own data must not be among the updates, so a
            // covering reached only through updated data gets needsReadjustment true but
            // performReadjustment false.
            bool performReadjustment = !key.WasUndo && !wasUndo && !action.Updated.Contains(key.GetSchDataObject());
            key.WasUndo = false;
            using (performReadjustment
                       ? robotManager.CreateBroadcastModifyScope(key)
                       : default)
            {
                // EndUpdate sits in finally so the update is ended even if removing items throws.
                key.BeginUpdate();
                try
                {
                    foreach (var coveredItem in removedItems)
                    {
                        key.RemoveItem(coveredItem);
                    }

                    // The second argument is true only when this covering readjusts, at least one
                    // handled covering has items to remove, and more than one covering was
                    // handled.
                    key.RemoveUnnecessaryItemsExt(
                        needsReadjustment,
                        performReadjustment && existsAtLeastOneCoveredAreaWithItemsToRemove && handledLayoutCoverings.Count > 1,
                        action.Added,
                        action.Updated,
                        action.Deleted,
                        removedItems);
                }
                finally
                {
                    key.EndUpdate();
                }
            }

            if (key.GetState_ItemsCount() == 0)
            {
                schHarnessDocument.I_UnRegisterFromDocument(key);
            }
        }
    }

    /// <summary>
    /// Maps each covered item's unique id to every (item, covering) pair that holds it, so an item
    /// shared by two coverings yields a two-entry list; coverings are found by a deep iteration
    /// over harness covering objects.
    /// </summary>
    private static Dictionary<string, List<(ICoveredItem coveredItem, ISchHarnessLayoutCovering coveringArea)>> CollectCoveredItems(
        ISchHarnessDocument document)
    {
        var coveredItems = new Dictionary<string, List<(ICoveredItem, ISchHarnessLayoutCovering)>>();
        var schIterator = new SchIterator(document, RT_SchDataModel.TLookupDepth.eDeepLookupDepth, Rt_Schematic.TObjectId.eHarnessCovering);
        foreach (var harnessLayoutCovering in schIterator.GetObjects<ISchHarnessLayoutCovering>())
        {
            int itemsCount = harnessLayoutCovering.GetState_ItemsCount();

            for (int itemIndex = 0; itemIndex < itemsCount; itemIndex++)
            {
                var coveredItem = harnessLayoutCovering.GetState_Item(itemIndex);
                string uniqueId = coveredItem.GetState_UniqueId();

                if (!coveredItems.TryGetValue(uniqueId, out var value))
                {
                    value = [];
                    coveredItems.Add(uniqueId, value);
                }

                value.Add((coveredItem, harnessLayoutCovering));
            }
        }

        return coveredItems;
    }
}
