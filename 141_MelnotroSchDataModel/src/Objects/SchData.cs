/*
 * Keeps an ordered list of child data objects inside a container and keeps each child's owner
 * link, in-container flag and document handle registration in step with that list. Add and Remove
 * change only membership and flags, while AddEx and RemoveEx also create or destroy handles;
 * CreateHandle and DestroyHandle on a container go down into child containers and field objects
 * through per-container processors. For saving, AddToListForSave flattens a container tree into a
 * base list and an additional list, and stamps every child with the list index of its owner.
 * Filtered traversal runs through GetIteratedObjectList and FilterContainer, which call each other
 * to descend. The file also holds small types that set defaults for cross-sheet connectors,
 * designators and directives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects.Comparators;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Processors;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Objects
{
    /// <summary>
    /// Abstract base that adds no members beyond the constructor; it only ties the container
    /// behaviour to ISchDataConnectivityStorage.
    /// </summary>
    public abstract class SchDataConnectivityStorage : SchDataContainer, ISchDataConnectivityStorage, ISchDataContainer, ISchDataObject
    {
        protected SchDataConnectivityStorage(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }
    }

    public class SchDataContainer : SchDataObject, ISchDataContainer, ISchDataObject, ISchDataObjectProcessor, ISchDataObjectsListOwner
    {
        /// <summary>
        /// Created on first use by GetCreateHandleProcessor and then reused for every later
        /// CreateFieldObjectsHandles call on this container.
        /// </summary>
        private SchDataCreateHandleProcessor createHandleProcessor;

        private SchDataDestroyHandleProcessor destroyHandleProcessor;

        /// <summary>
        /// Only stored here and carried over by CopyFieldsTo and the copy constructor; nothing in
        /// this class reads it for logic.
        /// </summary>
        private int generalField;

        /// <summary>
        /// Stays null until the first Add, and every method here treats null as an empty container.
        /// </summary>
        private List<ISchDataObject> objectList;

        public string WiringDiagramOriginUniqueId {
            get
            {
                return wiringDiagramOriginUniqueId;
            }
            set
            {
                // Null becomes empty, so HasWiringDiagramOrigin can test Length without a null
                // check.
                wiringDiagramOriginUniqueId = value ?? string.Empty;
            }
        }
        private string wiringDiagramOriginUniqueId = string.Empty;

        public SchDataContainer(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }

        /// <summary>
        /// The copy takes the source's list reference rather than a new list, so both containers
        /// see the same children and an Add through either one shows up in both.
        /// </summary>
        public SchDataContainer(SchDataContainer dataContainer) : base(dataContainer)
        {
            createHandleProcessor = dataContainer.createHandleProcessor;
            destroyHandleProcessor = dataContainer.destroyHandleProcessor;
            generalField = dataContainer.generalField;
            objectList = dataContainer.objectList;            
            WiringDiagramOriginUniqueId = dataContainer.WiringDiagramOriginUniqueId;
        }

        /// <summary>
        /// Appends the child and marks this container as its owner, but creates no handle; AddEx is
        /// the variant that also registers the child with the document.
        /// </summary>
        public virtual void Add(ISchDataObject argChild)
        {
            if (objectList == null)
            {
                objectList = new List<ISchDataObject>();
            }
            objectList.Add(argChild);
            argChild.SetOwnerContainer(this);
            argChild.SetInContainer(true);
        }

        public void AddEx(ISchDataObject argChild)
        {
            Add(argChild);
            // The handle is created only after Add, because registration goes through the child's
            // owner chain to reach the document.
            if (argChild.HandleNeeded())
            {
                argChild.CreateHandle();
            }
        }

        /// <summary>
        /// Appends this container to the additional list and then recurses into its child
        /// containers. Each of those children gets this container's position in that list as its
        /// owner index, with the additional-list flag set. Example: if argList already held 3
        /// entries, this container lands at index 3 and each child container is given owner index
        /// 3.
        /// </summary>
        public void AddToAdditionalListForSave(ISchDataObjectList argList)
        {
            argList.Add(this);
            if (GetOwnerContainer() is ISchDataContainer schDataContainer)
            {
                // Records where this object sits among its owner's children, so the saved order
                // can be rebuilt later.
                SetIndexInSheetForSave(schDataContainer.IndexOf(this));
            }
            // Read after the Add above, so the index is this container's own slot.
            int index = argList.Count() - 1;
            SchDataIterator schDataIterator = new SchDataIterator(this);
            // Another version's ALL_CHILDREN: every child of this container; each nested container
            // adds its own children as it recurses.
            schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            foreach (ISchDataObject data in schDataIterator)
            {
                if (data is ISchDataContainer childContainer)
                {
                    childContainer.SetOwnerIndexForSave(index);
                    childContainer.SetOwnerIndexForSaveAdditionalList(true);
                    childContainer.AddToAdditionalListForSave(argList);
                }
            }
        }

        /// <summary>
        /// Appends this container to the base list, then saves its sorted child containers after
        /// it. A child whose object id is in AdditionalObjectObjectIdSet goes to the additional
        /// list instead, but its own owner index still points into the base list with the flag
        /// false. Only that child's descendants refer to positions in the additional list.
        /// </summary>
        public virtual void AddToListForSave(ISchDataObjectList argBaseList, ISchDataObjectList argAdditionalList)
        {
            argBaseList.Add(this);
            if (GetOwnerContainer() is ISchDataContainer schDataContainer)
            {
                SetIndexInSheetForSave(schDataContainer.IndexOf(this));
            }
            int ownerIndex = argBaseList.Count() - 1;
            List<ISchDataContainer> list = new List<ISchDataContainer>();
            FillChildrenListForSave(list);
            SchDataObjectComparator comparer = new SchDataObjectComparator();
            // The sort changes only the save order, not the order of objectList.
            list.Sort(comparer);
            foreach (ISchDataContainer item in list)
            {
                // Replaces the per-child counter that FillChildrenListForSave wrote, so every
                // saved child points at this container's slot in the base list.
                item.SetOwnerIndexForSave(ownerIndex);
                item.SetOwnerIndexForSaveAdditionalList(false);
                if (SchDataConsts.AdditionalObjectObjectIdSet.Contains(item.GetObjectID()))
                {
                    item.AddToAdditionalListForSave(argAdditionalList);
                }
                else
                {
                    item.AddToListForSave(argBaseList, argAdditionalList);
                }
            }
        }

        /// <summary>
        /// Counts direct children only, of any type.
        /// </summary>
        public virtual int Count()
        {
            if (objectList == null)
            {
                return 0;
            }
            return objectList.Count;
        }

        /// <summary>
        /// Counts container descendants at every depth; children that are not ISchDataContainer add
        /// nothing. Example: child A holding one container C, plus container B and one plain
        /// object, gives (1 + 1) + (1 + 0) = 3.
        /// </summary>
        public virtual int CountAllLevels()
        {
            int count = 0;
            if (objectList != null)
            {
                foreach (ISchDataObject item in objectList)
                {
                    if (item is ISchDataContainer schDataContainer)
                    {
                        count += 1 + schDataContainer.CountAllLevels();
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Returns null when no child was ever added; otherwise an index outside the list throws
        /// like any List indexer.
        /// </summary>
        public virtual ISchDataObject GetAt(int argIndex)
        {
            if (objectList == null)
            {
                return null;
            }
            return objectList[argIndex];
        }

        public virtual void Clear()
        {
            if (objectList != null)
            {
                // Walks backwards because RemoveEx removes the item from objectList; a forward
                // walk would skip the element after each removal.
                for (int index = objectList.Count - 1; index >= 0; index--)
                {
                    RemoveEx(objectList[index]);
                }
            }
        }

        public int GetGeneralField()
        {
            return generalField;
        }

        /// <summary>
        /// Filters each direct child that is a concrete SchDataContainer, then hands the field
        /// objects to ProcessFieldObjects with this container as the processor. ProcessObject
        /// routes them into FilterContainer, so field objects are filtered the same way as listed
        /// children.
        /// </summary>
        public virtual void GetIteratedObjectList(ISchDataObjectFilter filter)
        {
            if (objectList != null)
            {
                foreach (ISchDataObject item in objectList)
                {
                    if (item is SchDataContainer container)
                    {
                        FilterContainer(container, filter);
                    }
                }
            }
            ProcessFieldObjects(this, filter);
        }

        public virtual int IndexOf(ISchDataObject argChild)
        {
            // Returns -1 unless the child is flagged as in a container and owned by this one. An
            // object still in the list whose owner was reset is therefore reported as absent.
            if (objectList == null || !argChild.GetInContainer() || argChild.GetOwnerContainer() != this)
            {
                return -1;
            }
            return objectList.IndexOf(argChild);
        }

        public virtual void Insert(ISchDataObject argChild, int argIndex)
        {
            // Unlike Add, this sets no owner or in-container flag, and it does nothing when the
            // list was never created.
            objectList?.Insert(argIndex, argChild);
        }

        public virtual void MoveObjectBeforeReference(ISchDataObject argObj, ISchDataObject argRef)
        {
            // Nothing moves unless argRef is present and argObj was actually removed. The index of
            // argRef is read after the removal, so it is already shifted. Example: [A,B,C] with C
            // before A: removal gives [A,B], A is at 0, result [C,A,B].
            if (objectList != null && objectList.Contains(argRef) && objectList.Remove(argObj))
            {
                int index = objectList.IndexOf(argRef);
                objectList.Insert(index, argObj);
            }
        }

        public virtual void MoveObjectBehindReference(ISchDataObject argObj, ISchDataObject argRef)
        {
            if (objectList != null && objectList.Contains(argRef) && objectList.Remove(argObj))
            {
                int index = objectList.IndexOf(argRef);
                // Inserting at the reference's index plus one puts argObj right after it. Example:
                // [A,B,C] with A behind C: removal gives [B,C], C is at 1, A goes to 2, result
                // [B,C,A].
                objectList.Insert(index + 1, argObj);
            }
        }

        public virtual void MoveObjectToBeginning(ISchDataObject argObj)
        {
            if (objectList != null)
            {
                // argObj is inserted whether or not Remove found it.
                objectList.Remove(argObj);
                objectList.Insert(0, argObj);
            }
        }

        public virtual void MoveObjectToEnd(ISchDataObject argObj)
        {
            if (objectList != null)
            {
                objectList.Remove(argObj);
                objectList.Add(argObj);
            }
        }

        public virtual void MoveObjectToIndex(ISchDataObject argObj, int argIdx)
        {
            if (objectList != null)
            {
                objectList.Remove(argObj);
                // Count is read after the Remove, so the bound passed is the list size without
                // argObj.
                argIdx = MathHelper.Clamp(argIdx, 0, objectList.Count);
                objectList.Insert(argIdx, argObj);
            }
        }

        public virtual void MoveObjectsOfTypesToFront(HashSet<TObjectId> ids)
        {
            SchContainerUtils.MoveObjectsOfTypesToFront(objectList, ids);
        }

        public virtual void Remove(ISchDataObject argChild)
        {
            // Clears only the in-container flag; the owner link and any handle stay as they were,
            // which is why RemoveEx exists.
            argChild.SetInContainer(false);
            objectList?.Remove(argChild);
        }

        public void RemoveEx(ISchDataObject argChild)
        {
            // The handle is destroyed while the object is still listed and owned, before Remove
            // changes its flags.
            if (argChild.HandleNeeded())
            {
                argChild.DestroyHandle();
            }
            Remove(argChild);
        }

        /// <summary>
        /// Detaches the object's links after destroying its handle, but leaves it in objectList.
        /// </summary>
        public void ResetOwnershipFields(ISchDataObject argObj)
        {
            if (argObj.HandleNeeded())
            {
                argObj.DestroyHandle();
            }
            argObj.SetOwnerContainer(null);
            argObj.SetInContainer(false);
        }

        /// <summary>
        /// Destroys child handles of a container object even when HandleNeeded is false for it, and
        /// clears only the owner, keeping the in-container flag.
        /// </summary>
        public void ResetOwnerContainerOnly(ISchDataObject argObj)
        {
            if (argObj.HandleNeeded())
            {
                argObj.DestroyHandle();
            }
            (argObj as SchDataContainer)?.DestroyChildHandles();
            argObj.SetOwnerContainer(null);
        }

        public void SetGeneralField(int argValue)
        {
            generalField = argValue;
        }

        public void SetOwnershipFields(ISchDataObject argObj)
        {
            // When the owner changes, the handle is destroyed under the old owner and created
            // again under the new one, because the handle text depends on the owning document in
            // GetHandle. When the owner is already this container, only the flags are set again.
            if (argObj.GetOwnerContainer() != this)
            {
                if (argObj.HandleNeeded())
                {
                    argObj.DestroyHandle();
                }
                argObj.SetOwnerContainer(this);
                argObj.SetInContainer(true);
                if (argObj.HandleNeeded())
                {
                    argObj.CreateHandle();
                }
            }
            else
            {
                argObj.SetOwnerContainer(this);
                argObj.SetInContainer(true);
            }
        }

        /// <summary>
        /// Same owner swap as SetOwnershipFields, but it leaves the in-container flag alone and
        /// does nothing when this container already owns the object.
        /// </summary>
        public void SetOwnerContainerOnly(ISchDataObject argObj)
        {
            if (argObj.GetOwnerContainer() != this)
            {
                if (argObj.HandleNeeded())
                {
                    argObj.DestroyHandle();
                }
                argObj.SetOwnerContainer(this);
                if (argObj.HandleNeeded())
                {
                    argObj.CreateHandle();
                }
            }
        }

        /// <summary>
        /// Runs an owner-setting processor over each field object so they all point back to this
        /// container.
        /// </summary>
        public void SetOwnerContainerForFieldObjects()
        {
            SchDataSetOwnerProcessor processor = new SchDataSetOwnerProcessor(this);
            ProcessFieldObjects(processor, null);
        }

        public override void ProcessFieldObjects(ISchDataObjectProcessor processor, ISchDataObjectFilter filter)
        {
            // The base GetFieldObjects yields nothing, so this loop does work only in subclasses
            // that override it.
            foreach (ISchDataObject fieldObject in GetFieldObjects())
            {
                processor.ProcessObject(fieldObject, filter);
            }
        }

        public virtual IEnumerable<ISchDataObject> GetFieldObjects()
        {
            return Enumerable.Empty<ISchDataObject>();
        }

        /// <summary>
        /// Copies generalField and the origin id but not the children; CopyAdditionalFieldsTo
        /// copies those.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject argDataObject)
        {
            base.CopyFieldsTo(argDataObject);
            ISchDataContainer schDataContainer = argDataObject as ISchDataContainer;
            if (schDataContainer != null)
            {
                schDataContainer.SetGeneralField(generalField);
                schDataContainer.WiringDiagramOriginUniqueId = this.WiringDiagramOriginUniqueId;
            }
        }

        /// <summary>
        /// Lets a container act as the processor for its own field objects during
        /// GetIteratedObjectList.
        /// </summary>
        public void ProcessObject(ISchDataObject dataObject, ISchDataObjectFilter filter)
        {
            if (dataObject is SchDataContainer container)
            {
                FilterContainer(container, filter);
            }
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            // Goes through SetHandle, so a change of unique id also unregisters and re-registers
            // the object with its document.
            SetHandle(string.Empty);
            WiringDiagramOriginUniqueId = string.Empty;
        }

        public override void CreateHandle()
        {
            // Without a SchDataDocument nothing is registered, children included.
            if (GetDocument() is SchDataDocument schDataDocument)
            {
                schDataDocument.AddObject(this);
                CreateChildHandles();
            }
        }

        public override void DestroyHandle()
        {
            if (GetDocument() is SchDataDocument schDataDocument)
            {
                schDataDocument.RemoveObject(this);
                DestroyChildHandles();
            }
        }

        /// <summary>
        /// An empty or global unique id is returned unchanged. Otherwise it is combined with the
        /// owning document's unique id, or empty is returned when there is no document.
        /// </summary>
        public override string GetHandle()
        {
            string uniqueId = GetUniqueId();
            if (uniqueId.Length == 0 || SchDataUtils.IsGlobalHandle(uniqueId))
            {
                return uniqueId;
            }
            if (GetDocument() is not { } document)
            {
                return string.Empty;
            }
            return SchDataUtils.EncodeHandle(document.GetUniqueId(), uniqueId);
        }

        public override void SetHandle(string argValue)
        {
            // Does nothing when the id is unchanged. Otherwise it unregisters under the old id
            // before changing it and registers under the new one, so document lookup follows the
            // id.
            if (GetUniqueId() != argValue)
            {
                if (HandleNeeded())
                {
                    DestroyHandle();
                }
                SetUniqueId(argValue);
                if (HandleNeeded())
                {
                    CreateHandle();
                }
            }
        }

        /// <summary>
        /// Searches to sheet depth, limited to parameter object ids, and returns the first name
        /// that matches case-insensitively, or null.
        /// </summary>
        public ISchDataParameter GetParameterByName(string name)
        {
            SchDataIterator schDataIterator = new SchDataIterator(this);
            schDataIterator.SetDepth(TLookupDepth.eLookupSheet);
            schDataIterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);
            foreach (ISchDataObject item in schDataIterator)
            {
                if (item is ISchDataParameter schDataParameter && string.Equals(schDataParameter.GetName(), name, StringComparison.OrdinalIgnoreCase))
                {
                    return schDataParameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Lazy: the iterator walks the tree only as the caller enumerates, and it yields every
        /// case-insensitive match.
        /// </summary>
        public IEnumerable<ISchDataParameter> GetParametersByName(string name)
        {
            SchDataIterator schDataIterator = new SchDataIterator(this);
            schDataIterator.SetDepth(TLookupDepth.eLookupSheet);
            schDataIterator.AddObjectIdFilter(SchDataConsts.ParameterObjectSet);
            foreach (ISchDataObject item in schDataIterator)
            {
                if (item is ISchDataParameter schDataParameter && string.Equals(schDataParameter.GetName(), name, StringComparison.OrdinalIgnoreCase))
                {
                    yield return schDataParameter;
                }
            }
        }

        public bool HasWiringDiagramOrigin()
        {
            return WiringDiagramOriginUniqueId.Length != 0;
        }

        /// <summary>
        /// Replicates each child into the destination through Add, which sets the replica's owner
        /// and flag; no handles are created.
        /// </summary>
        public override void CopyAdditionalFieldsTo(ISchDataObject destination)
        {
            base.CopyAdditionalFieldsTo(destination);
            ISchDataContainer schDataContainer = destination as ISchDataContainer;
            if (schDataContainer != null && objectList != null)
            {
                foreach (ISchDataObject item in objectList)
                {
                    ISchDataObject schDataObject = item.Replicate();
                    schDataObject.SetInContainer(false);
                    schDataContainer.Add(schDataObject);
                }
            }
        }

        /// <summary>
        /// Collects non-ignored child containers and numbers them from 0. It then appends temporary
        /// wrapper containers for harness associated parts and cavities. Example: three real child
        /// containers get 0, 1 and 2, and every wrapper gets 3.
        /// </summary>
        protected virtual void FillChildrenListForSave(IList<ISchDataContainer> list)
        {
            int childCount = 0;
            SchDataIterator schDataIterator = new SchDataIterator(this);
            // Another version's ALL_CHILDREN: every child, whose own children AddToListForSave
            // saves under it.
            schDataIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
            foreach (ISchDataObject item in schDataIterator)
            {
                // Objects marked ignore-on-save are skipped.
                if (item.GetIgnoreOnSave())
                {
                    continue;
                }
                if (item is ISchDataContainer schDataContainer)
                {
                    list.Add(schDataContainer);
                    schDataContainer.SetOwnerIndexForSave(childCount);
                    childCount++;
                }
            }
            if (this is ISchDataHarnessAssociatedPartsOwner schDataHarnessAssociatedPartsOwner && schDataHarnessAssociatedPartsOwner.AssociatedParts.Any())
            {
                // The wrapper is built fresh on each save with a null owner; adding parts to it
                // through Add makes the wrapper their owner container.
                SchDataHarnessAssociatedParts partsContainer = new SchDataHarnessAssociatedParts(null, TObjectId.eHarnessAssociatedParts);
                AddPartsToContainerAndList(list, partsContainer, schDataHarnessAssociatedPartsOwner.AssociatedParts, childCount);
            }
            if (this is ISchDataHarnessCavitiesOwner schDataHarnessCavitiesOwner)
            {
                if (schDataHarnessCavitiesOwner.Cavities.TryGetValue(THarnessCavityPartType.hctPlug, out var plugCavities) && plugCavities.Any())
                {
                    SchDataHarnessAssociatedParts plugPartsContainer = new SchDataHarnessAssociatedParts(null, TObjectId.eHarnessAssociatedParts);
                    // All wrappers added in this method share the same owner index childCount, which
                    // equals the number of real child containers collected above.
                    AddPartsToContainerAndList(list, plugPartsContainer, plugCavities, childCount);
                }
                // The query covers every non-empty cavity key, hctPlug included.
                foreach (THarnessCavityPartType cavityType in from cavityData in schDataHarnessCavitiesOwner.Cavities
                    where cavityData.Value.Any()
                    select cavityData.Key)
                {
                    // The wrapper's associated-object type is derived from the cavity type key.
                    SchDataAssociatedObjects cavityPartsContainer = new SchDataAssociatedObjects(null, TObjectId.eAssociatedObjects)
                    {
                        AssociatedObjectType = cavityType.ToAssociatedObjectType()
                    };
                    AddPartsToContainerAndList(list, cavityPartsContainer, schDataHarnessCavitiesOwner.Cavities[cavityType], childCount);
                }
            }
        }

        /// <summary>
        /// Puts every part into the wrapper, queues the wrapper for saving and gives it the owner
        /// index passed in.
        /// </summary>
        private void AddPartsToContainerAndList(ICollection<ISchDataContainer> list, ISchDataContainer partsContainer, IList<ISchDataHarnessComponent> parts, int index)
        {
            parts.ForEach(partsContainer.Add);
            list.Add(partsContainer);
            partsContainer.SetOwnerIndexForSave(index);
        }

        /// <summary>
        /// A container is processed only when it passes both the standard and the custom filter.
        /// Sheet depth always descends into it, container depth descends only if it passed the
        /// standard filter, and other depths never descend. Example: at container depth, a
        /// container that fails the standard filter is neither processed nor entered.
        /// </summary>
        protected void FilterContainer(SchDataContainer container, ISchDataObjectFilter filter)
        {
            bool passesFilters = filter.FilterList.ObjectPassFilters(container);
            if (passesFilters && filter.FilterList.ObjectPassCustomFilter(container))
            {
                filter.ProcessObject(container, filter);
            }
            if (filter.Depth == TLookupDepth.eLookupSheet || (filter.Depth == TLookupDepth.eLookupContainer && passesFilters))
            {
                container.GetIteratedObjectList(filter);
            }
        }

        protected virtual void CreateChildHandles()
        {
            // Only concrete SchDataContainer children that need a handle are registered, and each
            // one's CreateHandle recurses into its own children.
            objectList?.ForEach(delegate(ISchDataObject obj)
            {
                if (obj is SchDataContainer schDataContainer && schDataContainer.HandleNeeded())
                {
                    schDataContainer.CreateHandle();
                }
            });
            CreateFieldObjectsHandles();
        }

        protected virtual void DestroyChildHandles()
        {
            // Mirrors CreateChildHandles, so a subtree is unregistered as a whole.
            objectList?.ForEach(delegate(ISchDataObject obj)
            {
                if (obj is SchDataContainer schDataContainer && schDataContainer.HandleNeeded())
                {
                    schDataContainer.DestroyHandle();
                }
            });
            DestroyFieldObjectsHandles();
        }

        protected void CreateFieldObjectsHandles()
        {
            // The local name hides the field; the getter fills the cached field on first use.
            SchDataCreateHandleProcessor createHandleProcessor = GetCreateHandleProcessor();
            ProcessFieldObjects(createHandleProcessor, null);
        }

        protected void DestroyFieldObjectsHandles()
        {
            SchDataDestroyHandleProcessor destroyHandleProcessor = GetDestroyHandleProcessor();
            ProcessFieldObjects(destroyHandleProcessor, null);
        }

        private SchDataCreateHandleProcessor GetCreateHandleProcessor()
        {
            return createHandleProcessor ?? (createHandleProcessor = new SchDataCreateHandleProcessor());
        }

        private SchDataDestroyHandleProcessor GetDestroyHandleProcessor()
        {
            return destroyHandleProcessor ?? (destroyHandleProcessor = new SchDataDestroyHandleProcessor());
        }

        /// <summary>
        /// Hands back the live list, or null when no child was ever added.
        /// </summary>
        public virtual IReadOnlyList<ISchDataObject> GetSchDataObjects()
        {
            return objectList;
        }
    }

    /// <summary>
    /// Power object that behaves as a cross-sheet connector, with its own default style, text and
    /// color.
    /// </summary>
    public class SchDataCrossSheetConnector : SchDataPower, ISchDataCrossSheetConnector, ISchDataPower, ISchDataLabel, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject, ISchDataObjectDefinitionContainer
    {
        private const string DefaultText = "OffSheet";

        public SchDataCrossSheetConnector(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
            SetIsCrossSheetConnector(true);
        }

        public SchDataCrossSheetConnector(SchDataCrossSheetConnector dataCrossSheetConnector) : base(dataCrossSheetConnector)
        {
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);
            SetStyle(TPowerObjectStyle.ePowerCircle);
            // Set again after base.SetDefault, so the object remains a cross-sheet connector once
            // defaults are applied.
            SetIsCrossSheetConnector(true);
            SetText(DefaultText);
            // Takes its color from the directive entry of the color preferences.
            SetColor(SchDataColorPreferences.Instance.GetDirective());
        }
    }

    public class SchDataDesignator : SchDataParameter, ISchDataDesignator, ISchDataParameter, ISchDataComplexText, ISchDataLabel, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
    {
        private const string DefaultName = "Designator";

        public SchDataDesignator(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
            SetName(DefaultName);
            // The name is fixed in the constructor and the parameter is marked not accessible.
            SetReadOnlyState(TParameter_ReadOnlyState.PARAMETER_READONLYSTATE_ISNOTACCESSIBLE);
        }

        /// <summary>
        /// Strips backspace characters; null or empty input becomes an empty string.
        /// </summary>
        public static string SanitizeDesignatorText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                return text.RemoveCharacter('\b');
            }
            return string.Empty;
        }

        public override void SetText(string value)
        {
            // Every text assignment passes through the sanitizer, so stored designator text never
            // holds a backspace.
            base.SetText(SanitizeDesignatorText(value));
        }

        /// <summary>
        /// Runs only for a designator without an owner container. It finds its owner in the list
        /// and takes the place of any previous designator there. The old entry's list slot is set
        /// to null rather than removed, so later indexes stay valid, and its handle is destroyed.
        /// The owner's field objects are then re-parented.
        /// </summary>
        public override void UpdateOwner(ISchDataObjectList list)
        {
            if (GetOwnerContainer() != null)
            {
                return;
            }
            if (GetOwnerFromList(list) is ISchDataDesignatorOwner schDataDesignatorOwner)
            {
                if (schDataDesignatorOwner.GetDesignator() is { } oldDesignator)
                {
                    int oldIndex = list.IndexOf(oldDesignator);
                    if (oldIndex >= 0 && oldIndex < list.Count())
                    {
                        list.Update(oldIndex, null);
                    }
                    oldDesignator.DestroyHandle();
                }
                schDataDesignatorOwner.SetDesignator(this);
                ((ISchDataContainer)schDataDesignatorOwner).SetOwnerContainerForFieldObjects();
            }
        }
    }

    /// <summary>
    /// Graphical object type with no members of its own.
    /// </summary>
    public class SchDataDirective : SchDataGraphicalObject, ISchDataDirective, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
    {
        public SchDataDirective(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
        {
        }
    }
}
