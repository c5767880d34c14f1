/*
 * Collects hot-spot locations and axis-aligned hot-spot segments, each kept in 1-based parallel
 * slots: a location or segment, plus an optional list of the graphical objects that own it. The
 * AddObjectHotSpots variants hand an object to HotSpotsFinder, which calls back into AddLocation,
 * AddSingleLocation and AddLine to fill the slots. A multimap from location to slot indices is
 * kept in step by every method that adds, moves or overwrites a point, so lookups by location stay
 * valid. Reset rewinds both counters but keeps the allocated owner lists, which later adds empty
 * and reuse.
 */
using System;
using System.Collections.Generic;
using rt_sch_DataModel = RT_SchDataModel;
using Basic;
using RT_SafeInterfaceList;
using S = SCHInterfaces;
using SCHInterfaces;
using rt_basic;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot
{
    public class HotSpotArray : S.IHotSpotArray
    {
        /// <summary>
        /// Caps on stored points and segments; AddLocation and AddLine silently drop anything
        /// beyond them instead of growing further.
        /// </summary>
        private const int MaxHotSpotCount = 16000;
        private const int MaxHotSpotLineCount = 8000;

        /// <summary>
        /// Slot 0 is never used: every loop and range check runs from 1 to count, and entries past
        /// count are leftovers that the counter makes unreachable.
        /// </summary>
        private readonly StorageData<TLocation> hotSpots = new StorageData<TLocation>();
        /// <summary>
        /// Owner lists parallel to hotSpots; a slot stays null when its point was added without an
        /// object and nothing was merged into it later.
        /// </summary>
        private readonly StorageData<SafeInterfaceList> hotSpotObjects = new StorageData<SafeInterfaceList>();

        private readonly StorageData<THotSpotLine> hotSpotLines = new StorageData<THotSpotLine>();
        private readonly StorageData<SafeInterfaceList> hotSpotLineObjects = new StorageData<SafeInterfaceList>();

        /// <summary>
        /// One location can map to several slot indices, since duplicate points are stored
        /// separately until RemoveRedundantLocations merges them.
        /// </summary>
        private readonly MultiMap<TLocation, int> hotSpotLocationToIndexMap = new();

        private int count;
        private int lineCount;

        /// <summary>
        /// Normalized rectangle and cursor shared by SetState_HotSpotFilter and
        /// GetState_HotSpotFilterNext; -1 means no current match.
        /// </summary>
        private TCoordRect filterRect;
        private int filterIndex = -1;

        public HotSpotArray()
        { }

        public void AddObjectHotSpots(S.IGraphicalObject graphicalObject)
        {
            HotSpotsFinder.AddObjectHotSpotsToArray(graphicalObject, this);
        }

        public void AddObjectHotSpots_OnlyElectrical(S.IGraphicalObject graphicalObject)
        {
            HotSpotsFinder.AddObjectHotSpotsToArray_OnlyElectrical(graphicalObject, this);
        }

        public void AddObjectHotSpots_NoBusObject(S.IGraphicalObject graphicalObject)
        {
            HotSpotsFinder.AddObjectHotSpotsToArray_NoBusObject(graphicalObject, this);
        }

        public void AddObjectHotSpots_OnlyBusObject(S.IGraphicalObject graphicalObject)
        {
            HotSpotsFinder.AddObjectHotSpotsToArray_OnlyBusObject(graphicalObject, this);
        }

        public void AddObjectHotSpots_OnlyHarnessObject(S.IGraphicalObject graphicalObject)
        {
            HotSpotsFinder.AddObjectHotSpotsToArray_OnlyHarnessObject(graphicalObject, this);
        }

        public void Reset()
        {
            // Only the point reset also clears the location map, because segments are never
            // indexed there.
            ResetHotSpots();
            ResetHotSpotLines();
        }

        /// <summary>
        /// Merges points at equal locations into one slot, using the factory's shared Temporary
        /// array as scratch; Temporary is reset first, so anything it held is lost.
        /// </summary>
        public void RemoveRedundantLocations()
        {
            HotSpotArrayFactory.Instance.Temporary.Reset();

            // For each slot the inner loop finds the next later slot with an equal location; if
            // found, this slot's owners are merged into it and this point is dropped, so the last
            // occurrence carries the owners of all earlier ones. For example A,B,A: slot 1 merges
            // into slot 3, then B becomes Temporary slot 1 and A, with both owner sets, slot 2,
            // giving B,A.
            for (var i = 1; i <= this.count; i++)
            {
                var alreadyAdded = false;
                var j = i;
                while (!alreadyAdded && j < this.count)
                {
                    j++;
                    alreadyAdded = GeometryUtils.LocationsEqual(this.hotSpots[i], this.hotSpots[j]);
                }

                if (alreadyAdded)
                {
                    this.AddObjectsAtHotSpot(j, this.hotSpotObjects[i]);
                }
                else
                {
                    HotSpotArrayFactory.Instance.Temporary.AddLocation(this.hotSpots[i], null);
                    HotSpotArrayFactory.Instance.Temporary.AddObjectsAtHotSpot(HotSpotArrayFactory.Instance.Temporary.count, this.hotSpotObjects[i]);
                }
            }

            // Clear this array and copy the survivors back in Temporary's order, which re-adds
            // each one to the location map.
            this.ResetHotSpots();
            var objectCount = HotSpotArrayFactory.Instance.Temporary.count;

            for (var i = 1; i <= objectCount; i++)
            {
                this.AddLocation(HotSpotArrayFactory.Instance.Temporary.hotSpots[i], null);
                this.AddObjectsAtHotSpot(this.count, HotSpotArrayFactory.Instance.Temporary.hotSpotObjects[i]);
            }
        }

        void ResetHotSpots()
        {
            // Owner lists are emptied instead of being set to null, so AddLocation and
            // AddObjectsAtHotSpot can reuse the allocated lists.
            foreach (var iface in this.hotSpotObjects)
            {
                iface?.Clear_ISafeInterfaceList();
            }

            this.count = 0;
            this.hotSpotLocationToIndexMap.Clear();
        }

        void ResetHotSpotLines()
        {
            foreach (var iface in this.hotSpotLineObjects)
            {
                iface?.Clear_ISafeInterfaceList();
            }

            this.lineCount = 0;
        }

        public int GetState_Count()
        {
            return this.count;
        }

        public TLocation GetState_HotSpot(int index)
        {
            // Valid indices are 1..count; any other index yields a point at (int.MaxValue,
            // int.MaxValue) as a not-found marker.
            if ((index >= 1) && (index <= this.count))
            {
                return this.hotSpots.GetAt(index);
            }

            var result = new TLocation()
            {
                X = int.MaxValue,
                Y = int.MaxValue,
            };
            return result;
        }

        public void AddSingleLocation(TLocation location)
        {
            // A point added this way gets no owner, so GetState_HotSpotObjects returns null for
            // it, or an empty list if the slot had one before a reset.
            AddLocation(location, null);
        }

        /// <summary>
        /// Appends at slot count+1 and records the point in the location map; with an owner, the
        /// slot's list is created or, if left over from before a reset, emptied so that only this
        /// owner remains.
        /// </summary>
        public void AddLocation(TLocation location, S.IGraphicalObject graphicalObject)
        {
            if (this.count >= MaxHotSpotCount)
                return;
            this.count ++;
            this.hotSpots[this.count] = location;
            this.UpdateHotSpotDictionary(location, this.count);

            if (graphicalObject == null)
                return;
            if (this.hotSpotObjects[this.count] == null)
            {
                this.hotSpotObjects[this.count] = new SafeInterfaceList();
            }
            else
            {
                this.hotSpotObjects[this.count].Clear_ISafeInterfaceList();
            }
            this.hotSpotObjects[this.count].Add_ISafeInterfaceList(graphicalObject);
        }

        public void AddLine(TLocation l1, TLocation l2, S.IGraphicalObject graphicalObject)
        {
            // Only near-horizontal or near-vertical segments are kept. The test uses the owner
            // document's internal tolerance, or zero when there is no object or document; other
            // segments are dropped without notice.
            var xyTol = graphicalObject?.GetOwnerDocumentExt()?.GetState_InternalTolerance() ?? 0;
            if ((GeometryUtils.CoordsEqual(l1.X, l2.X, xyTol)) || (GeometryUtils.CoordsEqual(l1.Y, l2.Y, xyTol)))
            {
                if (this.lineCount < MaxHotSpotLineCount)
                {
                    //correct the line points order
                    if (GeometryUtils.CoordsEqual(l1.X, l2.X, xyTol))
                    {
                        // A segment whose ends match in both axes takes this vertical branch. Only
                        // the compared coordinate is swapped, not whole points, e.g.
                        // (10,50)-(10,20) becomes (10,20)-(10,50).
                        if (l1.Y > l2.Y)
                            GeometryUtils.CoordSwap(ref l1.Y, ref l2.Y);
                    }
                    else
                    {
                        if (l1.X > l2.X)
                            GeometryUtils.CoordSwap(ref l1.X, ref l2.X);
                    }

                    this.lineCount++;

                    this.hotSpotLines[this.lineCount] = new THotSpotLine()
                    {
                        Location1 = l1,
                        Location2 = l2,
                    };

                    if (graphicalObject == null)
                        return;

                    if (this.hotSpotLineObjects[this.lineCount] == null)
                    {
                        this.hotSpotLineObjects[this.lineCount] = new SafeInterfaceList();
                    }
                    else
                    {
                        this.hotSpotLineObjects[this.lineCount].Clear_ISafeInterfaceList();
                    }

                    this.hotSpotLineObjects[this.lineCount].Add_ISafeInterfaceList(graphicalObject);
                }
            }
        }

        /// <summary>
        /// Merges an owner list into a segment slot with AssignOr, creating the slot's list on
        /// first use; indices above lineCount are ignored.
        /// </summary>
        public void AddObjectsAtHotSpotLine(int index, ISafeInterfaceList objectsList)
        {
            if (index > this.lineCount)
                return;
            if (this.hotSpotLineObjects[index] == null)
                this.hotSpotLineObjects[index] = new SafeInterfaceList();
            this.hotSpotLineObjects[index].AssignOr(objectsList);
        }

        public int GetState_LineCount()
        {
            return this.lineCount;
        }

        public THotSpotLine GetState_HotSpotLine(int index)
        {
            if ((index >= 1) && (index <= this.lineCount))
            {
                return this.hotSpotLines[index];
            }

            // Same not-found marker as GetState_HotSpot, applied to both ends.
            THotSpotLine result = default;
            result.Location1.X = int.MaxValue;
            result.Location1.Y = int.MaxValue;
            result.Location2.X = int.MaxValue;
            result.Location2.Y = int.MaxValue;
            return result;
        }

        /// <summary>
        /// Linear scan using the point-to-point distance from GeometryUtils.LineDist, rounded to an
        /// integer; the strict comparison keeps the earliest slot among equally near points. With
        /// no points it returns false and leaves targetLocation equal to sourceLocation.
        /// </summary>
        public bool GetState_ClosestHotSpotToLocation(TLocation sourceLocation, ref TLocation targetLocation)
        {
            var r = false;
            targetLocation = sourceLocation;
            var d = int.MaxValue;
            for (var i = 1; i <= this.count; i++)
            {
                var currentDist = (int)GeometryUtils.LineDist(
                    sourceLocation.X, sourceLocation.Y,
                    this.hotSpots[i].X, this.hotSpots[i].Y).RoundStd();

                if (currentDist < d)
                {
                    d = currentDist;

                    targetLocation = this.hotSpots[i];
                    r = true;
                }
            }

            return r;
        }

        /// <summary>
        /// Prefers points lying on the grid, so an on-grid point farther away wins over a nearer
        /// off-grid one; only when no point is on the grid does it fall back to the nearest point
        /// of any kind.
        /// </summary>
        public bool GetState_ClosestGriddedHotSpot(TLocation sourceLocation, int gridSize, ref TLocation targetLocation)
        {
            var r = false;
            targetLocation = sourceLocation;
            var d = int.MaxValue;
            for (var i = 1; i <= this.count; i++)
            {
                var currentLoc = this.hotSpots[i];
                if (GeometryUtils.IsPointOnGrid(currentLoc, gridSize))
                {
                    var currentDist = (int)GeometryUtils.LineDist(
                        sourceLocation.X, sourceLocation.Y,
                        currentLoc.X, currentLoc.Y).RoundStd();

                    if (currentDist < d)
                    {
                        d = currentDist;

                        targetLocation = currentLoc;
                        r = true;
                    }
                }
            }
            if (r)
                return true;
            return GetState_ClosestHotSpotToLocation(sourceLocation, ref targetLocation);
        }

        public int GetState_AllLocationIndexCount(TLocation sourceLocation)
        {
            // Counts the slots stored under exactly this location; 0 when it was never added.
            if (this.hotSpotLocationToIndexMap.TryGetValue(sourceLocation, out var allIndices))
            {
                return allIndices.Count;
            }
            return 0;
        } 

        /// <summary>
        /// index is 0-based into the location's slot list, while the returned value is a 1-based
        /// slot number; -1 for an unknown location or an out-of-range index.
        /// </summary>
        public int GetState_AllLocationIndex(TLocation sourceLocation, int index)
        {
            if (this.hotSpotLocationToIndexMap.TryGetValue(sourceLocation, out var allIndices))
            {
                if (index >= 0 && index < allIndices.Count)
                {
                    return allIndices[index];
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first slot recorded for the location, -1 if the key exists with no slots,
        /// and 0 if the key is absent; 0 is never a valid slot, so the three cases stay distinct.
        /// </summary>
        public int GetState_AllLocationOnHotSpot(TLocation sourceLocation)
        {
            if (this.hotSpotLocationToIndexMap.TryGetValue(sourceLocation, out var allIndicies))
            {
                if (allIndicies.Count > 0)
                {
                    return allIndicies[0];
                }
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Normalizes the rectangle so (x1,y1) is the minimum corner, then returns the first slot
        /// inside it and stores that slot as the cursor; -1 when no slot is inside.
        /// </summary>
        public int SetState_HotSpotFilter(TCoordRect filterRectValue)
        {
            filterRect.x1 = Math.Min(filterRectValue.x1, filterRectValue.x2);
            filterRect.y1 = Math.Min(filterRectValue.y1, filterRectValue.y2);
            filterRect.x2 = Math.Max(filterRectValue.x1, filterRectValue.x2);
            filterRect.y2 = Math.Max(filterRectValue.y1, filterRectValue.y2);

            for (var i = 1; i <= this.count; i++)
            {
                if (GeometryUtils.LocationInsideRectFast(this.hotSpots.GetAt(i), this.filterRect))
                {
                    this.filterIndex = i;
                    return this.filterIndex;
                }
            }

            this.filterIndex = -1;
            return -1;
        }

        public int GetState_HotSpotFilterNext()
        {
            // Resumes after the cursor and advances it on each hit; returns -1 without moving the
            // cursor when no further slot matches or the last filter call found nothing.
            if (this.filterIndex > 0)
            {
                for (var i = this.filterIndex + 1; i <= this.count; i++)
                {
                    if (GeometryUtils.LocationInsideRectFast(this.hotSpots.GetAt(i), this.filterRect))
                    {
                        this.filterIndex = i;
                        return this.filterIndex;
                    }
                }
            }

            return -1;
        }

        public void SetState_HotSpot(int index, TLocation value)
        {
            if ((index >= 1) && (index <= this.count))
            {
                // The old (location, index) pair must leave the map before the slot is
                // overwritten, or lookups by the old location would still report this slot.
                RemoveFromHotSpotDictionary(this.hotSpots[index], index);
                this.hotSpots[index] = value;
                UpdateHotSpotDictionary(value, index);
            }
        }

        public void AddObjectsAtHotSpot(int index, ISafeInterfaceList objectsList)
        {
            // Indices above count are ignored; the slot's list is created even when objectsList is
            // null, so GetState_HotSpotObjects then returns an empty list instead of null.
            if (index > this.count)
                return;
            if (this.hotSpotObjects[index] == null)
                this.hotSpotObjects[index] = new SafeInterfaceList();
            if (objectsList == null)
                return;
            this.hotSpotObjects[index].AssignOr(objectsList);
        }

        public ISafeInterfaceList GetState_HotSpotObjects(int index)
        {
            if ((index >= 1) && (index <= this.count))
            {
                // Returns the slot's own list object, so caller changes affect this array.
                return this.hotSpotObjects[index];
            }

            return null;
        }

        public ISafeInterfaceList GetState_HotSpotLineObjects(int index)
        {
            if ((index >= 1) && (index <= this.lineCount))
            {
                return this.hotSpotLineObjects[index];
            }

            return null;
        }

        public void MoveBy(int argX, int argY)
        {
            // Each point leaves the map under its old location and is re-added under the shifted
            // one; segments are not indexed, so they are only shifted.
            for (int i = 1; i <= this.count; i++)
            {
                TLocation aux = this.hotSpots[i];
                this.RemoveFromHotSpotDictionary(aux, i);
                 
                aux.X = aux.X + argX;
                aux.Y = aux.Y + argY;
                this.hotSpots[i] = aux; 
                this.UpdateHotSpotDictionary(aux, i);
            }

            for (int i = 1; i <= this.lineCount; i++)
            {
                THotSpotLine aux = this.hotSpotLines[i];
                aux.Location1.X = aux.Location1.X + argX;
                aux.Location1.Y = aux.Location1.Y + argY;
                aux.Location2.X = aux.Location2.X + argX;
                aux.Location2.Y = aux.Location2.Y + argY;
                this.hotSpotLines[i] = aux;
            }
        }

        private void UpdateHotSpotDictionary(TLocation location, int index)
        {
            this.hotSpotLocationToIndexMap.Add(location, index);
        }

        private void RemoveFromHotSpotDictionary(TLocation location, int index)
        {
            this.hotSpotLocationToIndexMap.Remove(location, index);
        }
    }
}
