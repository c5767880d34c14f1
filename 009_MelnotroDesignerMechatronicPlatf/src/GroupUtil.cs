/*
 * Extension methods that collect the members of a PCB group by object kind. Each one creates a
 * group iterator and limits it to one object type on all layers. It then walks the iterator from
 * first to next until null and returns the objects, in iteration order, as a new list.
 */
using System.Collections.Generic;
using PCB;
using TObjectSet = PCB.TObjectSet;

namespace Melnotro.Designer.Mechatronic.Platform
{
    static class GroupUtil
    {
        public static List<IPCB_ComponentBody> GetChildComponentBodies(this IPCB_Group group)
        {
            var result = new List<IPCB_ComponentBody>();

            // The set holds only component bodies, so the cast in the loop below matches what the
            // iterator yields.
            TObjectSet objectSet = new TObjectSet { TObjectId.eComponentBodyObject };
            IPCB_GroupIterator iterator = group.GroupIterator_Create();

            iterator.AddFilter_ObjectSet(objectSet);
            iterator.AddFilter_AllLayers();

            for (var childPrimitive = (IPCB_ComponentBody)iterator.FirstPCBObject();
                    childPrimitive != null;
                    childPrimitive = (IPCB_ComponentBody)iterator.NextPCBObject())
            {
                result.Add(childPrimitive);
            }

            return result;
        }

        public static List<IPCB_Pad> GetChildPads(this IPCB_Group group)
        {
            var result = new List<IPCB_Pad>();

            TObjectSet objectSet = new TObjectSet { TObjectId.ePadObject };
            IPCB_GroupIterator iterator = group.GroupIterator_Create();

            iterator.AddFilter_ObjectSet(objectSet);
            iterator.AddFilter_AllLayers();

            // An empty group yields null at once, and the method returns an empty list.
            for (var childPrimitive = (IPCB_Pad)iterator.FirstPCBObject();
                    childPrimitive != null;
                    childPrimitive = (IPCB_Pad)iterator.NextPCBObject())
            {
                result.Add(childPrimitive);
            }

            return result;
        }
    }
}
