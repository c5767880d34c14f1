/*
 * Compares a local design with a remote design and lazily yields the differences as change items:
 * changed board outlines, removed and changed component types, moved keep-out areas, and
 * components whose footprint was updated or that moved. Reads from both designs start as parallel
 * tasks and are then awaited one after another, with a progress callback reporting each stage.
 * Components that moved and also need a footprint update are handled only as moved, and components
 * the change context marks as possibly updated are kept out of the moved set. Moved components get
 * their rotation from their BOM designator as they are yielded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Melmedex.Collaboration.DxpClient;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Exported to MEF under the detection-service contract; it keeps no fields, so every call
    /// works only on its arguments.
    /// </summary>
    [Export(typeof(IDesignChangeDetectionService))]
    internal class DesignChangeDetectionService : IDesignChangeDetectionService
    {
        /// <summary>
        /// As an iterator, nothing here runs until the caller starts enumerating; the first
        /// MoveNext starts the tasks, sends the progress calls up to 0.6 and does all comparisons
        /// before the first item is yielded. When variants is true, the board and keep-out checks
        /// are skipped.
        /// </summary>
        public IEnumerable<DesignChangeItem> DetectDesignChanges(IDesignData localDesign, IDesignData remoteDesign, ServerSettingsLazyCache serverSettingsCache, BoardSettings fileSettings,
            bool variants, Action<double, string, CancellationToken> progress, CancellationToken token)
        {
            // The context supplies the updated and possibly updated component sets read after the
            // footprint-change progress step.
            var context = new ChangeDetectionContext(localDesign, remoteDesign, serverSettingsCache);

            // Each design read runs on its own pool task so both designs load at once; the results
            // are picked up later with blocking GetResult calls.
            var localTypes = System.Threading.Tasks.Task.Run(() => localDesign.BoardComponentType).ConfigureAwait(false);
            var remoteTypes = System.Threading.Tasks.Task.Run(() => remoteDesign.BoardComponentType).ConfigureAwait(false);

            // The task only builds the deferred Where query; the IsSelectable filter actually runs
            // when CheckMovedComponents turns it into a dictionary.
            var localComponents = System.Threading.Tasks.Task.Run(() => localDesign.Component.Where(c => c.IsSelectable)).ConfigureAwait(false);
            var remoteComponents = System.Threading.Tasks.Task.Run(() => remoteDesign.Component.Where(c => c.IsSelectable)).ConfigureAwait(false);

            // Copying the rotations into dictionaries lets IsMoved look up vectors by integer id.
            var localRotations = System.Threading.Tasks.Task.Run(() => localDesign.BoardComponentRotation.ToDictionary(kvp => kvp.Key, kvp => kvp.Value)).ConfigureAwait(false);
            var remoteRotations = System.Threading.Tasks.Task.Run(() => remoteDesign.BoardComponentRotation.ToDictionary(kvp => kvp.Key, kvp => kvp.Value)).ConfigureAwait(false);

            // With variants the area tasks stay default and are never awaited, because every later
            // read of them sits behind the same variants test.
            var localKeepOutAreas = variants ? default : System.Threading.Tasks.Task.Run(() => localDesign.BoardArea.Where(ba => BoardAreaType.Keepout.Equals(ba.BoardAreaType))
                                                                             .ToList()).ConfigureAwait(false);
            var remoteKeepOutAreas = variants ? default : System.Threading.Tasks.Task.Run(() => remoteDesign.BoardArea.Where(ba => BoardAreaType.Keepout.Equals(ba.BoardAreaType))
                                                                             .ToList()).ConfigureAwait(false);

            var localBoardAreas = variants ? default : System.Threading.Tasks.Task.Run(() => localDesign.BoardArea.Where(ba => BoardAreaType.Board.Equals(ba.BoardAreaType))
                                                                         .ToList()).ConfigureAwait(false);

            var remoteBoardAreas = variants ? default : System.Threading.Tasks.Task.Run(() => remoteDesign.BoardArea.Where(ba => BoardAreaType.Board.Equals(ba.BoardAreaType))
                                                                         .ToList()).ConfigureAwait(false);

            progress(0.1, "Checking board type...", token);

            // Board outline changes are checked only against areas of the Board type.
            var boardAreaChanged = variants ? Enumerable.Empty<BoardArea>() : IsBoardAreaChanged(localBoardAreas.GetAwaiter().GetResult(), remoteBoardAreas.GetAwaiter().GetResult());

            progress(0.2, "Checking removed component types...", token);

            // The type tasks are awaited again for the next check; GetResult on a finished task
            // returns the same list without reloading.
            var removedComponentTypes = CheckRemovedComponentTypes(localTypes.GetAwaiter().GetResult(), remoteTypes.GetAwaiter().GetResult());

            progress(0.3, "Checking changed component types...", token);

            var changedComponentTypes = CheckChangedComponentTypes(localTypes.GetAwaiter().GetResult(), remoteTypes.GetAwaiter().GetResult(), fileSettings);

            progress(0.4, "Checking moved keep-out areas...", token);

            var keepOutAreasChanged = variants ? Enumerable.Empty<BoardArea>() : CheckMovedBoardAreas(localKeepOutAreas.GetAwaiter().GetResult(), remoteKeepOutAreas.GetAwaiter().GetResult());

            progress(0.5, "Checking for component footprint changes...", token);

            // Materialized once because the filter below checks it again for every possibly
            // updated component.
            var updated = context.UpdatedComponents.ToList();
            // A possibly updated component is dropped when an updated component has the same
            // remote InstanceId, so each component falls into at most one of the two sets.
            var possiblyUpdated = context.PossiblyUpdatedComponents
                .Where(c => !updated.Any(uc => uc.UnderlyingRemoteComponent.InstanceId
                == c.UnderlyingRemoteComponent.InstanceId)).ToList();

            // The possibly updated list keeps those components out of the moved result, and the
            // server type cache restricts the result to real components.
            var movedComponents = CheckMovedComponents(localComponents.GetAwaiter().GetResult(), remoteComponents.GetAwaiter().GetResult(),
                                                        localRotations.GetAwaiter().GetResult(), remoteRotations.GetAwaiter().GetResult(), serverSettingsCache.GetBoardComponentTypesCache.Get(), possiblyUpdated);
            // Passing movedComponents lets UpdateComponents skip updated components that also
            // moved, so such a component is yielded once as moved and not twice.
            var updatedComponents = UpdateComponents(updated, movedComponents, progress, token);

            // Items are yielded in a fixed order: board areas, removed types, changed types,
            // keep-out areas, updated components, then moved components.
            foreach (var ba in boardAreaChanged)
            {
                yield return ba;
            }

            foreach (var rct in removedComponentTypes)
            {
                yield return rct;
            }

            foreach (var rct in changedComponentTypes)
            {
                yield return rct;
            }

            foreach (var changedKA in keepOutAreasChanged)
            {
                yield return changedKA;
            }

            // SetRotation runs lazily here, so a moved component's Rotation is overwritten only as
            // the caller enumerates it.
            foreach (var changedC in updatedComponents.Concat(movedComponents.Select(SetRotation)))
            {
                yield return changedC;
            }
        }

        /// <summary>
        /// Requests a new model for each updated component in parallel and returns the old
        /// components with the new rotation and standoff copied onto them; the bag's order does not
        /// follow the input order.
        /// </summary>
        private ConcurrentBag<BoardComponent> UpdateComponents(List<UpdatedBoardComponent> updatedComponents, IEnumerable<BoardComponent> movedComponents,
            Action<double, string, CancellationToken> progress, CancellationToken token)
        {
            progress(0.6, "Updating components...", token);
            if (updatedComponents.Any() == false)
                return [];

            // Updated components whose reference designator matches a moved component are left
            // out; the moved query is re-enumerated for each updated component.
            var updateList = updatedComponents.Where(comp => !movedComponents.Select(c => c.ReferenceDesignator).Contains(comp.ReferenceDesignator)).ToList();
            ConcurrentBag<BoardComponent> bag = [];

            // Uses half the logical processors, but at least one: 8 processors give 4 workers, and
            // 1 processor gives 0, which is raised to 1.
            System.Threading.Tasks.Parallel.ForEach(updateList, new ParallelOptions
            {
                MaxDegreeOfParallelism = Math.Max(Environment.ProcessorCount / 2, 1)
            }, comp =>
            {
                // Only the first candidate footprint is used; an empty candidate list makes First
                // throw and fails the whole parallel loop.
                var potentialFootprint = comp.PotentialFootprints.First();
                var updateReq = new FootprintUpdateRequest(comp.UnderlyingLocalComponent, potentialFootprint, comp.UnderlyingRemoteComponent.ComponentType);
                // The requested model is passed through the bottom-side flip before its values are
                // copied onto the old component.
                comp.NewComponent = DesignServiceServer.FlipBoardBottomComponents(DesignServiceServer.RequestModelUpdate(updateReq));
                comp.OldComponent.Rotation = comp.NewComponent.Rotation;
                // The standoff becomes the new offset unless the returned model's Id is "None", in
                // which case the old offset is kept.
                comp.OldComponent.Offset = comp.NewComponent.Id != "None" ? comp.NewComponent.StandOff : comp.OldComponent.Offset;
                // The bag is thread-safe, so workers can add to it without a lock; each worker
                // changes only its own component.
                bag.Add(comp.OldComponent);
            });

            return bag;
        }

        /// <summary>
        /// Replaces the component's rotation with the integer value of the rotation vector derived
        /// from its BOM designator, and returns the same instance.
        /// </summary>
        private DesignChangeItem SetRotation(BoardComponent boardComponent)
        {
            var bomDesignator = Melnotro.Melmedex.Collaboration.Core.BomDesignator.GetBomDesignator(boardComponent.ReferenceDesignator);
            var rotvec = Melnotro.Melmedex.Collaboration.Core.RotationVector.GetRotationVectorOfBomDesignator(bomDesignator);
            boardComponent.Rotation = (int)rotvec;

            return boardComponent;
        }

        /// <summary>
        /// Returns the local board areas that have no remote area with the same UniqueID; if the
        /// overall X or Y extents differ, every local area is returned.
        /// </summary>
        private IEnumerable<BoardArea> IsBoardAreaChanged(List<BoardArea> localBoardAreas, List<BoardArea> remoteBoardAreas)
        {
            var localMaxX = localBoardAreas.Max(ba => ba.PosX);
            var localMaxY = localBoardAreas.Max(ba => ba.PosY);
            var localMinX = localBoardAreas.Min(ba => ba.PosX);
            var localMinY = localBoardAreas.Min(ba => ba.PosY);

            var remoteMaxX = remoteBoardAreas.Max(ba => ba.PosX);
            var remoteMaxY = remoteBoardAreas.Max(ba => ba.PosY);
            var remoteMinX = remoteBoardAreas.Min(ba => ba.PosX);
            var remoteMinY = remoteBoardAreas.Min(ba => ba.PosY);

            // Example: local X positions spanning 0 to 100 against a remote span of 0 to 120 makes
            // localMaxX differ, so every local area passes the filter whatever its UniqueID.
            var changedAreas = localBoardAreas.Where(ba =>
                                        ba.UniqueID !=
                                        remoteBoardAreas.FirstOrDefault(boardarea => boardarea.UniqueID == ba.UniqueID)?.UniqueID ||
                                        localMaxX != remoteMaxX ||
                                        localMaxY != remoteMaxY ||
                                        localMinX != remoteMinX ||
                                        localMinY != remoteMinY);

            return changedAreas;
        }

        /// <summary>
        /// Returns the remote types whose ID has no local match, taken as the remote instances:
        /// local IDs {A, B} against remote {A, C} give C.
        /// </summary>
        private IEnumerable<BoardComponentType> CheckRemovedComponentTypes(IEnumerable<BoardComponentType> localBoardComponentTypes, IEnumerable<BoardComponentType> remoteBoardComponentTypes)
        {
            var localTypeIds = new HashSet<string>(localBoardComponentTypes.Select(_ => _.ID));
            var remoteTypeIds = new HashSet<string>(remoteBoardComponentTypes.Select(_ => _.ID));

            var removed = remoteTypeIds.Except(localTypeIds);

            // Every remote type carrying a removed ID is yielded, including repeats with the same
            // ID.
            return remoteBoardComponentTypes.Where(_ => removed.Contains(_.ID));
        }

        /// <summary>
        /// Returns the local types that have no remote type with the same ID that the
        /// settings-based comparer calls equal, so newly added local types count as changed too.
        /// </summary>
        private IEnumerable<BoardComponentType> CheckChangedComponentTypes(IEnumerable<BoardComponentType> localBoardComponentTypes,
            IEnumerable<BoardComponentType> remoteBoardComponentTypes, BoardSettings fileSettings)
        {
            var comparer = new KeyValueComparer(fileSettings);

            // Example: local {A, B, D} and remote {A, B}, where only A compares equal, gives
            // sameBcts {A} and a changed result of {B, D}.
            var sameBcts = from remoteBoardComponentType in remoteBoardComponentTypes
                           join localBoardComponentType in localBoardComponentTypes on remoteBoardComponentType.ID equals localBoardComponentType.ID
                           where comparer.Equals(remoteBoardComponentType, localBoardComponentType)
                           select localBoardComponentType;

            // Except uses the type's default equality and also removes duplicates from the result.
            var changed = localBoardComponentTypes.Except(sameBcts);

            return changed;
        }

        /// <summary>
        /// Returns the keep-out areas found in both designs, by UniqueID, whose position or size
        /// differs; areas present on only one side are not reported.
        /// </summary>
        private IEnumerable<BoardArea> CheckMovedBoardAreas(List<BoardArea> localBoardareas, List<BoardArea> remoteBoardareas)
        {
            var movedBoardArea = localBoardareas.Where(boardarea => remoteBoardareas.Any(ba => ba.UniqueID == boardarea.UniqueID) && (boardarea.PosX !=
                remoteBoardareas.FirstOrDefault(ba => ba.UniqueID == boardarea.UniqueID).PosX || boardarea.PosY !=
                remoteBoardareas.FirstOrDefault(ba => ba.UniqueID == boardarea.UniqueID).PosY || boardarea.SizeX !=
                remoteBoardareas.FirstOrDefault(ba => ba.UniqueID == boardarea.UniqueID).SizeX || boardarea.SizeY !=
                remoteBoardareas.FirstOrDefault(ba => ba.UniqueID == boardarea.UniqueID).SizeY) && boardarea.BoardAreaType.Equals(BoardAreaType.Keepout));

            return movedBoardArea;
        }

        /// <summary>
        /// Pairs components by InstanceId, keeps those IsMoved flags and that are not possibly
        /// updated, and then keeps only those whose type in the cache is a plain component.
        /// </summary>
        private IEnumerable<BoardComponent> CheckMovedComponents(IEnumerable<BoardComponent> localComponents,
            IEnumerable<BoardComponent> remoteComponents, Dictionary<int, BoardComponentRotationVector> localRotations,
            Dictionary<int, BoardComponentRotationVector> remoteRotations, IReadOnlyList<BoardComponentType> boardComponentTypesCache,
            IEnumerable<DesignChangeItem> possiblyUpdated)
        {
            // Reports a move when the rotation, hierarchical location, offset or rotation vector
            // differs; components with different InstanceIds never count as moved.
            bool IsMoved(BoardComponent boardComponentA, BoardComponent boardComponentB)
            {
                if (boardComponentA.InstanceId != boardComponentB.InstanceId) return false;
                if (boardComponentA.Rotation != boardComponentB.Rotation) return true;

                // Hierarchical coordinates are compared only when both state indexes are zero and
                // at least one coordinate is nonzero, so two components both at the origin skip
                // this test.
                if (boardComponentA.HierarchicalStateChangedIndex == 0 && boardComponentB.HierarchicalStateChangedIndex == 0)
                {
                    if (boardComponentA.HierarchicalXLocation != 0 || boardComponentA.HierarchicalYLocation != 0 ||
                        boardComponentB.HierarchicalXLocation != 0 || boardComponentB.HierarchicalYLocation != 0)
                    {
                        if (Math.Abs(boardComponentA.HierarchicalXLocation.Sub(boardComponentB.HierarchicalXLocation)).Gt(0.01) ||
                            Math.Abs(boardComponentA.HierarchicalYLocation.Sub(boardComponentB.HierarchicalYLocation)).Gt(0.01))
                            return true;
                    }
                }

                if (Math.Abs(boardComponentA.OffsetX.Sub(boardComponentB.OffsetX)).Gt(0.01) ||
                    Math.Abs(boardComponentA.OffsetY.Sub(boardComponentB.OffsetY)).Gt(0.01))
                    return true;

                // Rotation vectors are compared only when both components reference one; each id
                // must exist in its design's rotation table, or the dictionary indexer throws.
                if (!String.IsNullOrEmpty(boardComponentA.BoardComponentRotationVectorId) &&
                    !String.IsNullOrEmpty(boardComponentB.BoardComponentRotationVectorId))
                {
                    var rotationVector1 = localRotations[boardComponentA.BoardComponentRotationVectorId.ParseToEnv<int>()];
                    var rotationVector2 = remoteRotations[boardComponentB.BoardComponentRotationVectorId.ParseToEnv<int>()];

                    // Vectors must match on X, Y and Z with a zero difference, with no tolerance
                    // like the one used above.
                    if (!(rotationVector1.X.Sub(rotationVector2.X) == 0 &&
                          rotationVector1.Y.Sub(rotationVector2.Y) == 0 &&
                          rotationVector1.Z.Sub(rotationVector2.Z) == 0))
                        return true;
                }

                return false;
            }

            var local = new Dictionary<int, BoardComponent>();
            // ToDictionary throws if two selectable components in one design share an InstanceId.
            local = localComponents.ToDictionary(c => c.InstanceId);

            var remote = new Dictionary<int, BoardComponent>();
            remote = remoteComponents.ToDictionary(c => c.InstanceId);

            var moved = new List<BoardComponent>();
            // This is a deferred projection, so each Contains call below walks the possibly
            // updated list again.
            var updated = possiblyUpdated.Select(c => c.UnderlyingLocalComponent.InstanceId);
            foreach (int key in local.Keys)
            {
                if (remote.TryGetValue(key, out var rc))
                {
                    if (IsMoved(local[key], rc) && !updated.Contains(key))
                        moved.Add(local[key]);
                }
            }

            var localTypes = boardComponentTypesCache.ToDictionary(bct => bct.ID);

            // A moved component whose type ID is missing from the server cache is dropped, as is
            // any type that is not a plain component.
            return moved.Where(bc => localTypes.TryGetValue(bc.BoardComponentTypeId, out var type) &&
                type.ObjectType.Equals(Melnotro.Designer.Mechatronic.Contracts.ComponentType.COMPONENT));
        }

        /// <summary>
        /// Returns every pair of components within maxDistance of each other, sorted by ascending
        /// distance, with the lower InstanceId placed first in each pair.
        /// </summary>
        private IEnumerable<(BoardComponent cmp1, BoardComponent cmp2, double distance)> FindClosestComponents(
            IEnumerable<BoardComponent> items, double maxDistance)
        {
            var itemArray = items.ToList();
            var pairs = new List<(BoardComponent cmp1, BoardComponent cmp2, double distance)>();

            System.Threading.Tasks.Parallel.ForEach(itemArray, new ParallelOptions
            {
                MaxDegreeOfParallelism = Math.Max(Environment.ProcessorCount / 2, 1)
            }, item1 =>
            {
                // Each item is compared with every other item, so work grows with the square of
                // the count, and a pair within range is added once from each side.
                foreach (var item2 in itemArray)
                {
                    if (item1.Equals(item2)) continue;

                    var d = Distance(item1, item2);
                    // The limit is inclusive: a distance exactly equal to maxDistance is kept.
                    if (d > maxDistance) continue;

                    // The list is shared by all workers and is not thread-safe, so every add is
                    // done under its lock.
                    lock (pairs)
                    {
                        pairs.Add(item1.InstanceId <= item2.InstanceId ? (item1, item2, d) : (item2, item1, d));
                    }
                }
            });

            // Sorting gives a steady order by distance, but pairs with the same distance keep
            // whatever order the parallel workers added them in.
            return pairs.OrderBy(p => p.distance).ToList();
        }
   }
}
