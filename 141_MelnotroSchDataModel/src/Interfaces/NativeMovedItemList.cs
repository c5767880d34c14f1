/*
 * A dragged-item list of NativeMovedItem entries, where a wire vertex counts as used when an entry
 * already holds the same wire instance (compared by reference) at the same vertex index.
 */
using System.Linq;
using Melnotro.Sch.DataModel.ObjectDragger;
using Melnotro.Sch.DataModel.ObjectDragger.NativeNetStagger;
using Melnotro.Sch.DataModel.Wire;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Interfaces
{
    public class NativeMovedItemList : DraggedItemList<NativeMovedItem>
    {
        public override bool IsLocationAlreadyUsed(IWire wire, int index)
        {
            return Locations.Any(location => ReferenceEquals(location.WireToBeChanged, wire) && location.VertexIndex == index);
        }
    }
}
