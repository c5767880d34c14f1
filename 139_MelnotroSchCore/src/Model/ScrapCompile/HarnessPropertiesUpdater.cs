/*
 * Recomputes harness properties (type, inferred flag, harness-object flag and, for ports and sheet
 * entries, color) for ports, sheet entries and harness entries that a set of edits may affect. It
 * writes back only the values that differ and reports the id of each object it changed. Update
 * drives a lazy enumeration from GetObjectsToAnalyze, which gathers candidates from the executor's
 * recorded changes, from signal harnesses that were changed or deleted, and from objects affected
 * by compile masks. Two local lists, shared across all sources, stop any object from being yielded
 * twice and any signal harness link from being walked twice.
 */
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Layer2Base.Design;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Model.ScrapCompile;
public static class HarnessPropertiesUpdater
{
    /// <summary>
    /// Candidates are produced lazily, so each one is recalculated as it is reached. The callback
    /// fires only for objects where at least one stored property actually changed.
    /// </summary>
    public static void Update(SchematicData schematic, CommandExecutor executor, IReadOnlyList<Layer2Id> compileMasksAffectedObjectsIds, ConnectionLinker? oldConnectionLinker, Action<Layer2Id> addUpdatedObjectId)
    {
        foreach (var coreObject in GetObjectsToAnalyze(schematic, executor, compileMasksAffectedObjectsIds, oldConnectionLinker))
        {
            if (coreObject is Port port && Update(port, schematic))
            {
                addUpdatedObjectId(port.Id);
            }
            else if (coreObject is SheetEntry sheetEntry && Update(sheetEntry, schematic))
            {
                addUpdatedObjectId(sheetEntry.Id);
            }
            else if (coreObject is HarnessEntry harnessEntry && Update(harnessEntry, schematic))
            {
                addUpdatedObjectId(harnessEntry.Id);
            }
        }
    }

    /// <summary>
    /// Yields candidates in a fixed order: changed ports, then entries of changed sheet symbols,
    /// then entries of changed harness connectors, then objects reached through changed or deleted
    /// signal harnesses, and finally objects affected by compile masks. Earlier sources win the
    /// deduplication.
    /// </summary>
    private static IEnumerable<CoreObject> GetObjectsToAnalyze(SchematicData schematic, CommandExecutor executor, IReadOnlyList<Layer2Id> compileMasksAffectedObjectsIds, ConnectionLinker? oldConnectionLinker)
    {
        List<Layer2Id>? returnedObjectsIds = null;
        // Returns true only the first time an id is seen, so callers yield on true. The list is
        // created on first use, and Contains is a linear scan, so the cost grows quadratically
        // with the number of candidates.
        bool AddIfNotExists(Layer2Id objectId)
        {
            returnedObjectsIds ??= new List<Layer2Id>();
            if (!returnedObjectsIds.Contains(objectId))
            {
                returnedObjectsIds.Add(objectId);
                return true;
            }
            return false;
        }

        // Deleted changes are skipped because those objects are no longer in the schematic and
        // have nothing to update.
        foreach (var port in executor.GetChanges<Port>(change => !change.IsDeleted).Select(change => change.GetObject()))
        {
            if (AddIfNotExists(port.Id))
            {
                yield return port;
            }
        }

        foreach (var sheetEntry in executor.GetChanges<SheetSymbol>(change => !change.IsDeleted).SelectMany(change => change.GetObject().GetSheetEntries()))
        {
            if (AddIfNotExists(sheetEntry.Id))
            {
                yield return sheetEntry;
            }
        }

        foreach (var harnessEntry in executor.GetChanges<HarnessConnector>(change => !change.IsDeleted).SelectMany(change => change.GetObject().GetHarnessEntries()))
        {
            if (AddIfNotExists(harnessEntry.Id))
            {
                yield return harnessEntry;
            }
        }

        List<Layer2Id>? processedSignalHarnessLinksIds = null;
        // Serves as both filter and record: passing it as the predicate means a link is marked as
        // visited the moment it is first checked. A link walked here is therefore skipped when the
        // compile-mask pass reaches it later.
        bool AddSignalHarnessLinkIfNotExists(Layer2Id signalHarnessLinkId)
        {
            processedSignalHarnessLinksIds ??= new List<Layer2Id>();
            if (!processedSignalHarnessLinksIds.Contains(signalHarnessLinkId))
            {
                processedSignalHarnessLinksIds.Add(signalHarnessLinkId);
                return true;
            }
            return false;
        }

        foreach (var signalHarnessChange in executor.GetChanges<SignalHarness>())
        {
            var signalHarness = signalHarnessChange.GetObject();
            // Used only in the deleted branch. It keeps the deleted harness's own id out of the
            // list of old connections being revisited.
            Func<Layer2Id, bool> shouldSignalHarnessLinkBeProcessed = signalHarnessId => signalHarnessId != signalHarness.Id;

            if (!signalHarnessChange.IsDeleted)
            {
                // A surviving harness is resolved through the current linker, and every object on
                // its link is a candidate.
                foreach (var coreObject in GetObjectsToAnalyze(signalHarness.Id, schematic, AddSignalHarnessLinkIfNotExists).Where(objectToAnalyze => AddIfNotExists(objectToAnalyze.Id)))
                {
                    yield return coreObject;
                }
                continue;
            }

            // A deleted harness has no link in the current linker, so the linker from before the
            // edit supplies the ids it used to connect. Those ids are then looked up in the
            // current schematic. oldConnectionLinker must be non-null whenever a deleted signal
            // harness change exists; otherwise this line throws NullReferenceException.
            var deletedSignalHarnessLink = oldConnectionLinker!.GetConnectionLink(signalHarness.Id);
            foreach (var coreObject in deletedSignalHarnessLink.GetConnectionsIds().Where(shouldSignalHarnessLinkBeProcessed).SelectMany(connectionId => GetObjectsToAnalyze(connectionId, schematic, AddSignalHarnessLinkIfNotExists).Where(objectToAnalyze => AddIfNotExists(objectToAnalyze.Id))))
            {
                yield return coreObject;
            }
        }

        // Runs last and shares both visited lists, so links and objects already handled above are
        // skipped.
        foreach (var coreObject in GetObjectsToAnalyze(schematic, compileMasksAffectedObjectsIds, AddSignalHarnessLinkIfNotExists))
        {
            if (AddIfNotExists(coreObject.Id))
            {
                yield return coreObject;
            }
        }
    }

    /// <summary>
    /// Maps each affected id to its object. A signal harness is expanded to the ports and entries
    /// on its link. A harness connector output is followed to the signal harness it connects to.
    /// Ports and entries are yielded directly, and anything else is ignored.
    /// </summary>
    private static IEnumerable<CoreObject> GetObjectsToAnalyze(SchematicData schematic, IReadOnlyList<Layer2Id> compileMasksAffectedObjectsIds, Func<Layer2Id, bool> shouldSignalHarnessLinkBeProcessed)
    {
        foreach (var coreObject in compileMasksAffectedObjectsIds.Select(compileMasksAffectedObjectId => schematic.GetCoreObject(compileMasksAffectedObjectId)))
        {
            if (coreObject is SignalHarness signalHarness)
            {
                foreach (var subCoreObject in GetObjectsToAnalyze(signalHarness.Id, schematic, shouldSignalHarnessLinkBeProcessed))
                {
                    yield return subCoreObject;
                }
            }
            else if (coreObject is HarnessConnectorOutput harnessConnectorInput)
            {
                var connectedObjectId = harnessConnectorInput.GetConnectionId();
                // An output with no connection has no harness to expand.
                if (connectedObjectId == Layer2Id.Empty)
                {
                    continue;
                }
                // Only a connection to a signal harness leads to further candidates; any other
                // connected object is dropped.
                if (schematic.GetObject(connectedObjectId) is not SignalHarness unMaskedSignalHarness)
                {
                    continue;
                }
                foreach (var subCoreObject in GetObjectsToAnalyze(unMaskedSignalHarness.Id, schematic, shouldSignalHarnessLinkBeProcessed))
                {
                    yield return subCoreObject;
                }
            }
            else if (coreObject is Port or SheetEntry or HarnessEntry)
            {
                yield return coreObject;
            }
        }
    }
    /// <summary>
    /// Yields nothing if the id has no link in the current linker or the predicate rejects the
    /// link. The predicate receives the link's id, not the id passed in. Pins owned by a port yield
    /// the port, and entry pins yield the entry unless it is a harness connector output. Masked
    /// objects are never yielded.
    /// </summary>
    private static IEnumerable<CoreObject> GetObjectsToAnalyze(Layer2Id signalHarnessId, SchematicData schematic, Func<Layer2Id, bool> shouldSignalHarnessLinkBeProcessed)
    {
        if (schematic.GetConnectionLinker().TryGetConnectionLink(signalHarnessId, out var signalHarnessLink) && shouldSignalHarnessLinkBeProcessed(signalHarnessLink.Id))
        {
            // Disposing the scope at the end of iteration returns the pooled objects used while
            // collecting pins. Disposing the iterator early also triggers this.
            using var scope = new PooledObjectsReturnScope();
            foreach (var connectedPin in signalHarnessLink.GetConnectedPins(schematic, in scope))
            {
                if (connectedPin.OwnerObject is Port port)
                {
                    if (!schematic.IsMasked(port))
                    {
                        yield return port;
                    }
                }
                else if (connectedPin is BasicEntry entry && entry is not HarnessConnectorOutput && !schematic.IsMasked(entry))
                {
                    yield return entry;
                }
            }
        }
    }

    /// <summary>
    /// Returns false without touching anything if the owner is not an ISchPort. The type is
    /// compared case-insensitively, so a calculated "Bus" against a stored "bus" counts as no
    /// change and keeps the stored casing.
    /// </summary>
    private static bool Update(Port port, SchematicData schematic)
    {
        if ((port.SchData.GetOwner() as ISchPort) is not { } schPort)
        {
            return false;
        }

        var changesMade = false;
        var harnessProperties = HarnessPropertiesCalculator.Calculate(port, schematic);
        if (!harnessProperties.HarnessType.Equals(schPort.GetState_HarnessType(), StringComparison.OrdinalIgnoreCase))
        {
            schPort.SetState_HarnessType(harnessProperties.HarnessType);
            changesMade = true;
        }
        if (harnessProperties.IsInferred != schPort.GetState_HarnessTypeInferred())
        {
            schPort.SetState_HarnessTypeInferred(harnessProperties.IsInferred);
            changesMade = true;
        }
        if (harnessProperties.IsHarnessObject != schPort.GetState_IsHarnessObject())
        {
            schPort.SetState_IsHarnessObject(harnessProperties.IsHarnessObject);
            changesMade = true;
        }
        if (harnessProperties.HarnessColor != schPort.GetState_HarnessColor())
        {
            schPort.SetState_HarnessColor(harnessProperties.HarnessColor);
            changesMade = true;
        }

        // Invalidation runs once, however many of the four properties changed.
        if (changesMade)
        {
            schPort.GraphicallyInvalidate();
        }

        return changesMade;
    }
    /// <summary>
    /// Follows the same steps as the port overload, but for an owner of type ISchSheetEntry.
    /// </summary>
    private static bool Update(SheetEntry sheetEntry, SchematicData schematic)
    {
        if ((sheetEntry.SchData.GetOwner() as ISchSheetEntry) is not { } schSheetEntry)
        {
            return false;
        }

        var changesMade = false;
        var harnessProperties = HarnessPropertiesCalculator.Calculate(sheetEntry, schematic);
        if (!harnessProperties.HarnessType.Equals(schSheetEntry.GetState_HarnessType(), StringComparison.OrdinalIgnoreCase))
        {
            schSheetEntry.SetState_HarnessType(harnessProperties.HarnessType);
            changesMade = true;
        }
        if (harnessProperties.IsInferred != schSheetEntry.GetState_HarnessTypeInferred())
        {
            schSheetEntry.SetState_HarnessTypeInferred(harnessProperties.IsInferred);
            changesMade = true;
        }
        if (harnessProperties.IsHarnessObject != schSheetEntry.GetState_IsHarnessObject())
        {
            schSheetEntry.SetState_IsHarnessObject(harnessProperties.IsHarnessObject);
            changesMade = true;
        }
        if (harnessProperties.HarnessColor != schSheetEntry.GetState_HarnessColor())
        {
            schSheetEntry.SetState_HarnessColor(harnessProperties.HarnessColor);
            changesMade = true;
        }

        if (changesMade)
        {
            schSheetEntry.GraphicallyInvalidate();
        }

        return changesMade;
    }
    /// <summary>
    /// Same pattern, but only type, inferred flag and harness-object flag are synchronized; color
    /// is neither compared nor written for harness entries.
    /// </summary>
    private static bool Update(HarnessEntry harnessEntry, SchematicData schematic)
    {
        if ((harnessEntry.SchData.GetOwner() as ISchHarnessEntry) is not { } schHarnessEntry)
        {
            return false;
        }

        var changesMade = false;
        var harnessProperties = HarnessPropertiesCalculator.Calculate(harnessEntry, schematic);
        if (!harnessProperties.HarnessType.Equals(schHarnessEntry.GetState_HarnessType(), StringComparison.OrdinalIgnoreCase))
        {
            schHarnessEntry.SetState_HarnessType(harnessProperties.HarnessType);
            changesMade = true;
        }
        if (harnessProperties.IsInferred != schHarnessEntry.GetState_HarnessTypeInferred())
        {
            schHarnessEntry.SetState_HarnessTypeInferred(harnessProperties.IsInferred);
            changesMade = true;
        }
        if (harnessProperties.IsHarnessObject != schHarnessEntry.GetState_IsHarnessObject())
        {
            schHarnessEntry.SetState_IsHarnessObject(harnessProperties.IsHarnessObject);
            changesMade = true;
        }

        if (changesMade)
        {
            schHarnessEntry.GraphicallyInvalidate();
        }

        return changesMade;
    }
}
