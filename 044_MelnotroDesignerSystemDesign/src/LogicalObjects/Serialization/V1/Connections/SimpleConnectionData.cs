/*
 * Shared serialized form of the direct, wire and wire-group connections, adding an optional
 * entries connection to the common connection fields. On load the entries connection is rebuilt
 * with module entries that are looked up by id in the given document.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    [LogicalItemTypeSerialization(nameof(SimpleConnection))]
    internal abstract class SimpleConnectionData : LogicalConnectionData
    {
        public EntriesConnectionData EntriesConnection { get; set; }

        protected void GetDataFromObject(SimpleConnection obj)
        {
            base.GetDataFromObject(obj);
            // A connection without an entries connection leaves the property null, and on load
            // nothing is set.
            if (obj.EntriesConnection != null)
                EntriesConnection = EntriesConnectionData.FromObject(obj.EntriesConnection);
        }

        protected void SetDataToObject(SimpleConnection obj, LogicalDocument document)
        {
            // Resolves to the LogicalConnection overload, which restores the designator and
            // parameters.
            SetDataToObject(obj);

            if (EntriesConnection != null)
            {
                // Looks ids up in the document and casts the result to ModuleEntry, so an id that
                // resolves to another kind of item throws InvalidCastException when looked up.
                Func<int, ModuleEntry> getEntry = id => (ModuleEntry)document.GetItemById(id);
                obj.SetEntriesConnection(EntriesConnection.ToObject(getEntry));
            }
        }
    }
}
