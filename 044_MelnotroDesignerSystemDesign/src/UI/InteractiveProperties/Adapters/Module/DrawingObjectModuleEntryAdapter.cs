/*
 * Shows one module entry of a placeable component in the property grid. The designator, its
 * visibility and the entry type are read from the logical ModuleEntry or its linked designator
 * property, and written back through property-change commands. Mating is offered as a list of
 * key/value pairs: the other entries on the entry's connection, after a sentinel pair that means
 * no mate. Choosing a pair builds an unmate or mate command and runs it against the connection
 * group of the connection point joined to this entry. The adapter also reports whether the entry
 * is complex or split and builds its mated part map.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Rt_SystemDesign;
using EntryType = Rt_SystemDesign.EntryType;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module
{
    public class DrawingObjectModuleEntryAdapter : DrawingObjectSupplementalAdapter<ModuleEntryDocumentItem>,
        IDrawingObjectEntry
    {
        /// <summary>
        /// SetMated reads a pair with this key as a request to unmate rather than as an entry id.
        /// </summary>
        private const int EmptyId = int.MinValue;

        private readonly ModuleEntry entry;
        private readonly LinkedPropertyDocumentItem designatorProperty;
        private readonly ModuleEntryDocumentItem moduleEntry;

        /// <summary>
        /// One shared sentinel instance serves as GetMated's result for an unmated entry and as the
        /// first item of GetAvailableMatedEntries.
        /// </summary>
        private readonly KeyValuePair emptyPart = new()
        {
            Key = EmptyId,
            Value = "No Mated Entries"
        };

        public DrawingObjectModuleEntryAdapter(ModuleEntryDocumentItem item, LinkedPropertyDocumentItem designator)
            : base(item.Parent as ItemsHostDrawingDocumentItem)
        {
            moduleEntry = item;
            entry = item.LogicalObject;
            designatorProperty = designator;
        }

        public int Order { get; set; }

        public string GetDesignator()
        {
            return entry.Designator;
        }

        public void SetDesignator(string value)
        {
            // Writes DefinedDesignator, while GetDesignator reads Designator.
            ExecutePropertyChangeCommand(entry, (ModuleEntry c) => c.DefinedDesignator, value, DrawingDocumentItemType.ModuleEntry);
        }

        public bool GetDesignatorVisible()
        {
            // With no linked designator property the designator counts as hidden.
            return designatorProperty?.IsVisible ?? false;
        }

        public void SetDesignatorVisible(bool value)
        {
            ExecutePropertyChangeCommand(designatorProperty, (LinkedPropertyDocumentItem i) => i.IsVisible, value, DrawingDocumentItemType.LinkedProperty);
        }

        public EntryType GetEntryType()
        {
            return entry.EntryType;
        }

        public void SetEntryType(EntryType entryType)
        {
            // A change of entry type goes through the builder's ChangeEntryType instead of a
            // single property assignment.
            ExecutePropertyChangeCommand(builder => builder.ChangeEntryType(moduleEntry, entryType));
        }

        public string GetPart()
        {
            return EntryNameDescriptionConverter.ConvertTo(entry);
        }

        public object GetMated()
        {
            // An unmated entry reports the sentinel pair, so the current value matches the first
            // pair in the available list.
            if (entry.MatedEntry == null)
            {
                return emptyPart;
            }

            return new KeyValuePair
            {
                Key = entry.MatedEntry.Id,
                Value = GetMatedEntryValue(entry.MatedEntry)
            };
        }

        public void SetMated(object value)
        {
            // A null selection is ignored. A key that is no longer among the current candidates
            // leaves command null, so nothing runs.
            if (value == null)
            {
                return;
            }

            var mated = (KeyValuePair)value;
            ICommand command = null;
            if (mated.Key == EmptyId)
            {
                command = EntriesConnectionEditor.GetUnmateEntriesCommand(PropertyCommandService, entry);
            }
            else
            {
                var found = GetMatedEntries().FirstOrDefault(c => c.Id == mated.Key);
                if (found != null)
                {
                    command = EntriesConnectionEditor.GetMateEntriesCommand(entry, found, entry.GetConnection(), true, PropertyCommandService);
                }
            }

            if (command != null)
            {
                // Whichever command was built runs in the context of the connection group of the
                // graphic connection point joined to this module entry.
                var cp = GraphicConnectionHelper.GetConnectionPointConnected(moduleEntry);
                ExecutePropertyChangeCommand(cp.ConnectionGroup, command);
            }
        }

        public KeyValuePair[] GetAvailableMatedEntries()
        {
            var entries = GetMatedEntries();
            var pairs = new List<KeyValuePair>(entries.Length);
            pairs.AddRange(entries.Select(entry => new KeyValuePair { Key = entry.Id, Value = GetMatedEntryValue(entry) }));
            // The sentinel goes first. For a connection holding entries A, B and C, where A is
            // this entry, the list is [No Mated Entries, B, C].
            pairs.Insert(0, emptyPart);
            return pairs.ToArray();
        }

        private string GetMatedEntryValue(BaseEntry entry)
        {
            return EntryNameDescriptionConverter.ConvertToMated(entry);
        }

        private BaseEntry[] GetMatedEntries()
        {
            var connection = entry.GetConnection();
            // An entry with no connection gets an empty array; this entry itself is filtered out
            // of the connection's entries.
            return connection?.GetEntries().Where(c => c != entry).ToArray() ?? new BaseEntry[0];
        }

        public bool IsComplex()
        {
            // An entry counts as complex when it spans more than one part.
            return EntryHelper.GetParts(entry).Count() > 1;
        }

        public bool IsSplited()
        {
            var parts = EntryHelper.GetParts(entry).ToArray();
            var pinCount = EntryHelper.GetPins(entry)?.Count() ?? 0;

            // Split means exactly one part whose pins outnumber this entry's pins. One part with 8
            // pins and an entry with 3 is split; 3 and 3 is not. A null pin list counts as 0.
            return parts.Length == 1 && parts.SelectMany(c => c.Pins).Count() > pinCount;
        }

        public IDrawingObjectMatedPartMap[] GetPartsMap()
        {
            // Gives an empty map when there is no logical entry or the item has no document,
            // because the document context is needed below.
            if (entry == null || moduleEntry.Document == null)
            {
                return new IDrawingObjectMatedPartMap[0];
            }

            var connections = PhysicalConnectionWrapperFactory.GetEntryConnections(entry, ComponentCompositionService, moduleEntry.Document.Context);
            var parameters = new MatedPartsAdapterParams(null, PropertyCommandService, moduleEntry.Document.Context);
            // Only grouped results that implement IDrawingObjectMatedPartMap are returned.
            return MattedPartsGrouper.GroupParts(connections, moduleEntry.LogicalObject?.Connection, moduleEntry, parameters).OfType<IDrawingObjectMatedPartMap>().ToArray();
        }

        public ModuleEntry Source => entry;
    }
}
