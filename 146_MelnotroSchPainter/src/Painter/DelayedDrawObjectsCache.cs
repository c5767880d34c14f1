/*
 * Holds graphical objects whose drawing must wait until other objects, named by unique id, have
 * been drawn. Objects are registered with their prerequisite ids. After each object is drawn, its
 * id is passed to GetObjectsToBeDrawnAfter, which yields the waiting objects for which that was
 * the last prerequisite. GetAllRemainingObjects then hands back whatever is still waiting. All
 * three share the object list, the dependency map and the set of prerequisite ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.Extenstions;
using SCHInterfaces;

namespace Melnotro.Sch.Painter.Painter
{
    public class DelayedDrawObjectsCache
    {
        public void RegisterObject(
            IGraphicalObject delayedDrawObject,
            List<string> objectsToBeDrawnBeforeUniqueIds)
        {
            // Every object is queued, but only the first registration of a non-empty id records
            // dependencies; objects with an empty id come back only from GetAllRemainingObjects.
            // The caller's list is stored, not copied, and entries are later removed from it.
            delayedDrawObjects.Add(new DelayedDrawObject(delayedDrawObject));
            var delayedDrawObjectUniqueId = delayedDrawObject.GetState_UniqueId();
            if (delayedDrawObjectUniqueId.Length == 0 || delayedDrawObjectsDependenciesMap.ContainsKey(delayedDrawObjectUniqueId))
            {
                return;
            }

            delayedDrawObjectsDependenciesMap.Add(delayedDrawObjectUniqueId, objectsToBeDrawnBeforeUniqueIds);
            objectsToBeDrawnBeforeUniqueIds.ForEach(objectToBeDrawnBeforeUniqueId =>
                allDependenciesUniqueIds.Add(objectToBeDrawnBeforeUniqueId));
        }

        public IEnumerable<IGraphicalObject> GetObjectsToBeDrawnAfter(string drawnObjectUniqueId)
        {
            // The method is an iterator, so this removal and everything below run only when the
            // result is enumerated. Removing the id from the set means each id releases objects at
            // most once; a later call with the same id yields nothing.
            if (!allDependenciesUniqueIds.Remove(drawnObjectUniqueId))
            {
                yield break;
            }

            for (int i = 0; i < delayedDrawObjects.Count; i++)
            {
                var delayedDrawObject = delayedDrawObjects[i];
                if (delayedDrawObject.IsRemoved)
                {
                    continue;
                }
                var delayedDrawObjectUniqueId = delayedDrawObject.Object.GetState_UniqueId();
                // The drawn id is removed from the object's list before the emptiness check, so
                // progress is kept for objects that still wait on other ids.
                if (
                    delayedDrawObjectUniqueId.Length == 0
                    || !delayedDrawObjectsDependenciesMap.TryGetValue(
                        delayedDrawObjectUniqueId, out var dependenciesList)
                    || !dependenciesList.Remove(drawnObjectUniqueId)
                    || !dependenciesList.IsEmpty())
                {
                    continue;
                }
                // Objects are only flagged here, so list indices stay valid during the loop, and
                // RemoveMarkedObjects compacts the list later. The map entry is removed after the
                // yield, so a later queued object with the same id finds no entry and stays
                // queued.
                delayedDrawObject.IsRemoved = true;
                yield return delayedDrawObject.Object;
                delayedDrawObjectsDependenciesMap.Remove(delayedDrawObjectUniqueId);
            }
        }

        public void RemoveMarkedObjects()
        {
            delayedDrawObjects.RemoveAll(delayedDrawObject => delayedDrawObject.IsRemoved);
        }

        public IEnumerable<IGraphicalObject> GetAllRemainingObjects()
        {
            // Drops released objects first, then yields the rest in registration order, removing
            // each one as the caller moves past it.
            RemoveMarkedObjects();
            while (delayedDrawObjects.Count != 0)
            {
                yield return delayedDrawObjects.First().Object;
                delayedDrawObjects.RemoveAt(0);
            }
        }

        class DelayedDrawObject
        {
            public DelayedDrawObject(
                IGraphicalObject wrappedObject)
            {
                Object = wrappedObject;
            }

            public IGraphicalObject Object { get; }
            public bool IsRemoved { get; set; }
        }

        private readonly List<DelayedDrawObject> delayedDrawObjects = new List<DelayedDrawObject>();

        private readonly Dictionary<string, List<string>> delayedDrawObjectsDependenciesMap
            = new Dictionary<string, List<string>>();

        private readonly HashSet<string> allDependenciesUniqueIds = new HashSet<string>();
    }
}
