/*
 * Serializes a module entry. The logical connection and linked component are stored as nullable
 * Ids. On load, the linked component is looked up in a supplied collection. The connection, in
 * contrast, is recorded in a caller-owned dictionary, for the caller to resolve later.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("ModuleEntry")]
internal class ModuleEntryData : BaseEntryData
{
    public bool IsSystem { get; set; }

    public int? LogicalConnection { get; set; }

    public int? LinkedComponent { get; set; }

    internal static ModuleEntryData FromObject(ModuleEntry obj)
    {
        var data = new ModuleEntryData();
        data.GetDataFromObject(obj);
        return data;
    }

    /// <summary>
    /// The caller must pass the dictionary that it later uses to resolve connections; this call
    /// adds to it.
    /// </summary>
    internal ModuleEntry ToObject(Dictionary<ModuleEntry, int> logicalConnections, IEnumerable<Component> components)
    {
        var obj = new ModuleEntry(Id);
        SetDataToObject(obj, logicalConnections, components);
        return obj;
    }

    internal void GetDataFromObject(ModuleEntry obj)
    {
        base.GetDataFromObject(obj);
        IsSystem = obj.IsSystem;
        // Null stays null, so an unconnected entry round-trips as having no connection.
        LogicalConnection = obj.Connection?.Id;
        LinkedComponent = obj.LinkedComponent?.Id;
    }

    internal void SetDataToObject(ModuleEntry obj, Dictionary<ModuleEntry, int> logicalConnections, IEnumerable<Component> components)
    {
        // Runs the base entry overload for the Id, parameters, designators and entry type.
        SetDataToObject(obj);
        obj.IsSystem = IsSystem;

        if (LogicalConnection.HasValue)
            logicalConnections.Add(obj, LogicalConnection.Value);

        if (LinkedComponent.HasValue)
            obj.LinkedComponent = components?.FirstOrDefault(item => item.Id == LinkedComponent.Value);
    }
}
