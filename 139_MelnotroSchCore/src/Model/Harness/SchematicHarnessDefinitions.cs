/*
 * Keeps the schematic's harness definitions in step with the harness connectors on the sheet and,
 * once file updates are enabled, writes them to the harness file at the storage path.
 * ProcessSchematicChanges works through the executor's connector changes and then its compile-mask
 * changes, all under one lock. It builds a definition per connector from that connector's unmasked
 * entries and queues every harness type that must be rebuilt. The private
 * RefreshHarnessDefinitions merges the per-connector definitions of each queued type and swaps in
 * the new dictionary only if it differs from the current one. Two caches kept across calls hold
 * each connector's last definition and the last recorded masked state of each connector and entry.
 * The public RefreshHarnessDefinitions re-reads locked definitions from storage and lets them
 * override computed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Data.Project.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Model.Harness;

public class SchematicHarnessDefinitions: SchematicHarnessDefinitionsStatic
{
    /// <summary>
    /// Source of masked state, connection links and live schematic objects for every lookup below.
    /// </summary>
    private readonly IMaskingDataProvider dataProvider;
    private readonly SchematicHarnessDefinitionsStorageManager storageManager;
    /// <summary>
    /// Invoked after the definitions are written to storage; the removal callback below receives
    /// the storage path of the deleted file.
    /// </summary>
    private readonly Action notifyAppAboutRefresh;
    private readonly Action<string> notifyAppAboutRemoval;

    /// <summary>
    /// Held by ProcessSchematicChanges and the public RefreshHarnessDefinitions, so their reads and
    /// replacements of the caches and HarnessDefs do not interleave.
    /// </summary>
    private readonly object harnessDefsSyncObject = new();
    /// <summary>
    /// Connector id to the definition last built from it. A null value means the connector is
    /// currently masked, which differs from an absent key (never seen, or deleted). Masked
    /// connectors keep their key so the compile-mask pass still rechecks them.
    /// </summary>
    private readonly Dictionary<Layer2Id, HarnessConnectorDef?> harnessConnectorIdToHarnessDef = new();
    /// <summary>
    /// Masked state last recorded for each connector and each of its entries. It is read with the
    /// indexer, so an id must have been recorded by
    /// UpdateIsMaskedStateOfHarnessConnectorAndItsHarnessEntries before it is looked up.
    /// </summary>
    private readonly Dictionary<Layer2Id, bool> harnessObjectIdToIsMasked = new();

    /// <summary>
    /// False until EnableHarnessFileUpdates. While false, changes still update HarnessDefs, but
    /// nothing is written to or removed from storage.
    /// </summary>
    private bool harnessFileUpdatesEnabled;

    public SchematicHarnessDefinitions(IMaskingDataProvider dataProvider, Func<string> harnessFilePathProvider, Action notifyAppAboutRefresh, Action<string> notifyAppAboutRemoval)
    {
        this.dataProvider = dataProvider;
        storageManager = new SchematicHarnessDefinitionsStorageManager(harnessFilePathProvider);

        // Definitions start as the locked ones read from storage; the connector caches start empty
        // and fill as changes arrive.
        HarnessDefs = storageManager.CollectLockedHarnessDefinitions();

        this.notifyAppAboutRefresh = notifyAppAboutRefresh;
        this.notifyAppAboutRemoval = notifyAppAboutRemoval;
    }

    public override string? GetHarnessFilePath()
    {
        return storageManager.GetStoragePath();
    }

    public override void RefreshHarnessFilePath()
    {
        storageManager.RefreshStoragePath();
    }

    public override void ProcessSchematicChanges(CommandExecutor executor)
    {
        lock (harnessDefsSyncObject)
        {
            // Both lists are created lazily through the ??= lambdas. The lambdas capture these
            // locals, so every call in one pass shares the same two lists, and a pass that queues
            // nothing leaves the types list null and skips the refresh.
            List<Layer2Id>? processedHarnessConnectorsIds = null;
            List<string>? harnessDefsToRefreshTypes = null;

            // A connector reached both directly and through a dependency is rebuilt at most once
            // per pass, because the processed-ids list is checked first.
            foreach (ChangeModel<HarnessConnector>? harnessConnectorChangeModel in executor.GetChanges<HarnessConnector>())
            {
                HarnessConnector harnessConnector = harnessConnectorChangeModel.GetObject();
                if (!harnessConnectorChangeModel.IsDeleted)
                {
                    ProcessHarnessConnectorAdditionOrUpdate(harnessConnector, () => processedHarnessConnectorsIds ??= new List<Layer2Id>(), () => harnessDefsToRefreshTypes ??= new List<string>());
                }
                else
                {
                    ProcessHarnessConnectorDeletion(harnessConnector, () => processedHarnessConnectorsIds ??= new List<Layer2Id>(), () => harnessDefsToRefreshTypes ??= new List<string>());
                }
            }

            // Compile-mask changes can mask or unmask objects without any connector change, so the
            // tracked connectors are rechecked. This runs after the connector changes so that
            // connectors already processed are skipped.
            if (executor.GetChanges<CompileMask>().Any() || executor.GetChanges<CompileMaskCollapsed>().Any())
            {
                ProcessCompileMasksChanges(() => processedHarnessConnectorsIds ??= new List<Layer2Id>(), () => harnessDefsToRefreshTypes ??= new List<string>());
            }
            
            // Storage and the project are touched only when some type was queued and the merged
            // dictionary actually changed.
            if (harnessDefsToRefreshTypes is not null && RefreshHarnessDefinitions(harnessDefsToRefreshTypes))
            {
                UpdateHarnessFileContentIfPossible();
                // The null-conditional skips this when no project is available.
                dataProvider.GetProject()?.HarnessDefinitions.RefreshHarnessDefinitions();
            }
        }
    }
    private void ProcessHarnessConnectorAdditionOrUpdate(HarnessConnector harnessConnector, Func<List<Layer2Id>> processedHarnessConnectorsIdsProvider, Func<List<string>> harnessDefsToRefreshTypesProvider)
    {
        Layer2Id harnessConnectorUniqueId = harnessConnector.Id;
        // Returns early when the id was already handled in this pass. This also ends the recursion
        // through ForceUpdateOfDependentHarnessConnectors when connectors feed each other in a
        // cycle.
        if (!AddProcessedHarnessConnectorIdIfPossible(harnessConnectorUniqueId, processedHarnessConnectorsIdsProvider))
        {
            return;
        }
        
        // The masked cache must be current before it is read on the next line.
        UpdateIsMaskedStateOfHarnessConnectorAndItsHarnessEntries(harnessConnector);

        if (harnessObjectIdToIsMasked[harnessConnectorUniqueId])
        {
            // Newly masked: the old type is queued so it is rebuilt without this connector, and
            // dependents are rechecked. If the cached value was already null, nothing is queued.
            if (harnessConnectorIdToHarnessDef.TryGetValue(harnessConnectorUniqueId, out HarnessConnectorDef? previousHarnessDef) && previousHarnessDef is not null)
            {
                AddHarnessDefToRefreshTypeIfPossible(previousHarnessDef.HarnessType, harnessDefsToRefreshTypesProvider);
                ForceUpdateOfDependentHarnessConnectors(harnessConnector, processedHarnessConnectorsIdsProvider, harnessDefsToRefreshTypesProvider);
            }
            
            harnessConnectorIdToHarnessDef[harnessConnectorUniqueId] = null;
        }
        else
        {
            // Unmasked: a rebuilt definition whose type and ordinal entry list match the cached
            // one means nothing changed, so dependents are left alone.
            HarnessConnectorDef newHarnessDef = CreateHarnessDefinitionFromHarnessConnector(harnessConnector);
            if (harnessConnectorIdToHarnessDef.TryGetValue(harnessConnectorUniqueId, out HarnessConnectorDef? previousHarnessDef)
                && previousHarnessDef is not null
                && newHarnessDef.HarnessType.Equals(previousHarnessDef.HarnessType)
                && HarnessDefinitionsUtils.HarnessDefinitionsEntriesListsEquals(newHarnessDef.Entries, previousHarnessDef.Entries, false, StringComparison.Ordinal))
            {
                return;
            }

            harnessConnectorIdToHarnessDef[harnessConnectorUniqueId] = newHarnessDef;

            AddHarnessDefToRefreshTypeIfPossible(newHarnessDef.HarnessType, harnessDefsToRefreshTypesProvider);
            // The old type is queued as well, because a connector that changed from type "A" to
            // "B" leaves both to rebuild. If the type is the same, the case-insensitive dedup
            // keeps a single entry.
            if (previousHarnessDef is not null)
            {
                AddHarnessDefToRefreshTypeIfPossible(previousHarnessDef.HarnessType, harnessDefsToRefreshTypesProvider);
            }
            ForceUpdateOfDependentHarnessConnectors(harnessConnector, processedHarnessConnectorsIdsProvider, harnessDefsToRefreshTypesProvider);
        }
    }

    private void UpdateIsMaskedStateOfHarnessConnectorAndItsHarnessEntries(HarnessConnector harnessConnector)
    {
        harnessObjectIdToIsMasked[harnessConnector.Id] = dataProvider.IsMasked(harnessConnector);

        foreach (HarnessEntry harnessEntry in harnessConnector.GetHarnessEntries())
        {
            harnessObjectIdToIsMasked[harnessEntry.Id] = dataProvider.IsMasked(harnessEntry);
        }
    }
    
    /// <summary>
    /// Builds one connector's definition from its unmasked entries. An entry gets a nested harness
    /// type only when its link is a signal harness, or when it has no object or only empty
    /// connections; any other link leaves the plain designator.
    /// </summary>
    private HarnessConnectorDef CreateHarnessDefinitionFromHarnessConnector(HarnessConnector harnessConnector)
    {
        HarnessConnectorDef harnessDef = new HarnessConnectorDef(harnessConnector.GetHarnessType(), false);

        // Entries are ordered by X ascending, then Y descending. For example, entries at (10,5),
        // (10,20) and (5,0) come out as (5,0), (10,20), (10,5).
        foreach (HarnessEntry harnessEntry in harnessConnector.GetHarnessEntries().OrderBy(harEntry => harEntry.Location.X).ThenByDescending(harEntry => harEntry.Location.Y))
        {
            if (dataProvider.IsMasked(harnessEntry))
            {
                continue;
            }
            string entryDesignator = harnessEntry.Designator;
            string entryHarnessType = string.Empty;
            ConnectionLink entryConnectionLink = dataProvider.GetConnectionLink(harnessEntry.GetConnectionId());
            // On a signal-harness link, the connected harness type is preferred and the entry's
            // own type is the fallback. For example, "D0" on a link resolving to "Bus" becomes
            // "{D0:Bus}".
            if (entryConnectionLink.Is(ConnectionType.eSignalHarness))
            {
                if (entryConnectionLink.TryGetConnectedHarnessTypeToUse(dataProvider, true, out string? connectionType))
                {
                    entryHarnessType = connectionType;
                }
                else
                {
                    entryHarnessType = harnessEntry.GetHarnessType();
                }
            }
            else if (entryConnectionLink.Is(ConnectionType.eNoObject) || entryConnectionLink.ContainsOnlyEmptyConnections(dataProvider.CoreObjectProvider))
            {
                entryHarnessType = harnessEntry.GetHarnessType();
            }
            harnessDef.AddEntry(GetHarnessEntryStringDefinition(entryDesignator, entryHarnessType));
        }

        return harnessDef;
    }

    /// <summary>
    /// Deletion does not stop for an id already processed: the type is always queued and both
    /// caches are cleared for the connector and its entries.
    /// </summary>
    private void ProcessHarnessConnectorDeletion(HarnessConnector harnessConnector, Func<List<Layer2Id>> processedHarnessConnectorsIdsProvider, Func<List<string>> harnessDefsToRefreshTypesProvider)
    {
        Layer2Id harnessConnectorUniqueId = harnessConnector.Id;
        AddProcessedHarnessConnectorIdIfPossible(harnessConnectorUniqueId, processedHarnessConnectorsIdsProvider);
        AddHarnessDefToRefreshTypeIfPossible(harnessConnector.GetHarnessType(), harnessDefsToRefreshTypesProvider);

        harnessConnectorIdToHarnessDef.Remove(harnessConnectorUniqueId);
        harnessObjectIdToIsMasked.Remove(harnessConnectorUniqueId);

        foreach (HarnessEntry harnessEntry in harnessConnector.GetHarnessEntries())
        {
            harnessObjectIdToIsMasked.Remove(harnessEntry.Id);
        }

        ForceUpdateOfDependentHarnessConnectors(harnessConnector, processedHarnessConnectorsIdsProvider, harnessDefsToRefreshTypesProvider);
    }
    
    /// <summary>
    /// Returns true only the first time an id is seen in this pass. The Contains check on a List is
    /// a linear scan.
    /// </summary>
    private bool AddProcessedHarnessConnectorIdIfPossible(Layer2Id processedHarnessConnectorId, Func<List<Layer2Id>> processedHarnessConnectorsIdsProvider)
    {
        List<Layer2Id> processedHarnessConnectorsIds = processedHarnessConnectorsIdsProvider.Invoke();

        if (!processedHarnessConnectorsIds.Contains(processedHarnessConnectorId))
        {
            processedHarnessConnectorsIds.Add(processedHarnessConnectorId);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Locked types are never queued, so change processing never replaces their stored definition.
    /// Types are deduplicated ignoring case, so "Bus" and "BUS" count once.
    /// </summary>
    private void AddHarnessDefToRefreshTypeIfPossible(string harnessDefToRefreshType, Func<List<string>> harnessDefsToRefreshTypesProvider)
    {
        if (IsLockedHarnessDefinitionType(harnessDefToRefreshType))
        {
            return;
        }

        List<string> harnessDefsToRefreshTypes = harnessDefsToRefreshTypesProvider.Invoke();

        if (!harnessDefsToRefreshTypes.Contains(harnessDefToRefreshType, StringComparer.OrdinalIgnoreCase))
        {
            harnessDefsToRefreshTypes.Add(harnessDefToRefreshType);
        }
    }

    /// <summary>
    /// Entries connected to this connector's output take their nested type from it, so their owning
    /// connectors are reprocessed. Propagation stops when the output's connection object no longer
    /// exists or the link is not a signal harness.
    /// </summary>
    private void ForceUpdateOfDependentHarnessConnectors(HarnessConnector harnessConnector, Func<List<Layer2Id>> processedHarnessConnectorsIdsProvider, Func<List<string>> harnessDefsToRefreshTypesProvider)
    {
        Layer2Id harnessOutputConnectionId = harnessConnector.GetHarnessConnectorOutput().GetConnectionId();
        if (dataProvider.GetObject(harnessOutputConnectionId) is null)
        {
            return;
        }
        
        ConnectionLink harnessOutputConnectionLink = dataProvider.GetConnectionLink(harnessOutputConnectionId);
        if (!harnessOutputConnectionLink.Is(ConnectionType.eSignalHarness))
        {
            return;
        }
        
        using PooledObjectsReturnScope poolingScope = new PooledObjectsReturnScope();
        // Pooled objects taken for the enumeration are returned when poolingScope is disposed at
        // the end of the method.
        foreach (PinBase connectedPin in harnessOutputConnectionLink.GetConnectedPinsActive(dataProvider, poolingScope))
        {
            // Output pins are excluded; only entries connected to the output are followed, each
            // through the recursive update path.
            if (connectedPin is HarnessEntry connectedHarnessEntry and not HarnessConnectorOutput)
            {
                ProcessHarnessConnectorAdditionOrUpdate(connectedHarnessEntry.OwnerObject, processedHarnessConnectorsIdsProvider, harnessDefsToRefreshTypesProvider);
            }
        }
    }

    /// <summary>
    /// Changed connectors are gathered first and processed after the loop, because processing
    /// writes to harnessConnectorIdToHarnessDef while its Keys are being enumerated.
    /// </summary>
    private void ProcessCompileMasksChanges(Func<List<Layer2Id>> processedHarnessConnectorsIdsProvider, Func<List<string>> harnessDefsToRefreshTypesProvider)
    {
        List<HarnessConnector>? changedHarnessConnectors = null;
        foreach (Layer2Id harnessConnectorId in harnessConnectorIdToHarnessDef.Keys)
        {
            if (processedHarnessConnectorsIdsProvider.Invoke().Contains(harnessConnectorId))
            {
                continue;
            }
            
            HarnessConnector harnessConnector = dataProvider.GetObject<HarnessConnector>(harnessConnectorId);
            if (HasIsMaskedStateOfHarnessConnectorOrAnyOfItsHarnessEntriesChanged(harnessConnector))
            {
                changedHarnessConnectors ??= new List<HarnessConnector>();
                changedHarnessConnectors.Add(harnessConnector);
            }
        }

        if (changedHarnessConnectors is not null)
        {
            foreach (HarnessConnector changedHarnessConnector in changedHarnessConnectors)
            {
                ProcessHarnessConnectorAdditionOrUpdate(changedHarnessConnector, processedHarnessConnectorsIdsProvider, harnessDefsToRefreshTypesProvider);
            }
        }
    }
    
    /// <summary>
    /// The first difference between a recorded flag and the provider's current state returns true.
    /// </summary>
    private bool HasIsMaskedStateOfHarnessConnectorOrAnyOfItsHarnessEntriesChanged(HarnessConnector harnessConnector)
    {
        if (harnessObjectIdToIsMasked[harnessConnector.Id] != dataProvider.IsMasked(harnessConnector))
        {
            return true;
        }

        foreach (HarnessEntry harnessEntry in harnessConnector.GetHarnessEntries())
        {
            if (harnessObjectIdToIsMasked[harnessEntry.Id] != dataProvider.IsMasked(harnessEntry))
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Builds a new dictionary. Unqueued types are copied; queued types already in HarnessDefs are
    /// rebuilt and removed from the list; the types left in the list are new and are built
    /// afterwards. For example, with HarnessDefs {A, B} and queue [b, C], A is copied, B is rebuilt
    /// and C is added. A type with no unmasked connector left yields null and is dropped. The
    /// caller's list is mutated.
    /// </summary>
    private bool RefreshHarnessDefinitions(List<string> harnessDefsToRefreshTypes)
    {
        Dictionary<string, HarnessConnectorDef> newHarnessDefs = new(StringComparer.OrdinalIgnoreCase);

        foreach (KeyValuePair<string, HarnessConnectorDef> harnessDefEntry in HarnessDefs)
        {
            string harnessDefType = harnessDefEntry.Key;
            if (harnessDefsToRefreshTypes.Remove(harnessDefType, StringComparison.OrdinalIgnoreCase))
            {
                HarnessConnectorDef? refreshedHarnessDef = CreateHarnessDefinitionUsingHarnessConnectorsData(harnessDefType);
                if (refreshedHarnessDef is not null)
                {
                    // The key comes from the rebuilt definition, so its casing can differ from the
                    // old key.
                    newHarnessDefs.Add(refreshedHarnessDef.HarnessType, refreshedHarnessDef);
                }
            }
            else
            {
                newHarnessDefs.Add(harnessDefType, HarnessConnectorDef.CloneWithoutEntriesUnwind(harnessDefEntry.Value));
            }
        }

        foreach (string harnessDefsToRefreshType in harnessDefsToRefreshTypes)
        {
            HarnessConnectorDef? refreshedHarnessDef = CreateHarnessDefinitionUsingHarnessConnectorsData(harnessDefsToRefreshType);
            if (refreshedHarnessDef is not null)
            {
                newHarnessDefs.Add(refreshedHarnessDef.HarnessType, refreshedHarnessDef);
            }
        }
        
        // Runs once, over the complete new set, after every type is in place.
        HarnessDefinitionsUtils.UnwindHarnessDefinitions(newHarnessDefs);

        // When nothing differs, HarnessDefs is kept and the caller skips the file write and
        // notifications.
        if (!HarnessDefinitionsUtils.HarnessDefinitionsEquals(HarnessDefs, newHarnessDefs, ignoreEntriesOrder: false))
        {
            HarnessDefs = newHarnessDefs;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gathers the cached per-connector definitions of this type, matched ignoring case; masked
    /// connectors hold null and are skipped. Returns null when no connector provides the type.
    /// </summary>
    private HarnessConnectorDef? CreateHarnessDefinitionUsingHarnessConnectorsData(string harnessType)
    {
        List<HarnessConnectorDef>? harnessDefsOfReferencedHarnessConnectors = null;

        foreach (HarnessConnectorDef? harnessDef in harnessConnectorIdToHarnessDef.Values)
        {
            if (harnessDef is not null && harnessDef.HarnessType.Equals(harnessType, StringComparison.OrdinalIgnoreCase))
            {
                harnessDefsOfReferencedHarnessConnectors ??= new List<HarnessConnectorDef>();
                harnessDefsOfReferencedHarnessConnectors.Add(harnessDef);
            }
        }

        if (harnessDefsOfReferencedHarnessConnectors is not null)
        {
            return MergeHarnessDefinitionsFromHarnessConnectors(harnessDefsOfReferencedHarnessConnectors);
        }

        return null;
    }

    /// <summary>
    /// Compares only neighbours pairwise, case-insensitively; a single definition counts as
    /// all-equal.
    /// </summary>
    private HarnessConnectorDef MergeHarnessDefinitionsFromHarnessConnectors(IReadOnlyList<HarnessConnectorDef> harnessDefsFromHarnessConnectors)
    {
        bool AllHarnessDefinitionsHaveTheSameEntriesList()
        {
            for (int i = 1; i < harnessDefsFromHarnessConnectors.Count; i++)
            {
                if (!HarnessDefinitionsUtils.HarnessDefinitionsEntriesListsEquals(harnessDefsFromHarnessConnectors[i - 1].Entries, harnessDefsFromHarnessConnectors[i].Entries, false, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            return true;
        }
        
        if (AllHarnessDefinitionsHaveTheSameEntriesList())
        {
            return MergeHarnessDefinitionsFromHarnessConnectorsWithTheSameEntriesList(harnessDefsFromHarnessConnectors);
        }
        
        return MergeHarnessDefinitionsFromHarnessConnectorsWithDifferentEntriesLists(harnessDefsFromHarnessConnectors);
    }

    /// <summary>
    /// Starts from a clone of the first definition and folds in each later one's type and entries
    /// through TryUpdateType and TryUpdateEntry.
    /// </summary>
    private static HarnessConnectorDef MergeHarnessDefinitionsFromHarnessConnectorsWithTheSameEntriesList(IReadOnlyList<HarnessConnectorDef> harnessDefsFromHarnessConnectors)
    {
        HarnessConnectorDef mergedHarnessDef = HarnessConnectorDef.CloneWithoutEntriesUnwind(harnessDefsFromHarnessConnectors[0]);
        
        for (int i = 1; i < harnessDefsFromHarnessConnectors.Count; i++)
        {
            HarnessConnectorDef harnessDef = harnessDefsFromHarnessConnectors[i];
            mergedHarnessDef.TryUpdateType(harnessDef.HarnessType);

            harnessDef.Entries.ForEach(harnessEntry => mergedHarnessDef.TryUpdateEntry(harnessEntry));
        }

        return mergedHarnessDef;
    }

    /// <summary>
    /// Takes the union of entries, keyed by designator ignoring case. Because SortedList sorts with
    /// that comparer, the merged order is alphabetical rather than spatial. The type name is the
    /// ordinally greatest one: "bus" beats "Bus" because 'b' (0x62) &gt; 'B' (0x42). This keeps the
    /// result independent of connector order.
    /// </summary>
    private HarnessConnectorDef MergeHarnessDefinitionsFromHarnessConnectorsWithDifferentEntriesLists(IReadOnlyList<HarnessConnectorDef> harnessDefsFromHarnessConnectors)
    {
        string harnessDefType = harnessDefsFromHarnessConnectors[0].HarnessType;
        SortedList<string, (string designator, string harnessType)> harnessEntriesData = new SortedList<string, (string designator, string harnessType)>(StringComparer.OrdinalIgnoreCase);
        
        for (int i = 0; i < harnessDefsFromHarnessConnectors.Count; i++)
        {
            HarnessConnectorDef harnessDef = harnessDefsFromHarnessConnectors[i];

            if (i != 0 && string.CompareOrdinal(harnessDef.HarnessType, harnessDefType) > 0)
            {
                harnessDefType = harnessDef.HarnessType;
            }

            foreach (string harnessEntryStringDefinition in harnessDef.Entries)
            {
                string harnessEntryDesignator;
                string harnessEntryHarnessType;

                // A nested "{name:type}" entry is split into its parts; a plain entry gets an
                // empty type.
                if (HarnessDefinitionsUtils.IsHarnessEntryNest(harnessEntryStringDefinition))
                {
                    harnessEntryDesignator = HarnessDefinitionsUtils.GetNestedHarnessEntryName(harnessEntryStringDefinition);
                    harnessEntryHarnessType = HarnessDefinitionsUtils.GetNestedHarnessTypeName(harnessEntryStringDefinition);
                }
                else
                {
                    harnessEntryDesignator = harnessEntryStringDefinition;
                    harnessEntryHarnessType = string.Empty;
                }

                if (harnessEntriesData.TryGetValue(harnessEntryDesignator, out (string designator, string harnessType) previousHarnessEntryData))
                {
                    // A stored plain entry gives way to any typed one, or to a plain one whose
                    // designator is ordinally greater ("d0" beats "D0"). A stored typed entry
                    // gives way only to a typed one with a greater type, or the same type and a
                    // greater designator. A plain entry never replaces a typed one.
                    if (previousHarnessEntryData.harnessType.Length == 0)
                    {
                        if (harnessEntryHarnessType.Length != 0 || string.CompareOrdinal(harnessEntryDesignator, previousHarnessEntryData.designator) > 0)
                        {
                            // Remove then Add, rather than the indexer, so the key takes the
                            // winning designator's casing; an indexer set would keep the old key
                            // string.
                            harnessEntriesData.Remove(harnessEntryDesignator);
                            harnessEntriesData.Add(harnessEntryDesignator, (harnessEntryDesignator, harnessEntryHarnessType));
                        }
                    }
                    else if (harnessEntryHarnessType.Length != 0)
                    {
                        int comparisonResult = string.CompareOrdinal(harnessEntryHarnessType, previousHarnessEntryData.harnessType);
                        if (comparisonResult > 0 || (comparisonResult == 0 && string.CompareOrdinal(harnessEntryDesignator, previousHarnessEntryData.designator) > 0))
                        {
                            harnessEntriesData.Remove(harnessEntryDesignator);
                            harnessEntriesData.Add(harnessEntryDesignator, (harnessEntryDesignator, harnessEntryHarnessType));
                        }
                    }
                }
                else
                {
                    harnessEntriesData.Add(harnessEntryDesignator, (harnessEntryDesignator, harnessEntryHarnessType));
                }
            }
        }
        
        HarnessConnectorDef mergedHarnessDef = new(harnessDefType, false);

        foreach ((string designator, string harnessType) receivedHarnessEntryData in harnessEntriesData.Values)
        {
            string harnessEntryStringDefinition = GetHarnessEntryStringDefinition(receivedHarnessEntryData.designator, receivedHarnessEntryData.harnessType);
            mergedHarnessDef.AddEntry(harnessEntryStringDefinition);
        }

        return mergedHarnessDef;
    }

    /// <summary>
    /// ("D0", "Bus") gives "{D0:Bus}", and ("D0", "") gives "D0". The doubled braces in the
    /// interpolation are literal braces.
    /// </summary>
    private string GetHarnessEntryStringDefinition(string harnessEntryDesignator, string harnessEntryHarnessType)
    {
        if (harnessEntryHarnessType.Length is not 0) return $"{{{harnessEntryDesignator}:{harnessEntryHarnessType}}}";
        
        return harnessEntryDesignator;
    }
    
    /// <summary>
    /// Re-reads locked definitions from storage and does nothing unless storage has some or the
    /// current set has a locked one, so a lock removed from the file is still noticed. Stored locks
    /// override; previously locked types no longer in storage are rebuilt from connector data; the
    /// rest are copied. This method does not write the file.
    /// </summary>
    public override bool RefreshHarnessDefinitions()
    {
        lock (harnessDefsSyncObject)
        {
            IReadOnlyDictionary<string, HarnessConnectorDef> collectedLockedHarnessDefs =
                storageManager.CollectLockedHarnessDefinitions();
            if (collectedLockedHarnessDefs.Count is not 0
                || HarnessDefs.Values.Any(harnessDef => harnessDef.IsLocked))
            {
                Dictionary<string, HarnessConnectorDef> temporaryHarnessDefs = new(StringComparer.OrdinalIgnoreCase);

                foreach (KeyValuePair<string, HarnessConnectorDef> harnessDefsEntry in HarnessDefs)
                {
                    AnalyzeHarnessDefinitionInTheContextOfRefresh(harnessDefsEntry, collectedLockedHarnessDefs,
                        temporaryHarnessDefs);
                }

                // Types locked only in storage are added last, unless a case-insensitive match was
                // already added above.
                foreach (KeyValuePair<string, HarnessConnectorDef> collectedLockedHarnessDef in collectedLockedHarnessDefs)
                {
                    string harnessType = collectedLockedHarnessDef.Key;
                    if (!temporaryHarnessDefs.ContainsKey(harnessType))
                    {
                        temporaryHarnessDefs.Add(harnessType, HarnessConnectorDef.CloneWithoutEntriesUnwind(collectedLockedHarnessDef.Value));
                    }
                }
                
                HarnessDefinitionsUtils.UnwindHarnessDefinitions(temporaryHarnessDefs);
            
                if (!HarnessDefinitionsUtils.HarnessDefinitionsEquals(HarnessDefs, temporaryHarnessDefs, ignoreEntriesOrder: false))
                {
                    HarnessDefs = temporaryHarnessDefs;
                    return true;
                }
            }
            
            return false;
        }
    }

    private void AnalyzeHarnessDefinitionInTheContextOfRefresh(KeyValuePair<string, HarnessConnectorDef> harnessDefsEntry, IReadOnlyDictionary<string, HarnessConnectorDef> collectedLockedHarnessDefs, Dictionary<string, HarnessConnectorDef> temporaryHarnessDefs)
    {
        string harnessDefType = harnessDefsEntry.Key;
        if (collectedLockedHarnessDefs.TryGetValue(harnessDefType, out HarnessConnectorDef? lockedHarnessDef))
        {
            temporaryHarnessDefs.Add(lockedHarnessDef.HarnessType, HarnessConnectorDef.CloneWithoutEntriesUnwind(lockedHarnessDef));
        }
        else
        {
            HarnessConnectorDef harnessDef = harnessDefsEntry.Value;
            // This definition was locked, but its lock is gone from storage, so it is rebuilt from
            // connector data and dropped if no connector provides the type.
            if (harnessDef.IsLocked)
            {
                HarnessConnectorDef? harnessDefUpdate = CreateHarnessDefinitionUsingHarnessConnectorsData(harnessDefType);
                if (harnessDefUpdate is not null)
                {
                    temporaryHarnessDefs.Add(harnessDefUpdate.HarnessType, harnessDefUpdate);
                }
            }
            else
            {
                temporaryHarnessDefs.Add(harnessDefType, HarnessConnectorDef.CloneWithoutEntriesUnwind(harnessDef));
            }
        }
    }

    /// <summary>
    /// Synchronises storage with the current HarnessDefs immediately rather than waiting for the
    /// next change.
    /// </summary>
    public override void EnableHarnessFileUpdates()
    {
        harnessFileUpdatesEnabled = true;
        UpdateHarnessFileContentIfPossible();
    }

    private void UpdateHarnessFileContentIfPossible()
    {
        if (harnessFileUpdatesEnabled)
        {
            // An empty set deletes the storage file instead of writing an empty one, and notifies
            // through the removal callback.
            if (HarnessDefs.Count != 0)
            {
                storageManager.StoreHarnessDefinitions(HarnessDefs);
                NotifyApplicationAboutHarnessDefinitionsRefresh();
            }
            else
            {
                storageManager.RemoveStorage();
                NotifyApplicationAboutHarnessFileRemoval();
            }
        }
    }

    private void NotifyApplicationAboutHarnessDefinitionsRefresh()
    {
        notifyAppAboutRefresh.Invoke();
    }

    private void NotifyApplicationAboutHarnessFileRemoval()
    {
        // This is the current cached path, which RefreshHarnessFilePath may have changed since
        // construction.
        string harnessDefsFilePath = storageManager.GetStoragePath();
        notifyAppAboutRemoval.Invoke(harnessDefsFilePath);
    }

    /// <summary>
    /// Only stops future writes; whatever was already stored stays as it is.
    /// </summary>
    public override void DisableHarnessFileUpdates()
    {
        harnessFileUpdatesEnabled = false;
    }
}
