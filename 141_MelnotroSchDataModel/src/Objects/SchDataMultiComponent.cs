/*
 * Keeps a multi-part component's children in two collections. The definition holds every child of
 * every part. partIdObjectList holds only the children whose owner part ID equals the current part
 * or is a special sub-part ID. Every add, insert, remove and move goes to the definition first,
 * then is mirrored onto partIdObjectList when the child belongs to the current part.
 * SetCurrentPartID rebuilds partIdObjectList from the definition whenever the part changes, and
 * sets it back to null when nothing matches. Iteration uses the part list only for current-part
 * primitive filters; counting, indexing, replication and handle creation use the full list.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public sealed class SchDataMultiComponent : SchDataComponent
    {
        /// <summary>
        /// Count, GetAt, IndexOf, Clear and handle creation all read its ObjectList. That list can
        /// be null, and each of these methods then treats it as empty.
        /// </summary>
        private readonly SchDataMultiComponentDefinition definition = new SchDataMultiComponentDefinition();
        /// <summary>
        /// Null until first needed, and set back to null when a part switch finds no matching
        /// child.
        /// </summary>
        private List<ISchDataObject> partIdObjectList;

        public SchDataMultiComponent(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId)
        {
        }

        public SchDataMultiComponent(SchDataComponent dataComponent)
            : base(dataComponent)
        {
            // Moves every child held in the base container's own storage into the definition
            // through the overriding Add, then empties that base storage so each child is stored
            // once.
            for (var i = 0; i < base.Count(); i++)
            {
                Add(base.GetAt(i));
            }

            base.Clear();
        }

        public override ISchDataObject Replicate()
        {
            // The replica gets a null owner and the same object ID. CopyAdditionalFieldsTo then
            // fills it with replicated children.
            var newDataObject = new SchDataMultiComponent(null, this.GetObjectID());
            CopyFieldsTo(newDataObject);
            CopyAdditionalFieldsTo(newDataObject);

            return newDataObject;
        }

        // it adds the child into a list used to access children objects of all parts (child's owner part id is not important)
        // and into a list containing just the objects belonging to current subpart
        public override void Add(ISchDataObject argChild)
        {
            definition.Add(argChild);

            // Owner container and in-container flag are set for every child, because IndexOf
            // depends on both.
            argChild.SetOwnerContainer(this);
            argChild.SetInContainer(true);

            // Children of other parts stay only in the definition.
            if (BelongsToThisSubPart(argChild))
            {
                if (partIdObjectList == null)
                {
                    partIdObjectList = new List<ISchDataObject>();
                }

                partIdObjectList.Add(argChild);
            }
        }

        public override int Count()
        {
            return definition.ObjectList == null ? 0 : definition.ObjectList.Count;
        }

        public override int CountAllLevels()
        {
            var count = 0;

            if (definition.ObjectList != null)
            {
                foreach (var obj in definition.ObjectList)
                {
                    if (obj is ISchDataContainer container)
                    {
                        // Only container children count, each as 1 plus its own nested count;
                        // other children add nothing. Example: two containers with 3 and 0 nested
                        // objects give (1+3) + (1+0) = 5.
                        count += 1 + container.CountAllLevels();
                    }
                }
            }

            return count;
        }

        public override ISchDataObject GetAt(int argIndex)
        {
            // With no list in the definition, this returns null for any index.
            if (definition.ObjectList == null)
                return default;


            return definition.ObjectList[argIndex];

        }

        public override void Clear()
        {
            if (definition.ObjectList != null)
            {
                // Iterates from the last index down, so removals from the list don't shift entries
                // not yet visited.
                for (var i = definition.ObjectList.Count - 1; i >= 0; i--)
                {
                    RemoveEx(definition.ObjectList[i]);
                }
            }
        }

        // gather objects: comps, lib comps, or multi-comps
        // use the partIdObjectList
        public override void GetIteratedObjectList(ISchDataObjectFilter filter)
        {
            var filterList = filter.FilterList;
            
            // The current part's list is used when the filter asks for current-part primitives, or
            // for one part's primitives whose ID equals the current part. Any other filter walks
            // the children of every part.
            if (filterList.ContainsCurrentPartPrimitivesFilter() || (filterList.ContainsPartPrimitivesFilter(out int partId) && partId == GetCurrentPartID()))
            {
                GetIteratedObjectListInternal(partIdObjectList, filter);
            }
            else
            {
                GetIteratedObjectListInternal(definition.ObjectList, filter);
            }
        }

        public override int IndexOf(ISchDataObject argChild)
        {
            // check if argChild contains the children list
            if (argChild.GetInContainer() && argChild.GetOwnerContainer() == this)
            {
                // The position comes from the definition, so it counts children of all parts, not
                // only those of the current part.
                return definition.IndexOf(argChild);
            }

            return -1;
        }

        public override void Insert(ISchDataObject argChild, int argIndex)
        {
            // Note the argument order: the definition takes the index first, while this override
            // takes the child first.
            definition.Insert(argIndex, argChild);

            if (BelongsToThisSubPart(argChild))
            {
                InitPartIdObjectListIfNecessary();

                // argIndex is a position in the definition; InsertInternal turns it into a
                // position in the part list.
                InsertInternal(argChild, argIndex);
            }

        }

        public override void MoveObjectBeforeReference(ISchDataObject argObj, ISchDataObject argRef)
        {
            definition.MoveObjectBeforeReference(argObj, argRef);

            if (BelongsToThisSubPart(argObj))
            {
                // Once the definition has moved argObj, its new definition index is used to
                // reposition it within the part list; MoveObjectBehindReference uses the same
                // helper.
                MoveObjectWithReferenceTo(argObj, argRef);
            }
        }

        public override void MoveObjectBehindReference(ISchDataObject argObj, ISchDataObject argRef)
        {
            definition.MoveObjectBehindReference(argObj, argRef);

            if (BelongsToThisSubPart(argObj))
            {
                MoveObjectWithReferenceTo(argObj, argRef);
            }
        }
        public override void MoveObjectToBeginning(ISchDataObject argObj)
        {
            definition.MoveObjectToBeginning(argObj);

            if (BelongsToThisSubPart(argObj))
            {
                InitPartIdObjectListIfNecessary();

                // InitPartIdObjectListIfNecessary creates a list only when the definition has one,
                // so the part list can still be null here.
                if (partIdObjectList != null)
                {
                    partIdObjectList.Remove(argObj);
                    partIdObjectList.Insert(0, argObj);
                }
            }
        }

        public override void MoveObjectToEnd(ISchDataObject argObj)
        {
            definition.MoveObjectToEnd(argObj);

            if (BelongsToThisSubPart(argObj))
            {
                InitPartIdObjectListIfNecessary();

                if (partIdObjectList != null)
                {
                    partIdObjectList.Remove(argObj);
                    partIdObjectList.Add(argObj);
                }
            }
        }

        public override void MoveObjectToIndex(ISchDataObject argObj, int argIdx)
        {
            definition.MoveObjectToIndex(argIdx, argObj);

            if (BelongsToThisSubPart(argObj))
            {
                InitPartIdObjectListIfNecessary();
                MoveObjectToIndexInternal(argObj, argIdx);
            }
        }

        public override void MoveObjectsOfTypesToFront(HashSet<TObjectId> ids)
        {
            definition.MoveObjectsOfTypesToFront(ids);
            SchContainerUtils.MoveObjectsOfTypesToFront(partIdObjectList, ids);
        }

        public override void Remove(ISchDataObject argChild)
        {
            // The flag is cleared before removal, so IndexOf reports -1 for this child from here
            // on.
            argChild.SetInContainer(false);
            definition.Remove(argChild);

            if (BelongsToThisSubPart(argChild))
            {
                // Null-conditional because the part list may never have been created.
                partIdObjectList?.Remove(argChild);
            }
        }

        public override void CopyAdditionalFieldsTo(ISchDataObject destination)
        {
            base.CopyAdditionalFieldsTo(destination);

            // Each child is replicated and added through the target's Add, which also files it
            // into the target's part list according to the target's current part ID at that
            // moment.
            if (destination is SchDataMultiComponent multi && definition.ObjectList != null)
            {
                foreach (var childObj in definition.ObjectList)
                {
                    multi.Add(childObj.Replicate());
                }
            }
        }

        protected override void CreateChildHandles()
        {
            if (definition.ObjectList != null)
            {
                foreach (var childObj in definition.ObjectList)
                {
                    // Only SchDataContainer children whose HandleNeeded returns true get handles.
                    // An implementation map, for example, returns false and is skipped.
                    if (childObj is SchDataContainer dataContainer && dataContainer.HandleNeeded())
                    {
                        dataContainer.CreateHandle();
                    }
                }
            }

            // Field-object handles are created after those of the children; DestroyChildHandles
            // follows the same order.
            CreateFieldObjectsHandles();
        }
        protected override void DestroyChildHandles()
        {
            if (definition.ObjectList != null)
            {
                foreach (var childObj in definition.ObjectList)
                {
                    if (childObj is SchDataContainer dataContainer && dataContainer.HandleNeeded())
                    {
                        dataContainer.DestroyHandle();
                    }
                }
            }

            DestroyFieldObjectsHandles();
        }

        public override void SetCurrentPartID(int argValue)
        {
            var oldId = GetCurrentPartID();
            base.SetCurrentPartID(argValue);

            // The list is rebuilt only when the ID actually changes; setting the same ID keeps the
            // list as it is.
            if (oldId != GetCurrentPartID())
            {
                // An existing list is emptied and reused; a new one is created only if a child
                // matches and there is none yet.
                partIdObjectList?.Clear();

                if (definition.ObjectList != null)
                {
                    foreach (var childObj in definition.ObjectList)
                    {
                        if (BelongsToThisSubPart(childObj))
                        {
                            if (partIdObjectList == null)
                            {
                                partIdObjectList = new List<ISchDataObject>();
                            }

                            partIdObjectList.Add(childObj);
                        }
                    }
                }

                // if the list is empty, set it back to NULL
                if (partIdObjectList is { Count: 0 })
                {
                    partIdObjectList = null;
                }
            }
        }
        private bool BelongsToThisSubPart(ISchDataObject childObj)
        {
            var ownerPartId = GetOwnerPartId(childObj);
            // Example: with current part 2, a child owned by part 2 belongs, and so does one
            // carrying a special sub-part ID, while a child owned by part 1 does not.
            return MultiPartUtils.IsSpecialSubPartId(ownerPartId) || ownerPartId == GetCurrentPartID();
        }
        private int GetOwnerPartId(ISchDataObject childObj)
        {
            if (childObj is ISchDataGraphicalObject graphicalObject)
            {
                return graphicalObject.GetOwnerPartId();
            }
            else
            {
                // Non-graphical children get -1, so they belong only if -1 counts as a special
                // sub-part ID or equals the current part ID.
                return -1;
            }
        }

        private void GetIteratedObjectListInternal(IReadOnlyList<ISchDataObject> objectList, ISchDataObjectFilter filter)
        {
            if (objectList != null)
            {
                foreach (var obj in objectList)
                {
                    if (obj is SchDataContainer container)
                    {
                        FilterContainer(container, filter);
                    }
                }
            }
            
            // Field objects are processed after the children, even when objectList is null.
            ProcessFieldObjects(this, filter);
        }

        private void InitPartIdObjectListIfNecessary()
        {
            if (partIdObjectList == null && definition.ObjectList != null)
            {
                partIdObjectList = new List<ISchDataObject>();
            }
        }

        private void MoveObjectWithReferenceTo(ISchDataObject childObj, ISchDataObject childObjToReferTo)
        {
            // Does nothing unless the reference object is in the definition and the moved object
            // can still be found there.
            if (definition.IndexOf(childObjToReferTo) != -1)
            {
                var index = definition.IndexOf(childObj);
                if (index != -1)
                {
                    if (partIdObjectList == null)
                    {
                        partIdObjectList = new List<ISchDataObject>();
                    }

                    MoveObjectToIndexInternal(childObj, index);
                }
            }
        }

        private void MoveObjectToIndexInternal(ISchDataObject childObj, int index)
        {
            if (partIdObjectList != null)
            {
                // The child is removed first so it isn't listed twice; List.Remove returns false
                // when the child isn't present.
                partIdObjectList.Remove(childObj);
            }

            InsertInternal(childObj, index);

        }

        /// <summary>
        /// Inserts childObj before the first part-list entry whose definition index is at least
        /// index, or appends it when there is none. Example: entries at definition indexes 0, 3 and
        /// 6 with index 4 put the child just before the entry at 6. While the list is null, nothing
        /// happens.
        /// </summary>
        private void InsertInternal(ISchDataObject childObj, int index)
        {
            if (partIdObjectList != null)
            {
                for (int i = 0; i < partIdObjectList.Count; i++)
                {
                    if (definition.IndexOf(partIdObjectList[i]) >= index)
                    {
                        partIdObjectList.Insert(i, childObj);
                        return;

                    }
                }

                partIdObjectList.Add(childObj);

            }
        }

        public override IReadOnlyList<ISchDataObject> GetSchDataObjects()
        {
            // Returns every part's children, not just the current part's; the result may be null.
            return definition.ObjectList;
        }
    }
}
