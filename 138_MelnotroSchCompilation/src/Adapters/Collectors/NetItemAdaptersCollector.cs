/*
 * Builds net-item adapters from the occurrences of net labels, cross-sheet connectors, ports,
 * power objects, sheet entries, directives and harness entries, skipping occurrences whose value
 * is not the expected object type. Each adapter goes into an active or a removed set, keyed by
 * occurrence id and grouped per schematic occurrence. CollectNetItemAdapters must run first and
 * receives the sheet-symbol and harness-connector adapter maps, because sheet entries and harness
 * entries attach themselves to those owners there. Ports that have a linked sheet entry, and sheet
 * entries that have a linked port, go to the removed set; in a flattened document they are then
 * linked to each other as adapter objects. RemoveNetItemAdaptersFromBusSignals later drops
 * bus-signal occurrences from both id maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.Adapters.Logical;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.ModelUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class NetItemAdaptersCollector : BaseAdaptersCollector
{
    /// <summary>
    /// Used only to reach the objects occurrences collector that supplies every input list.
    /// </summary>
    private readonly CompiledData compiledData;
    /// <summary>
    /// Its runtime type decides how ports and sheet entries are linked: logical documents store
    /// ids, while flattened documents link the adapter objects.
    /// </summary>
    private readonly DocumentBaseAdapter ownerDocument;
    /// <summary>
    /// Handed to every adapter; linked ports and sheet entries in a logical document have it
    /// replaced by ProjectAdapter.GetDocumentLogicalAdapter.
    /// </summary>
    private readonly Func<Layer2Id, SignalCreator.Project.HierarchyPath, DocumentAdapter> documentsProvider;

    /// <summary>
    /// Active adapters keyed by occurrence id; Dictionary.Add throws if two occurrences share an
    /// id.
    /// </summary>
    private readonly Dictionary<Layer3Id, NetItemAdapter> netItemAdapters = [];
    /// <summary>
    /// Active adapters that are not from bus signals, grouped by schematic id plus hierarchy path;
    /// each list is created the first time its key is seen.
    /// </summary>
    private readonly Dictionary<HierarchyObjId, IDMObjectsList> schematicHIdToNetItemsList = [];
    /// <summary>
    /// Ids of active adapters that came from bus signals; these are in netItemAdapters but in no
    /// per-schematic list, and RemoveNetItemAdaptersFromBusSignals uses this list.
    /// </summary>
    private readonly List<Layer3Id> netItemsFromBusSignalsIds = [];

    /// <summary>
    /// The removed set mirrors the three active collections above and holds linked ports and sheet
    /// entries.
    /// </summary>
    private readonly Dictionary<Layer3Id, NetItemAdapter> removedNetItemAdapters = [];
    private readonly Dictionary<HierarchyObjId, IDMObjectsList> schematicHIdToRemovedNetItemsList = [];
    private readonly List<Layer3Id> removedNetItemsFromBusSignalsIds = [];

    /// <summary>
    /// Stay null until CollectNetItemAdapters assigns them; the sheet-entry and harness-entry
    /// collectors dereference them.
    /// </summary>
    private IReadOnlyDictionary<ChannelHierarchyObjId, SheetSymbolAdapter> sheetSymbolAdapters = null!;
    private IReadOnlyDictionary<HierarchyObjId, HarnessConnectorAdapter> harnessConnectorAdapters = null!;

    public NetItemAdaptersCollector(
        IProjectAdapter projectAdapter,
        CompiledData compiledData,
        DocumentBaseAdapter ownerDocument,
        Func<Layer2Id, SignalCreator.Project.HierarchyPath, DocumentAdapter> documentsProvider)
        : base(projectAdapter, compiledData)
    {
        this.compiledData = compiledData;
        this.ownerDocument = ownerDocument;
        this.documentsProvider = documentsProvider;
    }

    /// <summary>
    /// The getters return the live dictionaries, so later collection or removal calls change what
    /// callers already hold.
    /// </summary>
    public IReadOnlyDictionary<Layer3Id, NetItemAdapter> GetNetItemAdapters() => netItemAdapters;
    public IReadOnlyDictionary<HierarchyObjId, IDMObjectsList> GetSchematicHIdToNetItemsList() => schematicHIdToNetItemsList;

    public IReadOnlyDictionary<Layer3Id, NetItemAdapter> GetRemovedNetItemAdapters() => removedNetItemAdapters;
    public IReadOnlyDictionary<HierarchyObjId, IDMObjectsList> GetSchematicHIdToRemovedNetItemsList() => schematicHIdToRemovedNetItemsList;

    /// <summary>
    /// The order matters: ports and sheet entries must both be in the removed set before
    /// LinkPortsWithSheetEntries runs, and the owner maps must be stored before the sheet-entry and
    /// harness-entry steps.
    /// </summary>
    public void CollectNetItemAdapters(
        IReadOnlyDictionary<ChannelHierarchyObjId, SheetSymbolAdapter> sheetSymbolAdapters,
        IReadOnlyDictionary<HierarchyObjId, HarnessConnectorAdapter> harnessConnectorAdapters)
    {
        this.sheetSymbolAdapters = sheetSymbolAdapters;
        this.harnessConnectorAdapters = harnessConnectorAdapters;

        ObjectsOccurrencesCollector objectsOccurrencesCollector = compiledData.GetObjectsOccurrencesCollector();

        CollectNetItemLabelAdapters(objectsOccurrencesCollector.GetNetLabelsOccurrences());
        CollectNetItemCrossSheetAdapters(objectsOccurrencesCollector.GetCrossSheetsOccurrences());
        CollectNetItemPortAdapters(objectsOccurrencesCollector.GetPortsOccurrences());
        CollectNetItemPowerObjectAdapters(objectsOccurrencesCollector.GetPowerObjectsOccurrences());
        CollectNetItemSheetEntryAdapters(objectsOccurrencesCollector.GetSheetEntriesOccurrences());
        CollectNetItemDirectiveAdapters(objectsOccurrencesCollector.GetDirectiveObjectsOccurrences());
        CollectNetItemHarnessEntryAdapters(objectsOccurrencesCollector.GetHarnessEntriesOccurrences());

        // Only a flattened document links the adapter objects directly; in a logical document the
        // collectors have already stored the linked ids.
        if (ownerDocument is DocumentFlattenedAdapter)
        {
            LinkPortsWithSheetEntries();
        }
    }

    /// <summary>
    /// Only the id maps are cleaned, because bus-signal items were never added to the per-schematic
    /// lists; ids that are already absent are ignored by Dictionary.Remove.
    /// </summary>
    public void RemoveNetItemAdaptersFromBusSignals()
    {
        foreach (Layer3Id busSignalsNetItemId in netItemsFromBusSignalsIds)
        {
            netItemAdapters.Remove(busSignalsNetItemId);
        }

        foreach (Layer3Id busSignalsNetItemId in removedNetItemsFromBusSignalsIds)
        {
            removedNetItemAdapters.Remove(busSignalsNetItemId);
        }
    }

    private void CollectNetItemLabelAdapters(IEnumerable<ObjectInfo> netLabelsOccurrences)
    {
        foreach (ObjectInfo netLabelOccurrence in netLabelsOccurrences)
        {
            if (netLabelOccurrence.Value is not NetLabel netLabel)
            {
                continue;
            }

            // Label adapters also carry the global signal context of the occurrence.
            NetItemLabelAdapter netItemLabelAdapter = new(
                netLabelOccurrence.Id,
                netLabelOccurrence.HierarchyPath,
                netLabelOccurrence,
                documentsProvider,
                NetItemsIdsProvider.IdWithMultiChannelPartProvider,
                netLabel,
                netLabelOccurrence.GlobalSignal.Context);

            AddNetItem(netItemLabelAdapter, netLabelOccurrence);

            CheckIfIsPartOfBlankets(netItemLabelAdapter, netLabel.Location);
        }
    }

    private void CollectNetItemCrossSheetAdapters(IEnumerable<ObjectInfo> crossSheetsOccurrences)
    {
        foreach (ObjectInfo crossSheetOccurrence in crossSheetsOccurrences)
        {
            if (crossSheetOccurrence.Value is not CrossSheetConnector crossSheetConnector)
            {
                continue;
            }

            NetItemCrossSheetAdapter netItemCrossSheetAdapter = new(
                crossSheetOccurrence.Id,
                crossSheetOccurrence.HierarchyPath,
                crossSheetOccurrence,
                documentsProvider,
                NetItemsIdsProvider.IdWithMultiChannelPartProvider,
                crossSheetConnector);

            AddNetItem(netItemCrossSheetAdapter, crossSheetOccurrence);

            CheckIfIsPartOfBlankets(netItemCrossSheetAdapter, crossSheetConnector.Location);
        }
    }

    private void CollectNetItemPortAdapters(IEnumerable<PortInfo> portsOccurrences)
    {
        foreach (PortInfo portOccurrence in portsOccurrences)
        {
            Port port = portOccurrence.Value;
            // The electrical type comes from the port's IO type and whether any of its pins is
            // connected to a harness within its own schematic.
            SchematicData schematicData = port.GetSchematic(ProjectAdapter.Schematics);
            TPinElectrical pinElectrical = SchematicUtils.ConvertToPinElectrical(port.SchData.GetIOType(), 
                port.GetPinsBase().IsAnyConnectedToHarness(schematicData));

            NetItemPortAdapter netItemPortAdapter = new(
                portOccurrence.Id,
                portOccurrence.HierarchyPath,
                portOccurrence,
                documentsProvider,
                NetItemsIdsProvider.IdWithMultiChannelPartProvider,
                pinElectrical,
                port,
                portOccurrence.GlobalSignal.Context);

            // Only the first sheet entry returned is used as the link.
            SheetEntry? linkedSheetEntry = port
                .GetSheetEntriesOfPort(ProjectAdapter.ProjectStructure, ProjectAdapter.Schematics)
                .FirstOrDefault();

            // A port with no sheet entry stays an active net item; a linked port is registered in
            // the removed set.
            if (linkedSheetEntry == null)
            {
                AddNetItem(netItemPortAdapter, portOccurrence);
            }
            else
            {
                AddRemovedNetItem(netItemPortAdapter, portOccurrence);

                // In a logical document the link is recorded as the sheet entry id and its
                // schematic id, and the documents provider is switched so the logical document can
                // be resolved.
                if (ownerDocument is DocumentLogicalAdapter)
                {
                    netItemPortAdapter.SetLinkedSheetEntryId(linkedSheetEntry.Id);
                    netItemPortAdapter.SetLinkedSchematicId(linkedSheetEntry.GetSchematicId());
                    netItemPortAdapter.SetDocumentsProvider(ProjectAdapter.GetDocumentLogicalAdapter);
                }
            }

            // Both pin locations of the port are passed, unlike the single location used for the
            // other objects.
            CheckIfIsPartOfBlankets(netItemPortAdapter, port.GetPin1().Location, port.GetPin2().Location);
        }
    }

    private void CollectNetItemPowerObjectAdapters(IEnumerable<PowerObjectInfo> powerObjectsOccurrences)
    {
        foreach (PowerObjectInfo powerObjectOccurrence in powerObjectsOccurrences)
        {
            PowerObject powerObject = powerObjectOccurrence.Value;

            NetItemPowerObjectAdapter netItemPowerObjectAdapter = new(
                powerObjectOccurrence.Id,
                powerObjectOccurrence.HierarchyPath,
                powerObjectOccurrence,
                documentsProvider,
                NetItemsIdsProvider.IdWithMultiChannelPartProvider,
                powerObject);

            AddNetItem(netItemPowerObjectAdapter, powerObjectOccurrence);
            
            CheckIfIsPartOfBlankets(netItemPowerObjectAdapter, powerObject.Location);
        }
    }

    private void CollectNetItemSheetEntryAdapters(IEnumerable<SheetEntryInfo> sheetEntriesOccurrences)
    {
        foreach (SheetEntryInfo sheetEntryOccurrence in sheetEntriesOccurrences)
        {
            SheetEntry sheetEntry = sheetEntryOccurrence.Value;
            SchematicData schematicData = sheetEntry.GetSchematic(ProjectAdapter.Schematics);
            // Same derivation as for ports, but the harness check is made on the sheet entry
            // itself.
            TPinElectrical pinElectrical = SchematicUtils.ConvertToPinElectrical(sheetEntry.SchData.GetIOType(), 
                sheetEntry.IsConnectedToHarness(schematicData));

            NetItemSheetEntryAdapter netItemSheetEntryAdapter = new(
                sheetEntryOccurrence.Id,
                sheetEntryOccurrence.HierarchyPath,
                sheetEntryOccurrence,
                documentsProvider,
                NetItemsIdsProvider.IdWithMultiChannelPartProvider,
                pinElectrical,
                sheetEntry);

            // The linked port is looked up using the compiled data's hierarchy mode, and only the
            // first match is used.
            Port? linkedPort = sheetEntry.GetPortsOfSheetEntry(
                ProjectAdapter.Schematics, ProjectAdapter.CompiledData.HierarchyMode).FirstOrDefault();
            
            if (linkedPort == null)
            {
                AddNetItem(netItemSheetEntryAdapter, sheetEntryOccurrence);
            }
            else
            {
                AddRemovedNetItem(netItemSheetEntryAdapter, sheetEntryOccurrence);
                
                // Mirrors the port case: in a logical document the port id, its schematic id and
                // the logical documents provider are stored on the sheet entry.
                if (ownerDocument is DocumentLogicalAdapter)
                {
                    netItemSheetEntryAdapter.SetLinkedPortId(linkedPort.Id);
                    netItemSheetEntryAdapter.SetLinkedSchematicId(linkedPort.GetSchematicId());
                    netItemSheetEntryAdapter.SetDocumentsProvider(ProjectAdapter.GetDocumentLogicalAdapter);
                }
            }

            CheckIfIsPartOfBlankets(netItemSheetEntryAdapter, sheetEntry.Location);

            // A bus-signal sheet entry is registered as a net item but is not attached to any
            // sheet symbol.
            if (sheetEntryOccurrence.IsObjectFromBusSignal())
            {
                continue;
            }

            // The channel index stays 0 unless the occurrence is repeated; in that case it is the
            // position of RepeatValue among the values parsed from the owner sheet symbol's
            // designator.
            int busItemIndex = 0;
            if (sheetEntryOccurrence.RepeatValue.HasValue)
            {
                MultipleNames multipleNames = RepeatsNames.Create(sheetEntry.OwnerObject.GetDesignator());

                IReadOnlyList<int> values = multipleNames.GetValues();
                busItemIndex = values.IndexOf(sheetEntryOccurrence.RepeatValue.Value);
            }

            // The key must match the sheetSymbolAdapters keys exactly: the owner sheet symbol id,
            // the occurrence hierarchy path and the channel index.
            ChannelHierarchyObjId channelHId = new(sheetEntry.OwnerObject.Id, sheetEntryOccurrence.HierarchyPath, busItemIndex);

            // A missing owner aborts the whole collection with an ArgumentException; the message
            // lists every known sheet symbol key so the mismatch can be diagnosed.
            if (!sheetSymbolAdapters.TryGetValue(channelHId, out SheetSymbolAdapter? sheetSymbolAdapter))
            {
                StringBuilder exceptionMessage = new();

                exceptionMessage.AppendLine($"SheetSymbolAdapter with ID = {channelHId.HierarchyObjId.Id}, HierarchyPath = {channelHId.HierarchyObjId.HierarchyPath} & ChannelIndex = {channelHId.ChannelIndex} doesn't exist in ProjectAdapter.")
                    .AppendLine();
                exceptionMessage.AppendLine($"SheetEntry's Designator = {sheetEntry.Designator}");
                exceptionMessage.AppendLine($"SheetSymbol's Designator = {sheetEntry.OwnerObject.GetDesignator()}")
                    .AppendLine();
                
                exceptionMessage.AppendLine("ProjectAdapter's SheetSymbolAdapters:");
                foreach (ChannelHierarchyObjId id in sheetSymbolAdapters.Keys)
                {
                    exceptionMessage.AppendLine($"ID:{id.HierarchyObjId.Id}|HierarchyPath:{id.HierarchyObjId.HierarchyPath}|ChannelIndex:{id.ChannelIndex}");
                }
                
                throw new ArgumentException(exceptionMessage.ToString());
            }

            // Set owner Sheet Symbol
            netItemSheetEntryAdapter.SetOwnerSheetSymbol(sheetSymbolAdapter);

            // Add this Net Item Sheet Entry to its Sheet Symbol Adapter
            sheetSymbolAdapter.AddSheetEntry(netItemSheetEntryAdapter);
        }

        // Sort Net Item Sheet Entries inside Sheet Symbol Adapters
        foreach (SheetSymbolAdapter sheetSymbolAdapter in sheetSymbolAdapters.Values)
        {
            // Sorting runs once, after all entries are added, and covers every sheet symbol
            // adapter, including any that received no entries.
            sheetSymbolAdapter.SortSheetEntries();
        }
    }

    /// <summary>
    /// Directive adapters are registered only: no blanket check and no owner object.
    /// </summary>
    private void CollectNetItemDirectiveAdapters(IEnumerable<ObjectInfo> directiveObjectsOccurrences)
    {
        foreach (ObjectInfo directiveOccurrence in directiveObjectsOccurrences)
        {
            if (directiveOccurrence.Value is not DirectiveObject directiveObject)
            {
                continue;
            }

            NetItemDirectiveAdapter netItemDirectiveAdapter = new(
                directiveOccurrence.Id,
                directiveOccurrence.HierarchyPath,
                directiveOccurrence,
                documentsProvider,
                NetItemsIdsProvider.IdWithMultiChannelPartProvider,
                directiveObject);

            AddNetItem(netItemDirectiveAdapter, directiveOccurrence);
        }
    }

    private void CollectNetItemHarnessEntryAdapters(IEnumerable<ObjectInfo> harnessEntriesOccurrences)
    {
        foreach (ObjectInfo harnessEntryOccurrence in harnessEntriesOccurrences)
        {
            if (harnessEntryOccurrence.Value is not HarnessEntry harnessEntry)
            {
                continue;
            }

            // One harness entry or fewer in the path gives eElectricIO, and more gives
            // eElectricPassive; a null path makes the lifted comparison false, so it gives
            // eElectricPassive, as a count of 3 does.
            TPinElectrical pinElectrical = harnessEntryOccurrence.HarnessEntriesPath?.Count <= 1 ? 
                TPinElectrical.eElectricIO : TPinElectrical.eElectricPassive;

            NetItemHarnessEntryAdapter netItemHarnessEntryAdapter = new(
                harnessEntryOccurrence.Id,
                harnessEntryOccurrence.HierarchyPath,
                harnessEntryOccurrence,
                documentsProvider,
                NetItemsIdsProvider.IdWithMultiChannelPartProvider,
                harnessEntry,
                pinElectrical);

            AddNetItem(netItemHarnessEntryAdapter, harnessEntryOccurrence);

            // Harness entries are always added as active items; there is no removed-set branch as
            // there is for ports and sheet entries.
            CheckIfIsPartOfBlankets(netItemHarnessEntryAdapter, harnessEntry.Location);

            if (harnessEntryOccurrence.IsObjectFromBusSignal())
            {
                continue;
            }

            // Unlike the sheet symbol key, the harness connector key has no channel index, only
            // the owner id and the hierarchy path.
            HierarchyObjId harnessEntryHierarchyObjId = new(harnessEntry.OwnerObject.Id, harnessEntryOccurrence.HierarchyPath);

            // A missing harness connector aborts the collection with an ArgumentException.
            if (!harnessConnectorAdapters.TryGetValue(harnessEntryHierarchyObjId, out HarnessConnectorAdapter? harnessConnectorAdapter))
            {
                throw new ArgumentException($"HarnessConnectorAdapter with ID = {harnessEntryHierarchyObjId.Id} & HierarchyPath = {harnessEntryHierarchyObjId.HierarchyPath} doesn't exist in ProjectAdapter.");
            }

            // Set owner Harness Connector
            netItemHarnessEntryAdapter.SetOwnerHarnessConnector(harnessConnectorAdapter);

            // Add this Net Item Harness Entry to its Harness Connector Adapter
            harnessConnectorAdapter.AddHarnessEntry(netItemHarnessEntryAdapter);
        }

        // Sort Net Item Harness Entries inside Harness Connector Adapters
        foreach (HarnessConnectorAdapter harnessConnectorAdapter in harnessConnectorAdapters.Values)
        {
            // Every harness connector adapter is sorted after all entries are attached.
            harnessConnectorAdapter.SortHarnessEntries();
        }
    }

    /// <summary>
    /// Registers an active adapter under its occurrence id; bus-signal items are only remembered
    /// for later removal, and all others are appended to the list for their schematic occurrence.
    /// </summary>
    private void AddNetItem(NetItemAdapter netItemAdapter, ObjectInfo objectOccurrence)
    {
        // The schematic key combines the schematic id of the object with the occurrence's
        // hierarchy path, so the same schematic used at two hierarchy paths gets two lists.
        HierarchyObjId schematicHId = new(objectOccurrence.Value.GetSchematicId(), objectOccurrence.HierarchyPath);

        netItemAdapters.Add(objectOccurrence.Id, netItemAdapter);
        if (objectOccurrence.IsObjectFromBusSignal())
        {
            netItemsFromBusSignalsIds.Add(objectOccurrence.Id);
        }
        else
        {
            if (!schematicHIdToNetItemsList.TryGetValue(schematicHId, out IDMObjectsList? netItems))
            {
                netItems = new IDMObjectsList();
                schematicHIdToNetItemsList.Add(schematicHId, netItems);
            }
            netItems.Add(netItemAdapter);
        }
    }

    /// <summary>
    /// Same bookkeeping as AddNetItem, but for the removed collections.
    /// </summary>
    private void AddRemovedNetItem(NetItemAdapter removedNetItemAdapter, ObjectInfo objectOccurrence)
    {
        HierarchyObjId schematicHId = new(objectOccurrence.Value.GetSchematicId(), objectOccurrence.HierarchyPath);

        removedNetItemAdapters.Add(objectOccurrence.Id, removedNetItemAdapter);
        if (objectOccurrence.IsObjectFromBusSignal())
        {
            removedNetItemsFromBusSignalsIds.Add(objectOccurrence.Id);
        }
        else
        {
            if (!schematicHIdToRemovedNetItemsList.TryGetValue(schematicHId, out IDMObjectsList? netItems))
            {
                netItems = new IDMObjectsList();
                schematicHIdToRemovedNetItemsList.Add(schematicHId, netItems);
            }
            netItems.Add(removedNetItemAdapter);
        }
    }

    /// <summary>
    /// Gives each removed port and sheet entry a direct reference to its counterpart in the removed
    /// set; two passes are needed so the link is set in both directions.
    /// </summary>
    private void LinkPortsWithSheetEntries()
    {
        // Adapters are selected by object kind and then cast, so this relies on port-kind adapters
        // being NetItemPortAdapter instances.
        IEnumerable<NetItemPortAdapter> removedNetItemPortAdapters = removedNetItemAdapters.Values
            .Where(i => i.DM_ObjectKind() == TWorkspaceObjectId.eIdPort)
            .Cast<NetItemPortAdapter>();

        foreach (NetItemPortAdapter netItemPortAdapter in removedNetItemPortAdapters)
        {
            // The link is skipped when the port has no linked sheet entry, when that id is not in
            // the removed set, or when the adapter found is not a sheet entry adapter.
            if (netItemPortAdapter.Info.LinkSheetEntry == null ||
                !removedNetItemAdapters.TryGetValue(netItemPortAdapter.Info.LinkSheetEntry.Id, out NetItemAdapter? linkedSheetEntryItemAdapter) ||
                linkedSheetEntryItemAdapter is not NetItemSheetEntryAdapter netItemSheetEntryAdapter)
            {
                continue;
            }

            netItemPortAdapter.SetLinkedSheetEntry(netItemSheetEntryAdapter);
        }

        IEnumerable<NetItemSheetEntryAdapter> removedNetItemSheetEntryAdapters = removedNetItemAdapters.Values
            .Where(i => i.DM_ObjectKind() == TWorkspaceObjectId.eIdSheetEntry)
            .Cast<NetItemSheetEntryAdapter>();

        foreach (NetItemSheetEntryAdapter netItemSheetEntryAdapter in removedNetItemSheetEntryAdapters)
        {
            // Same three checks as for ports, in the opposite direction.
            if (netItemSheetEntryAdapter.Info.LinkPort == null ||
                !removedNetItemAdapters.TryGetValue(netItemSheetEntryAdapter.Info.LinkPort.Id,
                out NetItemAdapter? linkedPortItemAdapter) ||
                linkedPortItemAdapter is not NetItemPortAdapter netItemPortAdapter)
            {
                continue;
            }

            netItemSheetEntryAdapter.SetLinkedPort(netItemPortAdapter);
        }
    }
}
