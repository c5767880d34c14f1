/*
 * Keeps adapters in one list and puts them into groups by object type only when a read first needs
 * the grouping. Add, Remove and CopyFromAnotherList only clear the ready flag, and the next read
 * sorts the list by type and rebuilds the grouping data. If every object shares one type, that
 * type is recorded and no offset table is built. Otherwise offset[t]..offset[t+1] marks the run of
 * type t, and typed Get and Sort work inside that run. Once the offset table is allocated it is
 * never set back to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters
{
    /// <summary>
    /// Helper-class for giving access to documents analog of IDMObjectsList
    /// returned by DM_GetListClassifiedByType() in 
    /// document/workspace/project/component implementation
    /// IDMContainer interface implementation.
    /// </summary>
    public class IDMObjectsList
    {
        /// <summary>
        /// One offset slot per enum name; UpdateOffsets uses slot (int)eLast as the end marker that
        /// holds the total count.
        /// </summary>
        private static readonly int DmObjectTypeNamesCount = Enum.GetNames(typeof(IDMObjectType)).Length;

        /// <summary>
        /// Null until the list has been seen holding mixed types; after that it is reused and
        /// refilled on every rebuild.
        /// </summary>
        private int[] offset;
        private bool isReadyToUse;
        /// <summary>
        /// The single shared type when no offset table exists; eLast otherwise, which matches no
        /// real object type.
        /// </summary>
        private IDMObjectType oneTypeOfObjects = IDMObjectType.eLast;

        private List<BaseAdapter> objects = new List<BaseAdapter>();

        private bool IsEmpty => objects.Count == 0;

        /// <summary>
        /// Adds new list element. Not applicable after the list is finalized.
        /// </summary>
        public void Add(BaseAdapter baseAdapter)
        {
            MakeListUnusable();
            objects.Add(baseAdapter);
        }

        /// <summary>
        /// Removes list element. Not applicable after the list is finalized.
        /// </summary>
        public void Remove(BaseAdapter baseAdapter)
        {
            MakeListUnusable();
            objects.Remove(baseAdapter);
        }

        /// <summary>
        /// Copies entries from another list. Not applicable after the list is finalized.
        /// </summary>
        public void CopyFromAnotherList(IDMObjectsList anotherList)
        {
            MakeListUnusable();
            objects.AddRange(anotherList.objects);
        }

        public int Count()
        {
            return objects.Count;
        }

        /// <summary>
        /// Example with types whose values are 1, 1 and 3 in a three-item list: the offsets become
        /// [0,0,2,2,...,3], so Count(type 1) = offset[2] - offset[1] = 2.
        /// </summary>
        public int Count(IDMObjectType type)
        {
            if (IsEmpty)
            {
                return 0;
            }
            MakeListUsableIfNeeded();

            if (offset == null)
            {
                // In single-type mode the whole list belongs to the recorded type and every other
                // type counts zero.
                return type == oneTypeOfObjects ? objects.Count : 0;
            }

            int typeIndex = (int)type;
            return offset[typeIndex + 1] - offset[typeIndex];
        }

        public bool Any()
        {
            return Count() != 0;
        }

        public bool Any(IDMObjectType type)
        {
            return Count(type) != 0;
        }

        public BaseAdapter Get(int index)
        {
            MakeListUsableIfNeeded();
            return objects[index];
        }

        public T Get<T>(int index) where T : BaseAdapter
        {
            return Get(index) as T;
        }

        public BaseAdapter Get(int index, IDMObjectType type)
        {
            MakeListUsableIfNeeded();
            // The index is relative to the start of the type's run; on the offset path it is not
            // checked against Count(type), so callers must keep it below that count.
            return offset == null ? type == oneTypeOfObjects ? objects[index] : null : objects[index + offset[(int)type]];
        }

        public T Get<T>(int index, IDMObjectType type) where T : BaseAdapter
        {
            return Get(index, type) as T;
        }

        public BaseAdapter FirstOrDefault()
        {
            return IsEmpty ? null : Get(0);
        }

        public BaseAdapter FirstOrDefault(IDMObjectType type)
        {
            return !Any(type) ? null : Get(0, type);
        }

        /// <summary>
        /// Sorts only inside one type's run, so the grouping by type stays valid and the ready flag
        /// does not need clearing.
        /// </summary>
        public void Sort(IDMObjectType type, IComparer<BaseAdapter> comparator)
        {
            if (IsEmpty)
            {
                return;
            }
            MakeListUsableIfNeeded();

            if (offset == null)
            {
                if (type != oneTypeOfObjects)
                {
                    return;
                }
                objects.Sort(comparator);
            }
            else
            {
                var index = (int)type;
                var runStart = offset[index];
                var runLength = offset[index + 1] - runStart;
                // A run with zero or one object is already in order.
                if (runLength <= 1)
                {
                    return;
                }

                objects.Sort(runStart, runLength, comparator);
            }
        }

        /// <summary>
        /// Prepared and sorts array for future usage.
        /// </summary>
        private void MakeListUsableIfNeeded()
        {
            if (isReadyToUse)
            {
                return;
            }

            // Sorting comes first so that the flag is set only once the offsets match the list.
            Sort();
            isReadyToUse = true;
        }

        private void Sort()
        {
            var count = objects.Count;
            // Two items are swapped in place instead of going through LINQ; equal types keep their
            // order, which matches the stable OrderBy used for larger lists.
            if (count == 2)
            {
                if (objects[0].ObjectType() > objects[1].ObjectType())
                {
                    var first = objects[0];
                    objects[0] = objects[1];
                    objects[1] = first;
                }
            }
            else if (count > 2)
            {
                // OrderBy is stable, so objects of the same type keep their insertion order; the
                // list instance is replaced by a new one.
                objects = objects.OrderBy(obj => (int)obj.ObjectType()).ToList();
            }

            if (offset == null)
            {
                if (count == 0)
                {
                    return;
                }

                IDMObjectType foundType;
                if (IsOneTypeOfObjects(out foundType))
                {
                    oneTypeOfObjects = foundType;
                    return;
                }

                // Mixed types: the table is allocated once, and the single-type marker is reset so
                // that later reads go through the offsets.
                offset = new int[DmObjectTypeNamesCount];
                oneTypeOfObjects = IDMObjectType.eLast;
            }

            if (count == 0)
            {
                // An emptied list with an existing table gets all zeros, so every run has zero
                // length.
                Array.Clear(offset, 0, offset.Length);
            }
            else
            {
                UpdateOffsets();
            }
        }

        private bool IsOneTypeOfObjects(out IDMObjectType foundType)
        {
            var count = objects.Count;
            var objectType = objects[0].ObjectType();

            for (var i = 1; i < count; ++i)
            {
                if (objects[i].ObjectType() != objectType)
                {
                    foundType = IDMObjectType.eLast;
                    return false;
                }
            }

            foundType = objectType;
            return true;
        }

        private void UpdateOffsets()
        {
            var count = objects.Count;
            // -1 marks types that have not been seen yet, so the first occurrence of each type
            // records its run start.
            for (int i = 0; i < offset.Length; i++) offset[i] = -1;

            for (var i = 0; i < count; ++i)
            {
                var objectType = objects[i].ObjectType();
                if (offset[(int)objectType] == -1)
                {
                    offset[(int)objectType] = i;
                }
            }

            offset[(int)IDMObjectType.eLast] = count;

            // Filling from the right gives each absent type the next type's start, so its run is
            // empty; in the example above, slot 2 copies slot 3's value of 2.
            for (var i = offset.Length - 2; i >= 0; --i)
            {
                if (offset[i] == -1)
                {
                    offset[i] = offset[i + 1];
                }
            }
        }

        /// <summary>
        /// Forces the object to recalculate sorting and structures the next time when used, to avoid un-necessary work.
        /// </summary>
        private void MakeListUnusable()
        {
            // Only clears the flag, so a series of edits costs one re-sort at the next read.
            isReadyToUse = false;
        }
    }
}
