/*
 * Keeps a layer of pending edits over an IDataProvider, with one ChangeModel per edited, added or
 * deleted top-level SchematicObject, pairing its stored and new versions. Lookups check pending
 * changes first, then childToParent for sub-objects of edited objects, then the store. GetObject
 * copies a stored object's top-level owner and registers the copy as a change on first access,
 * while GetObjectR reads without registering. StoreChanges writes the pending layer to the
 * provider, and ClearChanges or CancelChanges discard it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Sch.Core.Editor
{
    public class ModelEditHandler : IDataChangeProvider, IModelEditHandler, IObjectProvider
    {
        private readonly IDataProvider dataProvider;
        private readonly ConcurrentDictionary<Layer2Id, ChangeModel<SchematicObject>> changedObjects = new ConcurrentDictionary<Layer2Id, ChangeModel<SchematicObject>>();
        /// <summary>
        /// Maps a sub-object id to its top-level owner's id. No method here removes entries,
        /// including the ones that clear changedObjects.
        /// </summary>
        private readonly Dictionary<Layer2Id, Layer2Id> childToParent = new Dictionary<Layer2Id, Layer2Id>();
        private readonly Func<Layer2Id, bool> registerAutoConnectObject;

        public ModelEditHandler(IDataProvider dataProvider, IIdGenerator idGenerator, Func<Layer2Id, bool> registerAutoConnectObject = null)
        {
            this.dataProvider = dataProvider;
            IdGenerator = idGenerator;
            this.registerAutoConnectObject = registerAutoConnectObject;
        }

        public IIdGenerator IdGenerator { get; }

        /// <summary>
        /// For a stored object, the OwnerObject chain is walked up to its SchematicObject, because
        /// changes are tracked only per top-level object.
        /// </summary>
        private CoreObject GetObjectInternal(Layer2Id id, bool makeCopy)
        {
            if (changedObjects.TryGetValue(id, out ChangeModel<SchematicObject> changeModel))
            {
                return changeModel.NewObject;
            }

            // This branch calls GetObject even when reached from GetObjectR, so an owner with no
            // pending change is copied and registered here.
            if (childToParent.TryGetValue(id, out Layer2Id ownerId))
            {
                IComplexObject<CoreObject> complex = (IComplexObject<CoreObject>)GetObject(ownerId);
                return complex?.GetObject(id);
            }

            CoreObject schObject = dataProvider.GetCoreObject(id);
            if (schObject == null)
            {
                return null;
            }

            CoreObject schematicObject = schObject;
            while (!(schObject is SchematicObject))
                schObject = schObject.OwnerObject;

            if (changedObjects.TryGetValue(schObject.Id, out changeModel))
            {
                return ((IComplexObject<CoreObject>)changeModel.NewObject)?.GetObject(id);
            }

            // Returns the object fetched for id itself, not the owner found by the walk.
            if (!makeCopy)
            {
                return schematicObject;
            }

            // The whole owner is copied. Example: asking for a pin of an unchanged part copies the
            // part, registers it, records its children and returns the pin inside the copy. Later
            // calls for the pin reach it through childToParent.
            SchematicObject copy = SchematicUtils.MakeCopy((SchematicObject)schObject);
            AddOrUpdateObject(copy);

            return copy.Id == id ? copy : ((IComplexObject<CoreObject>)copy).GetObject(id);
        }

        public CoreObject GetObject(Layer2Id id)
        {
            return GetObjectInternal(id, true);
        }

        public ILayer2CoreObject GetLayer2Object(Layer2Id id)
        {
            return GetObject(id);
        }

        public CoreObject GetObjectR(Layer2Id id)
        {
            return GetObjectInternal(id, false);
        }

        public ILayer2CoreObject GetLayer2ObjectR(Layer2Id id)
        {
            return GetObjectR(id);
        }

        /// <summary>
        /// An id that is already pending keeps its first original and only takes the new object.
        /// Otherwise the stored version becomes the original.
        /// </summary>
        public void AddOrUpdateObject(SchematicObject obj)
        {
            if (changedObjects.TryGetValue(obj.Id, out ChangeModel<SchematicObject> changeData))
            {
                changeData.Set(obj);
            }
            else
            {
                changedObjects.TryAdd(obj.Id, new ChangeModel<SchematicObject>(dataProvider.GetObject(obj.Id), obj));
            }

            CollectSubObjects(obj);
        }

        public void AddOrUpdateLayer2Object(ILayer2PlaceableObject l2PlaceableObject)
        {
            var schematicObject = l2PlaceableObject as SchematicObject;
            if (schematicObject == null)
            {
                throw new ArgumentException($"An argument of the non-SchematicObject type passed to the method.");
            }

            AddOrUpdateObject(schematicObject);
        }

        private void CollectSubObjects(SchematicObject obj)
        {
            if (obj is IComplexObject<CoreObject> complex)
            {
                foreach (CoreObject coreObject in complex.GetObjects())
                {
                    childToParent[coreObject.Id] = obj.Id;
                }
            }
        }

        /// <summary>
        /// A pending add is dropped, since the store never had it, and a pending update becomes a
        /// delete. An id with no pending change is recorded as deleted only if found, and the cast
        /// requires a top-level SchematicObject.
        /// </summary>
        public void DeleteObject(Layer2Id id)
        {
            if (changedObjects.TryGetValue(id, out ChangeModel<SchematicObject> changeModel))
            {
                if (changeModel.IsAdded)
                {
                    changedObjects.TryRemove(id, out ChangeModel<SchematicObject> _);
                }
                else
                {
                    changeModel.SetDeleted();
                }
            }
            else
            {
                SchematicObject schematicObject = (SchematicObject)GetObjectR(id);
                if (schematicObject != null)
                {
                    changedObjects[id] = ChangeModel<SchematicObject>.DeletedModel(schematicObject);
                }
            }
        }

        /// <summary>
        /// After discarding the change, GetObject copies the stored version and registers it as a
        /// new change. Returns null and changes nothing if the id had no pending change.
        /// </summary>
        public CoreObject RestoreOriginal(Layer2Id id)
        {
            if (changedObjects.TryRemove(id, out ChangeModel<SchematicObject> _))
            {
                return GetObject(id);
            }
            return null;
        }

        public ILayer2CoreObject RestoreLayer2Original(Layer2Id id)
        {
            return RestoreOriginal(id);
        }

        public IEnumerable<ChangeModel<SchematicObject>> GetChanges()
        {
            return changedObjects.Values;
        }
        
        public IEnumerable<IChange> GetLayer2Changes()
        {
            return GetChanges();
        }

        /// <summary>
        /// Yields new ChangeModel instances cast to T rather than the stored ones.
        /// </summary>
        public IEnumerable<ChangeModel<T>> GetChanges<T>() where T : SchematicObject
        {
            foreach (ChangeModel<SchematicObject> changeModel in changedObjects.Values)
            {
                if (changeModel.Is<T>())
                {
                    yield return new ChangeModel<T>(changeModel.OrgObject as T, changeModel.NewObject as T);
                }
            }
        }

        public IEnumerable<ChangeModel<T>> GetChanges<T>(Func<IChange, bool> predicate) where T : SchematicObject
        {
            foreach (ChangeModel<SchematicObject> changeModel in changedObjects.Values)
            {
                if (changeModel.Is<T>() && predicate(changeModel))
                {
                    yield return new ChangeModel<T>(changeModel.OrgObject as T, changeModel.NewObject as T);
                }
            }
        }

        public IEnumerable<ChangeModel<SchematicObject>> GetChangesNoConvert<T>() where T : SchematicObject
        {
            foreach (ChangeModel<SchematicObject> changeModel in changedObjects.Values)
            {
                if (changeModel.Is<T>())
                {
                    yield return new ChangeModel<SchematicObject>(changeModel.OrgObject, changeModel.NewObject);
                }
            }
        }

        public IEnumerable<ChangeModel<SchematicObject>> GetChanges(Func<ChangeModel<SchematicObject>, bool> predicate)
        {
            return changedObjects.Values.Where(predicate);
        }

        /// <summary>
        /// First every non-add removes the stored object, then every non-delete adds its new
        /// object. So an update is removed and re-added, an add is only added, and a delete is only
        /// removed.
        /// </summary>
        public void StoreChanges(bool clearWhenStored = true)
        {
            foreach (ChangeModel<SchematicObject> changeModel in GetChanges(change => !change.IsAdded))
            {
                dataProvider.RemoveObject(changeModel.Id);
            }

            foreach (ChangeModel<SchematicObject> changeModel in GetChanges(change => !change.IsDeleted))
            {
                dataProvider.AddObject(changeModel.NewObject);
            }

            // With false, the changes stay pending and a later call writes them again.
            if (clearWhenStored)
            {
                changedObjects.Clear();
            }
        }

        public IReadOnlyList<Layer2Id> ClearChanges()
        {
            // The ids are copied before Clear so the caller still receives them.
            IReadOnlyList<Layer2Id> changedIds = changedObjects.Keys.ToList();
            changedObjects.Clear();
            return changedIds;
        }

        public void CancelChanges()
        {
            changedObjects.Clear();
        }

        public CoreObject GetObjectOriginal(Layer2Id id)
        {
            return dataProvider.GetCoreObject(id);
        }

        public ILayer2CoreObject GetLayer2ObjectOriginal(Layer2Id id)
        {
            return GetObjectOriginal(id);
        }

        public CoreObject GetObjectCurrent(Layer2Id id)
        {
            return GetObjectR(id);
        }

        /// <summary>
        /// Uses the optional delegate from the constructor, which must have been supplied. Its
        /// result is ignored.
        /// </summary>
        public void RegisterAutoConnectObjectId(Layer2Id objId)
        {
            registerAutoConnectObject(objId);
        }

        public int GetConnectivityTolerance()
        {
            return dataProvider.GetConnectivityTolerance();
        }
    }
}
