/*
 * Tracks which ObjectInfo instances have been visited in the current traversal, while mapping
 * equal objects to one shared instance across traversals. Visit adds to the per-traversal set and,
 * through a map that Clear never empties, swaps in the first equal instance ever seen, so repeated
 * traversals reuse the same objects. UpdateIfNeeded then repairs port and sheet entry links on
 * those shared instances when a later copy carries a link that the shared one lacks, and records
 * each repaired id in a second map. The query methods read only the per-traversal set.
 */
using Melnotro.Sch.SignalCreator.Model;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Signals
{
    public class VisitedObjectsManager
    {
        public void Clear()
        {
            // HashSet.Clear keeps the grown capacity, so once 17 or more entries were held, the
            // set is replaced with a fresh small one instead. A set obtained earlier from
            // GetVisitedObjects is then no longer the live one.
            if (visitedObjects.Count >= MINIMAL_VISITED_OBJECTS_COUNT_TO_DECREASE_CAPACITY)
            {
                visitedObjects = new HashSet<ObjectInfo>(MINIMAL_VISITED_OBJECTS_COUNT_TO_DECREASE_CAPACITY);
            }
            else
            {
                visitedObjects.Clear();
            }
        }

        public bool Visit(ObjectInfo objectToVisit)
        {
            return VisitInternal(objectToVisit);
        }

        /// <summary>
        /// A new Layer3Id is created on every call. The result is true only if no equal object was
        /// already in the current set.
        /// </summary>
        public bool Visit(TObjectId type, CoreObject value, HierarchyPath hierarchyPath, int? busSignalIndex = null, HarnessEntriesPath harnessEntriesPath = null, int? repeatValue = null)
        {
            return VisitInternal(new ObjectInfo(Layer3Id.Create(), type, value, hierarchyPath, busSignalIndex, harnessEntriesPath, repeatValue));
        }

        /// <summary>
        /// Merges another manager's current set into this one. The objects are canonicalized
        /// against this manager's map, not the other manager's.
        /// </summary>
        public void Visit(VisitedObjectsManager otherVisitedObjectsManager)
        {
            foreach (ObjectInfo info in otherVisitedObjectsManager.visitedObjects)
            {
                Visit(info);
            }
        }

        /// <summary>
        /// Returns true when the object was newly added to the current set. If an equal object was
        /// registered earlier, even before a Clear, that earlier instance is stored instead of the
        /// argument, so the set may hold a different reference than the caller. Otherwise the
        /// argument becomes the shared instance.
        /// </summary>
        private bool VisitInternal(ObjectInfo objectToVisit)
        {
            bool visited = visitedObjects.Add(objectToVisit);

            if (visited)
            {
                if (globalVisitedObjectsMap.TryGetValue(objectToVisit, out ObjectInfo info))
                {
                    visitedObjects.Remove(objectToVisit);
                    visitedObjects.Add(info);
                }
                else
                {
                    globalVisitedObjectsMap.Add(objectToVisit, objectToVisit);
                }
            }
            return visited;
        }

        /// <summary>
        /// Acts only when the shared instance equal to the argument lacks the link that the
        /// argument has. When the argument is itself the shared instance, or no equal one was
        /// visited, nothing changes. The shared port is linked to the shared sheet entry if that
        /// entry was already repaired, and otherwise to the argument's entry. If that entry points
        /// back at the argument's id, its back link is moved to the shared port. Dictionary.Add
        /// throws if an id is recorded twice.
        /// </summary>
        public void UpdateIfNeeded(ObjectInfo objectToUse)
        {
            switch(objectToUse)
            {
                case PortInfo port:
                    {
                        if (port.LinkSheetEntry is not null && globalVisitedObjectsMap.TryGetValue(port, out ObjectInfo p))
                        {
                            if (p is PortInfo visitedPort && visitedPort.LinkSheetEntry is null)
                            {
                                globalUpdatedObjectsMap.Add(port.Id, visitedPort);

                                if (globalUpdatedObjectsMap.TryGetValue(port.LinkSheetEntry.Id, out var objectInfo) && objectInfo is SheetEntryInfo sheetEntry && sheetEntry is not null)
                                {
                                    visitedPort.SetLinkSheetEntry(sheetEntry);
                                }
                                else
                                {
                                    visitedPort.SetLinkSheetEntry(port.LinkSheetEntry);
                                }

                                if (visitedPort.LinkSheetEntry.LinkPort.Id.Equals(port.Id))
                                {
                                    visitedPort.LinkSheetEntry.SetLinkPort(visitedPort);
                                }
                            }
                        }
                    }
                    break;
                // Mirrors the port case with the roles of port and sheet entry swapped.
                case SheetEntryInfo sheetEntry:
                    {
                        if (sheetEntry.LinkPort is not null && globalVisitedObjectsMap.TryGetValue(sheetEntry, out ObjectInfo p))
                        {
                            if (p is SheetEntryInfo visitedSheetEntry && visitedSheetEntry.LinkPort is null)
                            {
                                globalUpdatedObjectsMap.Add(sheetEntry.Id, visitedSheetEntry);
                                if (globalUpdatedObjectsMap.TryGetValue(sheetEntry.LinkPort.Id, out var objectInfo) && objectInfo is PortInfo linkPort && linkPort is not null)
                                {
                                    visitedSheetEntry.SetLinkPort(linkPort);
                                }
                                else
                                {
                                    visitedSheetEntry.SetLinkPort(sheetEntry.LinkPort);
                                }

                                if (visitedSheetEntry.LinkPort.LinkSheetEntry.Id.Equals(sheetEntry.Id))
                                {
                                    visitedSheetEntry.LinkPort.SetLinkSheetEntry(visitedSheetEntry);
                                }
                            }
                        }
                    }
                    break;
                default:
                    {
                        return;
                    }
            }
        }

        public bool Any(Func<ObjectInfo, bool> predicate)
        {
            foreach(ObjectInfo info in visitedObjects)
            {
                if (predicate.Invoke(info))
                {
                    return true;
                }
            }

            return false;
        }

        public bool Contains(ObjectInfo objectToCheck)
        {
            return visitedObjects.Contains(objectToCheck);
        }

        /// <summary>
        /// HashSet enumeration order is unspecified, so this returns an arbitrary visited object,
        /// or null when the set is empty.
        /// </summary>
        public ObjectInfo FirstVisitedObjectOrDefault()
        {
            foreach (ObjectInfo objectInfo in visitedObjects)
            {
                return objectInfo;
            }
            return null;
        }

        /// <summary>
        /// Returns the live set, not a copy, so callers see later visits and any change they make
        /// affects this manager.
        /// </summary>
        internal HashSet<ObjectInfo> GetVisitedObjects() => visitedObjects;

        private const int MINIMAL_VISITED_OBJECTS_COUNT_TO_DECREASE_CAPACITY = 17;

        /// <summary>
        /// Keyed by ObjectInfo equality. Maps each object to the first equal instance visited, and
        /// survives Clear.
        /// </summary>
        private readonly Dictionary<ObjectInfo, ObjectInfo> globalVisitedObjectsMap = new Dictionary<ObjectInfo, ObjectInfo>(10_103);
        /// <summary>
        /// Maps the id of each repaired object to the shared instance that took over its link.
        /// </summary>
        private readonly Dictionary<Layer3Id, ObjectInfo> globalUpdatedObjectsMap = new Dictionary<Layer3Id, ObjectInfo>(1_103);
        private HashSet<ObjectInfo> visitedObjects = new HashSet<ObjectInfo>(MINIMAL_VISITED_OBJECTS_COUNT_TO_DECREASE_CAPACITY);
    }
}
