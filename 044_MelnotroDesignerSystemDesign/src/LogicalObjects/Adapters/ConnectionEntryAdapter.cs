/*
 * Entry adapter for connection entries; it adds whether the entry is a system entry to the common
 * entry members.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal class ConnectionEntryAdapter : EntryAdapter<ConnectionEntry>, ISdConnectionEntry
{
    internal ConnectionEntryAdapter(ConnectionEntry adaptedObject) : base(adaptedObject)
    {
    }

    public bool GetIsSystem()
    {
        return AdaptedObject.IsSystem;
    }
}
