/*
 * Saves and restores a VirtualModule with its designator, title, components, module entries and
 * entry-pin map. Loading runs in a fixed order: first parameters and plain fields, then
 * components, then entries built against those components. The entry-pin map comes last because
 * its lookups need both collections already in place.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization("VirtualModule")]
    internal class VirtualModuleData : ParametrizedObjectData
    {
        public string? Designator { get; set; }
        public string? Title { get; set; }
        public ComponentData[]? Components { get; set; }
        public ModuleEntryData[]? Entries { get; set; }
        public EntryPinMapData? EntryPinMap { get; set; }

        internal static VirtualModuleData FromObject(VirtualModule obj)
        {
            var data = new VirtualModuleData();
            data.GetDataFromObject(obj);
            return data;
        }

        /// <summary>
        /// The dictionary is passed unchanged to each entry's ToObject and is not read here.
        /// </summary>
        internal VirtualModule ToObject(Dictionary<ModuleEntry, int> moduleEntriesLogicalConnections)
        {
            var obj = new VirtualModule(Id);
            SetDataToObject(obj, moduleEntriesLogicalConnections);
            return obj;
        }

        private void GetDataFromObject(VirtualModule obj)
        {
            base.GetDataFromObject(obj);
            Designator = obj.Designator;
            Title = obj.Title;
            Components = obj.Components.Select(ComponentData.FromObject).ToArray();
            Entries = obj.Entries.Select(ModuleEntryData.FromObject).ToArray();
            EntryPinMap = EntryPinMapData.FromObject(obj.EntryPinMap);
        }

        private void SetDataToObject(VirtualModule obj, Dictionary<ModuleEntry, int> moduleEntriesLogicalConnections)
        {
            SetDataToObject(obj);
            obj.Designator = Designator;
            obj.Title = Title;
            // Starts as an empty array, so entries still receive a non-null component list when no
            // components were saved. Unlike in PlaceableComponentData, the entries here are given
            // the components just built.
            Component[] components = Array.Empty<Component>();
            if (Components != null)
            {
                components = Components.Select(p => p.ToObject()).ToArray();
                obj.AddRange(components);
            }
            if (Entries != null)
            {
                obj.AddRange(Entries.Select(c => c.ToObject(moduleEntriesLogicalConnections, components)));
            }
            if (EntryPinMap != null)
            {
                // Pins are gathered across all components and keyed by Id. A duplicate pin or
                // entry Id makes ToDictionary throw, and a map reference to an absent Id throws
                // KeyNotFoundException.
                var pins = obj.Components.SelectMany(c => c.Pins).ToDictionary(pin => pin.Id);
                var entries = obj.Entries.ToDictionary(entry => entry.Id);
                EntryPinMap.ToObject(obj.EntryPinMap, pinId => pins[pinId], entryId => entries[entryId]);
            }
        }
    }
}
