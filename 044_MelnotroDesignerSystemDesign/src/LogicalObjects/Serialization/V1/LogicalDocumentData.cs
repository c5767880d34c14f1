/*
 * Saves a LogicalDocument as flat arrays of item data and rebuilds it in a fixed order. Items that
 * hold references (module entries to connections, compound connections to entries, conflicts to
 * any item) are first created with ids only. They are linked once every item they can point to has
 * been added. After that, the highest object id is recorded and older projects get the compound
 * connection sources their pins lack.
 */
#nullable enable
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.ConflictManage;
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.HarnessSource;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System.Collections.Generic;
using System.Linq;
using Eco = Melnotro.Designer.SystemDesign.Eco;
using LogicalObjects = Melnotro.Designer.SystemDesign.LogicalObjects;
using LogicalObjectsImpl = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("LogicalDocument")]
internal class LogicalDocumentData : ParametrizedObjectData
{
    public string? UniqueId { get; set; }
    public ModuleData[]? Modules { get; set; }
    public PowerPortData[]? PowerPorts { get; set; }
    public LogicalConnectionData[]? Connections { get; set; }
    public ConflictBaseData[]? Conflicts { get; set; }
    public PlaceableComponentData[]? PlaceableComponents { get; set; }
    public VirtualModuleData[]? VirtualModules { get; set; }
    public HarnessDefinitionData[]? HarnessDefinitions { get; set; }

    internal static LogicalDocumentData FromObject(LogicalDocument obj)
    {
        var result = new LogicalDocumentData();
        result.GetDataFromObject(obj);
        return result;
    }

    internal LogicalDocument ToObject()
    {
        var result = new LogicalDocument(Id);
        SetDataToObject(result);
        return result;
    }

    protected void GetDataFromObject(LogicalDocument document)
    {
        base.GetDataFromObject(document);
        UniqueId = document.UniqueId;
        // Only the connections collection is saved as one mixed array, and CompoundConnectionData
        // is later told apart by its runtime type.
        Modules = document.Modules.Select(ModuleData.FromObject).ToArray();
        PowerPorts = document.PowerPorts.Select(PowerPortData.FromObject).ToArray();
        Connections = document.Connections.Select(logicalConnection => LogicalConnectionData.FromObject(logicalConnection)).ToArray();
        PlaceableComponents = document.PlaceableComponents.Select(pc => PlaceableComponentData.FromObject(pc)).ToArray();
        VirtualModules = document.VirtualModules.Select(VirtualModuleData.FromObject).ToArray();
        // Harness definitions are written only while the harness source option is on, and on load
        // they are read back under the same check.
        if(GlobalOptions.GetHarnessSourceEnabled())
            HarnessDefinitions = document.HarnessDefinitions.Select(HarnessDefinitionData.FromObject).ToArray();
        // Conflicts whose IsValid is false are dropped, so a reload never recreates them.
        Conflicts = document.Conflicts.Where(c => c.IsValid).
            Select(c => ConflictBaseData.FromObject(c)).ToArray();

    }

    protected void SetDataToObject(LogicalDocument document)
    {
        base.SetDataToObject(document);
        document.UniqueId = UniqueId;
        // Modules, placeable components and virtual modules each record here the entries whose
        // connection is still only an id, because connections do not exist yet at this point.
        Dictionary<ModuleEntry, int> moduleEntriesLogicalConnections = new Dictionary<ModuleEntry, int>();
        if(Modules != null)
        {
            document.AddRange(Modules.Select(m => m.ToObject(moduleEntriesLogicalConnections)));
        }

        if(PowerPorts != null)
        {
            document.AddRange(PowerPorts.Select(pp => pp.ToObject()));
        }
        if (PlaceableComponents != null)
        {
            document.AddRange(PlaceableComponents.Select(pc => pc.ToObject(moduleEntriesLogicalConnections)));
        }
         
        if (VirtualModules != null)
        {
            document.AddRange(VirtualModules.Select(vm => vm.ToObject(moduleEntriesLogicalConnections)));
        }

        // Plain connections are built first and compound ones second. Only after every compound
        // object exists are their entries applied, so an entry can point to a compound connection
        // that appears later in the array.
        if (Connections != null)
        {
            // to deal with forward reference we need dictionaries for compound connection relations
            var compoundConnections = new List<CompoundConnectionData>();
            var connections = new List<LogicalConnectionData>();
            foreach (var connection in Connections)
            {
                if (connection is CompoundConnectionData compoundConnectionData)
                {
                    compoundConnections.Add(compoundConnectionData);
                }
                else
                {
                    connections.Add(connection);
                }
            }

            // The compound ToObject calls fill both dictionaries, and the loop below reads them
            // after all compound connections have been added.
            var entries = new Dictionary<int, ConnectionEntry>();
            var connectionDatas = new Dictionary<CompoundConnection, CompoundConnectionData>();
            document.AddRange(connections.Select(connectionData => connectionData.ToObject(document)));
            document.AddRange(compoundConnections.Select(connectionData => connectionData.ToObject(document, entries, connectionDatas)));
            foreach(var (cc, data) in connectionDatas)
            {
                data.ApplyEntriesToObject(document, cc, entries);
            }
        }

        // If the option is off, any saved harness definitions are ignored rather than loaded.
        if (HarnessDefinitions != null && GlobalOptions.GetHarnessSourceEnabled())
        {
            document.AddRange(HarnessDefinitions.Select(definition => definition.ToObject()));
        }

        // This runs after every connection is in the document, so each recorded connection id can
        // be resolved by GetItemById.
        foreach (var (moduleEntry, connectionId) in moduleEntriesLogicalConnections)
        {
            moduleEntry.Connection = (LogicalConnection?)document.GetItemById(connectionId);
        }

        if(Conflicts != null)
        {
            // Conflicts are resolved last because they can point to any item by id. A conflict
            // whose ToObject returns null is skipped.
            document.AddRange(Conflicts.Select(conflictData => conflictData.ToObject(
                    (id) => document.GetItemById(id))).Where(item => item != null));
        }

        // This runs after all items are added, so the recorded maximum id covers every loaded
        // item.
        document.SetMaxObjectId();

        // For compatibility with older projects we need to update compound connections
        // The method adds data to the physical pins - that does not trigger events, 
        // So we need first update compound connection source where it is missing
        // For that we look for connected pins with compound connection source and copy it.
        foreach (var connection in document.Connections.OfType<LogicalObjectsImpl.Connections.CompoundConnection>())
        {
            foreach (var entriesConnection in connection.EntriesConnections)
            {
                foreach (var physicalConnection in entriesConnection.PhysicalConnections.OfType<LogicalObjectsImpl.PhysicalConnections.PinToPinConnection>())
                {
                    var pewPin1 = physicalConnection.PinPair.Pin1;
                    var pewPin2 = physicalConnection.PinPair.Pin2;
                    // Only pin-to-pin links where at least one pin has an empty compound
                    // connection source id are repaired.
                    if ((pewPin1 != null && string.IsNullOrEmpty(Eco.Implementation.EcoHelper.GetCompoundConnectionSourceId(pewPin1))) ||
                        (pewPin2 != null && string.IsNullOrEmpty(Eco.Implementation.EcoHelper.GetCompoundConnectionSourceId(pewPin2))))
                    {
                        // The source id of Pin1 is preferred, and Pin2 is used only when Pin1 is
                        // missing or its source id is empty. For example, Pin1 with source "" and
                        // Pin2 with source "S" gives "S".
                        string? compoundConnectionSourceId = pewPin1 != null ? Eco.Implementation.EcoHelper.GetSourceId(pewPin1) : null;
                        if (string.IsNullOrEmpty(compoundConnectionSourceId))
                        {
                            compoundConnectionSourceId = pewPin2 != null ? Eco.Implementation.EcoHelper.GetSourceId(pewPin2) : null;
                        }
                        // When neither pin has a source id, nothing is written. Otherwise both
                        // non-null pins get the same id, even one that already had a compound
                        // source.
                        if (!string.IsNullOrEmpty(compoundConnectionSourceId))
                        {
                            pewPin1?.UpdateCompoundConnectionSourceId(compoundConnectionSourceId, document);
                            pewPin2?.UpdateCompoundConnectionSourceId(compoundConnectionSourceId, document);
                        }
                    }
                }
            }
        }

    }
}
