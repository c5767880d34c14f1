using Rt_Schematic;
using System.Collections.Generic;

namespace Melnotro.Sch.Painter.DrawGraphObject
{
    public class ParametrizedGroupDrawGraphObject : GroupDrawGraphObject
    {
        /// <summary>
        /// Moves one item by removing it and reinserting it, so every item between the two indexes
        /// shifts by one place; equal indexes leave the list untouched.
        /// </summary>
        private void MoveList(List<DrawObjectInfo> objects, int oldIndex, int newIndex)
        {
            if (oldIndex != newIndex)
            {
                var moved = objects[oldIndex];
                objects.RemoveAt(oldIndex);
                objects.Insert(newIndex, moved);
            }
        }

        /// <summary>
        /// Some split objects may have Transparency set to Object's. This means
        /// that they must not be drawn. Because we cannot go backwards on the list,
        /// we are forced to implement this ad hoc sorting function to fix the order.
        /// 
        /// It is important to observe that other lists like the chet list, etc.
        /// might depend on this order! Always test after using it!
        /// </summary>
        /// <param name="objects"></param>
        protected void SortDrawList(List<DrawObjectInfo> objects)
        {
            // Scans from the end; index 0 is never checked on its own, since a run reaching the
            // front has nowhere earlier to move.
            for (int i = objects.Count - 1; i > 0; --i)
            {
                if (objects[i].Transparent == Transparency.Set)
                {
                    // Found it, find the boundaries.
                    int firstPossible = i;
                    // Walks back to just after the nearest NotPossible item, or to index 0 if
                    // there is none.
                    for (; firstPossible > 0; firstPossible--)
                        if (objects[firstPossible - 1].Transparent == Transparency.NotPossible)
                            break;

                    // Move the run of transparent items to firstPossible.
                    for (int j = i; j < objects.Count; j++)
                    {
                        // After each move the next item of the run sits at j + 1, because the
                        // items in front of it shifted by one; the loop stops at the first non-Set
                        // item.
                        if (objects[j].Transparent != Transparency.Set)
                            break;

                        // Inserting each later item at firstPossible puts the run in reverse order
                        // at its new place.
                        MoveList(objects, j, firstPossible);
                    }

                    // Now advance i to the current first free index.
                    i = firstPossible;
                }
            }
        }

        private void DoExportGuideLines(ISchPainterContext context, SCHInterfaces.IComplexText text)
        {
            // Hidden or absent text exports no guide lines.
            if (text == null || text.GetState_IsHidden())
                return;

            // Guide lines have no content, so don't go deeper just export guide lines into root item.
            Export_ToScreen_GuideLines(context, DrawObjectInfo.GetObjectInfo(context, text));
        }


    }
}
