/*
 * Stably moves the list objects whose IDs are in the set to the front, keeping each group's
 * relative order, by repeatedly shifting the next in-set object into the slot just after the
 * in-set prefix.
 */
using System;
using System.Collections.Generic;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Utils
{
    public static class SchContainerUtils
    {
        public static void MoveObjectsOfTypesToFront(List<ISchDataObject> objectList, HashSet<TObjectId> ids)
        {
            // Lists with fewer than two items are already ordered.
            if (objectList == null || objectList.Count < 2)
            {
                return;
            }

            // Find the first object which is not in the set:
            int firstObjectIdxNotInSet = IndexOf(false, 0);
            if (firstObjectIdxNotInSet == -1)
            {
                // All the objects are in the set, we have nothing to do
                return;
            }

            int i = firstObjectIdxNotInSet + 1;
            // i need not advance after a move, because that slot now holds a shifted non-set
            // object. For example, with A and B in the set, [A,x,B] becomes [A,B,x].
            while ((i = IndexOf(true, i)) != -1)
            {
                MoveTo(i, firstObjectIdxNotInSet);
                firstObjectIdxNotInSet++;
            }
            return;

            int IndexOf(bool containsResult, int startIndex)
            {
                for (int j = startIndex; j < objectList.Count; j++)
                {
                    if (ids.Contains(objectList[j].GetObjectID()) == containsResult)
                    {
                        return j;
                    }
                }
                return -1;
            }

            void MoveTo(int srcIdx, int dstIdx)
            {
                ISchDataObject srcObject = objectList[srcIdx];
                // Shifts the elements from dstIdx up to srcIdx right by one so order is kept.
                for (int j = srcIdx; j > dstIdx; j--)
                {
                    objectList[j] = objectList[j - 1];
                }
                objectList[dstIdx] = srcObject;
            }
        }
    }
}
