/*
 * Converts a Module to and from its stored form. Functional blocks, components, entries and the
 * entry-pin map are kept as nested data. On load these parts are rebuilt in an order where each
 * step can find the objects made before it. Entry connections are only noted in the shared
 * dictionary, because connections are created later by the document.
 */
#nullable enable
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System.Linq;
using LogicalObjectsImpl = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("Module")]
internal class ModuleData : ParametrizedObjectData
{
    public string? Designator { get; set; }
    public string? Title { get; set; }
    public bool IsSystem { get; set; }
    public ExternalDataSourceData? Source { get; set; }
    public FunctionalBlockData[]? FunctionalBlocks { get; set; }
    public ComponentData[]? Components { get; set; }
    public ModuleEntryData[]? Entries { get; set; }
    public EntryPinMapData? EntryPinMap { get; set; }

    internal static ModuleData FromObject(Module obj)
    {
        var result = new ModuleData();
        result.GetDataFromObject(obj);
        return result;
    }

    /// <summary>
    /// moduleEntriesLogicalConnections is shared with the document loader, and entries add to it
    /// the connection ids that are resolved after all connections exist.
    /// </summary>
    internal LogicalObjectsImpl.Module ToObject(System.Collections.Generic.Dictionary<Implementation.Entries.ModuleEntry, int> moduleEntriesLogicalConnections)
    {
        var result = new LogicalObjectsImpl.Module(Id);
        SetDataToObject(result, moduleEntriesLogicalConnections);
        return result;
    }

    private void GetDataFromObject(Module obj)
    {
        base.GetDataFromObject(obj);
        Designator = obj.Designator;
        Title = obj.Title;
        IsSystem = obj.IsSystem;
        Source = ExternalDataSourceData.FromObject(obj.Source);
        FunctionalBlocks = obj.FunctionalBlocks.Select(FunctionalBlockData.FromObject).ToArray();
        Components = obj.Components.Select(ComponentData.FromObject).ToArray();
        Entries = obj.Entries.Select(ModuleEntryData.FromObject).ToArray();
        EntryPinMap = EntryPinMapData.FromObject(obj.EntryPinMap);
    }

    private void SetDataToObject(LogicalObjectsImpl.Module obj, System.Collections.Generic.Dictionary<Implementation.Entries.ModuleEntry, int> moduleEntriesLogicalConnections)
    {
        base.SetDataToObject(obj);
        obj.Designator = Designator;
        obj.Title = Title;
        obj.IsSystem = IsSystem;
        Source!.SetDataToObject(obj.Source);
        if (FunctionalBlocks != null)
        { 
            obj.AddRange(FunctionalBlocks.Select(b => b.ToObject()));
        }
        if (Components != null)
        {
            obj.AddRange(Components.Select(p => p.ToObject()));
        }
        if (Entries != null)
        {
            // Entries are built after components because each entry is given obj.Components to
            // find the component objects it refers to.
            obj.AddRange(Entries.Select(c => c.ToObject(moduleEntriesLogicalConnections, obj.Components)));
        }
        if(EntryPinMap is not null)
        {
            // Pins and entries are indexed by Id once the module holds both, and ToDictionary
            // throws if two have the same Id.
            var pins = obj.Components.SelectMany(c => c.Pins).ToDictionary(pin => pin.Id);
            var entries = obj.Entries.ToDictionary(entry => entry.Id);
            // The map stores ids only. Each id is looked up in these dictionaries, so an id with
            // no matching pin or entry throws KeyNotFoundException.
            EntryPinMap.ToObject(obj.EntryPinMap,
                (pinId) => pins[pinId],
                (entryId) => entries[entryId]);
        }
    }
}
