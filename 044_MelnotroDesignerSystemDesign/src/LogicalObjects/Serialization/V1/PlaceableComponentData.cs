/*
 * Saves and restores a PlaceableComponent together with what it owns: its source, its components,
 * its module entries and the map that links entries to pins. On load the order matters: components
 * are built first, then entries, and only then the entry-pin map. The map looks up pins and
 * entries by Id among the objects just added.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Nets;
using Melnotro.Designer.SystemDesign.Services.Serialization;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1
{
    [LogicalItemTypeSerialization("PlaceableComponent")]
    internal class PlaceableComponentData : ParametrizedObjectData
    {
        public string? Designator { get; set; }
        public string? Comment { get; set; }
        public ExternalDataSourceData? Source { get; set; }
        public ComponentData[]? Components { get; set; }
        public ModuleEntryData[]? Entries { get; set; }
        public EntryPinMapData? EntryPinMap { get; set; }

        internal static PlaceableComponentData FromObject(PlaceableComponent obj)
        {
            var data = new PlaceableComponentData();
            data.GetDataFromObject(obj);
            return data;
        }

        /// <summary>
        /// moduleEntriesLogicalConnections is passed unchanged to every entry's ToObject; this
        /// class does not read it.
        /// </summary>
        internal PlaceableComponent ToObject(Dictionary<ModuleEntry, int> moduleEntriesLogicalConnections)
        {
            var obj = new PlaceableComponent(Id);
            SetDataToObject(obj, moduleEntriesLogicalConnections);
            return obj;
        }

        void GetDataFromObject(PlaceableComponent obj)
        {
            base.GetDataFromObject(obj);
            Designator = obj.Designator;
            Comment = obj.Comment;
            Source = ExternalDataSourceData.FromObject(obj.Source);
            Components = obj.Components.Select(ComponentData.FromObject).ToArray();
            Entries = obj.Entries.Select(ModuleEntryData.FromObject).ToArray();
            EntryPinMap = EntryPinMapData.FromObject(obj.EntryPinMap);
        }

        void SetDataToObject(PlaceableComponent obj, Dictionary<ModuleEntry, int> moduleEntriesLogicalConnections)
        {
            SetDataToObject(obj);
            obj.Designator = Designator;
            obj.Comment = Comment;
            // Source is written into the Source instance the new component already holds rather
            // than replacing it. EntryPinMap is filled the same way below.
            Source.SetDataToObject(obj.Source);
            if (Components != null)
            {
                obj.AddRange(Components.Select(p => p.ToObject()));
            }
            if (Entries != null)
            {
                // Entries here receive null for the component list, unlike in VirtualModuleData,
                // which passes the components it has just built.
                obj.AddRange(Entries.Select(c => c.ToObject(moduleEntriesLogicalConnections, null)));
            }
            if (EntryPinMap != null)
            {
                // ToDictionary throws if two pins or two entries share an Id. A map entry that
                // names an unknown Id throws KeyNotFoundException at lookup.
                var pins = obj.Components.SelectMany(c => c.Pins).ToDictionary(pin => pin.Id);
                var entries = obj.Entries.ToDictionary(entry => entry.Id);
                EntryPinMap.ToObject(obj.EntryPinMap, pinId => pins[pinId], entryId => entries[entryId]);
            }
        }
    }
}
