/*
 * Collects pending edits to a design as a change set over an IDataProvider and commits them in one
 * step. Changes and NonCanvasChanges map each object id to an original and a new version. The add,
 * delete and copying getter methods write into these maps, while the R getters only read.
 * Sub-objects of complex objects are reached through SubObjectIdToComplexObjectId, so edits to a
 * sub-object land on one shared copy of its owner. StoreChanges writes the set to the data
 * provider and clears all three maps, so the next batch starts empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;

namespace Melnotro.Har.Base.Editor
{
    public class ModelEditHandler : IModelEditHandler
    {
        /// <summary>
        /// Keyed by placeable object id. Each entry pairs the version read from the data provider
        /// when the entry was created with the current pending version, which DeleteObject sets to
        /// null.
        /// </summary>
        private ConcurrentDictionary<Layer2Id, ChangeData<PlaceableObject>> Changes { get; } = new ConcurrentDictionary<Layer2Id, ChangeData<PlaceableObject>>();
        /// <summary>
        /// Maps each sub-object id of a pending complex object to its owner's id. Entries are
        /// overwritten but never removed until StoreChanges clears the map.
        /// </summary>
        private Dictionary<Layer2Id, Layer2Id> SubObjectIdToComplexObjectId { get; } = new Dictionary<Layer2Id, Layer2Id>();
        private ConcurrentDictionary<Layer2Id, ChangeData<CoreNonCanvasObject>> NonCanvasChanges { get; } = new ConcurrentDictionary<Layer2Id, ChangeData<CoreNonCanvasObject>>();

        public IIdGenerator IdGenerator { get; }
        private IDataProvider DataProvider { get; }

        public ModelEditHandler(IDataProvider dataProvider, IIdGenerator idGenerator)
        {
            DataProvider = dataProvider;
            IdGenerator = idGenerator;
        }

        public int GetProximityDelta()
        {
            return DataProvider.UnitSystem.GetConnectivityTolerance();
        }

        public void AddOrUpdateObject(PlaceableObject placeableObject)
        {
            var id = placeableObject.Id;

            // An existing entry only swaps its new version, so the original recorded on the first
            // edit survives any number of updates.
            if (Changes.TryGetValue(id, out var changeData))
            {
                changeData.SetNewObject(placeableObject);
            }
            else
            {
                // On the first edit of this id, the original is fetched from the data provider
                // now, before any pending version exists for it.
                Changes.TryAdd(id, new ChangeData<PlaceableObject>(DataProvider.GetPlaceableObject(id), placeableObject));
            }

            // Fill lookup dictionary
            if (placeableObject is IComplexObject<CoreCanvasObject> complexObject)
            {
                // Registers every sub-object so that a later lookup by sub-object id resolves
                // through this pending owner instead of the data provider.
                var subObjects = complexObject.GetSubObjects();
                foreach (var subObject in subObjects)
                {
                    SubObjectIdToComplexObjectId[subObject.Id] = id;
                }
            }
        }

        public void AddOrUpdateLayer2Object(ILayer2PlaceableObject l2PlaceableObject)
        {
            // Anything that is not a PlaceableObject is rejected with ArgumentException rather
            // than stored.
            if (l2PlaceableObject is not PlaceableObject placeableObject)
            {
                throw new ArgumentException("An argument of the non-" + nameof(PlaceableObject) + " type passed to the method.");
            }
            AddOrUpdateObject(placeableObject);
        }

        public void DeleteObject(Layer2Id placeableObjectId)
        {
            if (Changes.TryGetValue(placeableObjectId, out var changeData))
            {
                // An entry reporting IsAdded is dropped entirely. Otherwise the entry stays with a
                // null new version, so StoreChanges removes the original.
                if (changeData.IsAdded)
                {
                    Changes.TryRemove(placeableObjectId, out _);
                }
                else
                {
                    changeData.SetNewObject(null);
                }
            }
            else
            {
                // Uses the read-only lookup, so deleting an untouched object records only its
                // original and makes no copy. An id that resolves to nothing, or to a
                // non-PlaceableObject, records nothing.
                if (GetObjectR(placeableObjectId) is PlaceableObject originalObject)
                {
                    Changes.TryAdd(placeableObjectId, new ChangeData<PlaceableObject>(originalObject, null));
                }
            }
        }

        public CoreCanvasObject GetObject(Layer2Id coreCanvasObjectId)
        {
            // Editable lookup: an untouched object is copied into the change set first, so callers
            // can modify the result.
            return GetObjectInternal(coreCanvasObjectId, true);
        }

        public ILayer2CoreObject GetLayer2Object(Layer2Id id)
        {
            return GetObject(id);
        }

        public CoreCanvasObject GetObjectR(Layer2Id coreCanvasObjectId)
        {
            // Read-only lookup: when no change exists it returns the data provider's own object,
            // which must not be modified.
            return GetObjectInternal(coreCanvasObjectId, false);
        }

        public ILayer2CoreObject GetLayer2ObjectR(Layer2Id id)
        {
            return GetObjectR(id);
        }

        private CoreCanvasObject GetObjectInternal(Layer2Id coreCanvasObjectId, bool createObjectCopy)
        {
            // A pending entry wins even when its new version is null, so a deleted object reads as
            // null.
            if (Changes.TryGetValue(coreCanvasObjectId, out var changeData))
            {
                return changeData.NewObject;
            }

            // A sub-object of a registered complex owner is taken from the owner's pending
            // version. This goes through GetObject, which copies the owner if it has no entry.
            if (SubObjectIdToComplexObjectId.TryGetValue(coreCanvasObjectId, out var complexObjectId))
            {
                return (GetObject(complexObjectId) as IComplexObject<CoreCanvasObject>)?.GetSubObject(coreCanvasObjectId);
            }

            var orgObject = DataProvider.GetCoreCanvasObject(coreCanvasObjectId);

            if (orgObject == null)
            {
                return null;
            }

            var owner = orgObject as PlaceableObject;

            // A non-placeable object is climbed through its OwnerObject links until a
            // PlaceableObject is reached; that owner is the unit that gets copied and stored.
            if (owner == null)
            {
                var tmpOwner = (CoreObject)orgObject;
                do
                {
                    tmpOwner = tmpOwner.OwnerObject;
                    owner = tmpOwner as PlaceableObject;
                } while (owner == null);
            }

            // If the owner is already pending, the sub-object comes from the owner's new version;
            // the result is null when that version is null or not complex.
            if (Changes.TryGetValue(owner.Id, out changeData))
            {
                return (changeData.NewObject as IComplexObject<CoreCanvasObject>)?.GetSubObject(coreCanvasObjectId);
            }

            if (!createObjectCopy)
            {
                return orgObject;
            }

            // The whole owner is copied, not just the requested part. For example, asking for a
            // sub-object of an untouched complex object copies the owner, maps its sub-object ids
            // and returns the matching sub-object from the copy. A second call for the same id
            // then returns that same instance through the lookup.
            var newOwnerObject = DataProvider.CreateObjectCopy(owner);

            AddOrUpdateObject(newOwnerObject);
            return newOwnerObject.Id == coreCanvasObjectId ? newOwnerObject : (newOwnerObject as IComplexObject<CoreCanvasObject>)?.GetSubObject(coreCanvasObjectId);
        }

        public void AddOrUpdateNonCanvasObject(CoreNonCanvasObject coreNonCanvasObject)
        {
            var id = coreNonCanvasObject.Id;
            // Same rule as for canvas objects: the original recorded on the first edit is kept and
            // only the new version changes.
            if (NonCanvasChanges.TryGetValue(id, out var nonCanvasChangeData))
            {
                nonCanvasChangeData.SetNewObject(coreNonCanvasObject);
            }
            else
            {
                NonCanvasChanges.TryAdd(id, new ChangeData<CoreNonCanvasObject>(DataProvider.GetCoreNonCanvasObject(id), coreNonCanvasObject));
            }
        }

        public void DeleteNonCanvasObject(Layer2Id coreNonCanvasObjectId)
        {
            if (NonCanvasChanges.TryGetValue(coreNonCanvasObjectId, out var nonCanvasChangeData))
            {
                if (nonCanvasChangeData.IsAdded)
                {
                    NonCanvasChanges.TryRemove(coreNonCanvasObjectId, out _);
                }
                else
                {
                    nonCanvasChangeData.SetNewObject(null);
                }
            }
            else
            {
                // A read-only lookup, so deleting an untouched object makes no copy before
                // recording the deletion.
                var originalObject = GetNonCanvasObjectR(coreNonCanvasObjectId);
                if (originalObject != null)
                {
                    NonCanvasChanges.TryAdd(coreNonCanvasObjectId, new ChangeData<CoreNonCanvasObject>(originalObject, null));
                }
            }
        }

        public CoreNonCanvasObject GetNonCanvasObject(Layer2Id coreNonCanvasObjectId)
        {
            return GetNonCanvasObjectInternal(coreNonCanvasObjectId, true);
        }

        public CoreNonCanvasObject GetNonCanvasObjectR(Layer2Id coreNonCanvasObjectId)
        {
            return GetNonCanvasObjectInternal(coreNonCanvasObjectId, false);
        }

        private CoreNonCanvasObject GetNonCanvasObjectInternal(Layer2Id coreNonCanvasObjectId, bool createNonCanvasObjectCopy)
        {
            // A pending entry wins here too, so a deleted non-canvas object reads as null.
            if (NonCanvasChanges.TryGetValue(coreNonCanvasObjectId, out var nonCanvasChangeData))
            {
                return nonCanvasChangeData.NewObject;
            }

            var orgObject = DataProvider.GetCoreNonCanvasObject(coreNonCanvasObjectId);

            if (orgObject == null)
            {
                return null;
            }

            if (!createNonCanvasObjectCopy)
            {
                return orgObject;
            }

            // The copy is registered before it is returned, so later calls for this id get the
            // same instance from NonCanvasChanges.
            var newObject = DataProvider.CreateNonCanvasObjectCopy(orgObject);

            AddOrUpdateNonCanvasObject(newObject);
            return newObject;
        }

        public void StoreChanges(out bool anyChangesWereStored)
        {
            // Removals run first. Every entry not flagged as added has its id removed, which
            // deletes objects and clears the way for updated versions added in the next loop.
            foreach (var change in GetChanges(canvasChange => !canvasChange.IsAdded))
            {
                DataProvider.RemoveObject(change.Id);
            }
            // Adds the new version of every entry not flagged as deleted, which covers both added
            // and updated objects.
            foreach (var change in GetChanges(canvasChange => !canvasChange.IsDeleted))
            {
                DataProvider.AddObject(change.NewObject);
            }

            // Non-canvas objects follow the same remove-then-add order.
            foreach (var nonCanvasChange in GetNonCanvasChanges(nonCanvasChange => !nonCanvasChange.IsAdded))
            {
                DataProvider.RemoveNonCanvasObject(nonCanvasChange.Id);
            }
            foreach (var nonCanvasChange in GetNonCanvasChanges(nonCanvasChange => !nonCanvasChange.IsDeleted))
            {
                DataProvider.AddNonCanvasObject(nonCanvasChange.NewObject);
            }

            // Computed before the maps are cleared; true when either map held any entry.
            anyChangesWereStored = Changes.Any() || NonCanvasChanges.Any();

            // All three maps are cleared together, so sub-object ids no longer route through
            // owners that are no longer pending.
            Changes.Clear();
            SubObjectIdToComplexObjectId.Clear();
            NonCanvasChanges.Clear();
        }

        public IEnumerable<ChangeData<PlaceableObject>> GetChanges() => Changes.Values;

        public IEnumerable<IChange> GetLayer2Changes()
        {
            return GetChanges();
        }

        private IEnumerable<ChangeData<PlaceableObject>> GetChanges(Func<ChangeData<PlaceableObject>, bool> isChangeValid)
        {
            return Changes.Values.Where(isChangeValid);
        }

        /// <summary>
        /// Rebuilds each matching entry as a typed ChangeData. The casts give null for a side that
        /// is null, such as a deleted object's new version.
        /// </summary>
        public IEnumerable<ChangeData<T>> GetChanges<T>() where T : PlaceableObject
        {
            return Changes.Values
                          .Where(change => change.Is<T>())
                          .Select(change => new ChangeData<T>(change.OrgObject as T, change.NewObject as T));
        }

        /// <summary>
        /// Same as the overload above, with isChangeValid applied to the untyped entry before the
        /// cast.
        /// </summary>
        public IEnumerable<ChangeData<T>> GetChanges<T>(Func<ChangeData<PlaceableObject>, bool> isChangeValid) where T : PlaceableObject
        {
            return Changes.Values
                          .Where(change => change.Is<T>() && isChangeValid(change))
                          .Select(change => new ChangeData<T>(change.OrgObject as T, change.NewObject as T));
        }

        private IEnumerable<ChangeData<CoreNonCanvasObject>> GetNonCanvasChanges(Func<ChangeData<CoreNonCanvasObject>, bool> isNonCanvasChangeValid)
        {
            return NonCanvasChanges.Values.Where(isNonCanvasChangeValid);
        }

        public IEnumerable<ChangeData<T>> GetNonCanvasChanges<T>() where T : CoreNonCanvasObject
        {
            return NonCanvasChanges.Values
                                   .Where(nonCanvasChange => nonCanvasChange.Is<T>())
                                   .Select(nonCanvasChange => new ChangeData<T>(nonCanvasChange.OrgObject as T, nonCanvasChange.NewObject as T));
        }

        /// <summary>
        /// Always throws NotSupportedException, so restoring an original is not available through
        /// this handler.
        /// </summary>
        public ILayer2CoreObject RestoreLayer2Original(Layer2Id id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws NotSupportedException; originals are reachable only through the change
        /// entries.
        /// </summary>
        public ILayer2CoreObject GetLayer2ObjectOriginal(Layer2Id id)
        {
            throw new NotSupportedException();
        }
    }
}
