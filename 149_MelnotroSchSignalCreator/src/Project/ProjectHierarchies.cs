using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.SignalCreator.Project
{
    /// <summary>
    /// Represents a container of relations between schematics, sheets symbols and hierarchy paths.
    /// </summary>
    public class ProjectHierarchies : IUniqueIdsPathsProvider
    {
        /// <summary>
        /// Keyed by bottom schematic id. Each list holds every path from the top down to that
        /// schematic.
        /// </summary>
        private readonly Dictionary<Layer2Id, List<HierarchyPath>> hierarchies = new Dictionary<Layer2Id, List<HierarchyPath>>();
        /// <summary>
        /// The key pairs a schematic with a full path. Because HierarchyPath equality ignores
        /// differentiate values, paths that differ only by them share one entry.
        /// </summary>
        private readonly Dictionary<HierarchyObjId, RoomDetails> hierarchyToRoomDetails = new Dictionary<HierarchyObjId, RoomDetails>();

        /// <summary>
        /// Dictionary.Add throws when the schematic id is already registered. The list is stored as
        /// given, not copied.
        /// </summary>
        public void Add(Layer2Id schematicId, List<HierarchyPath> schematicHierarchies)
        {
            hierarchies.Add(schematicId, schematicHierarchies);
        }

        /// <summary>
        /// This method returns all <see cref="HierarchyPath"/> objects for passed <paramref name="schematicId"/>. Those
        /// objects represents all possible ways from the top schematic to the pointed schematic.
        /// Also, <see cref="HierarchyPath"/> can store more globally unique ids, not only <see
        /// cref="Layer2Id"/>. For example, sheet symbol, that represents a few schematics object, is treated like one
        /// object, descendants are being differentiate with other factor and here it is saved, so this method can
        /// create many instances of the same <see cref="HierarchyPath"/> schematic. Those instances will be exactly
        /// the same, differentiating value is used to calculate the hashcode. Differentiating value can be the same
        /// because of cycles or diamond shape hierarchies. The simplest example of when the differential value is not
        /// unique is a few parameter sets in one setlist.
        /// <para>
        /// Examples:
        ///   top schematic
        ///     ss1-a/b/c -> schematicA
        ///     ss2-channels[1..3] -> schematicA
        ///   when asking for schematicA, method returns paths in order:
        ///     1. [top, ss1-A]
        ///     2. [top, ss2-A1]
        ///     3. [top, ss2-A2]
        ///     4. [top, ss2-A3]
        ///   asking for other schematics return only one path
        /// <para>
        /// Examples:
        ///   top schematic
        ///     ss1 -> schematicA
        ///       parameter sets: setlist{default, A}
        ///   when asking for schematicA, method returns paths in order:
        ///     1. [top, ss1]   - this is HierarchyPath with differentialValue=0 - from "default"
        ///     2. [top, ss1]   - this is HierarchyPath with differentialValue=1 - from "A"
        /// </para>
        /// </para>
        /// </summary>
        /// <param name="schematicId">Id of the bottom schematic.</param>
        public IReadOnlyList<HierarchyPath> GetAllHierarchy(Layer2Id schematicId)
        {
            return GetSchematicHierarchies(schematicId);
        }

        /// <summary>
        /// Throws on enumeration for an unknown schematic, because the list is then null.
        /// ContainsUniqueIdsPath checks for null instead.
        /// </summary>
        public IEnumerable<string> GetAllUniqueIdsPaths(Layer2Id schematicId)
        {
            var schematicHierarchies = GetSchematicHierarchies(schematicId);
            foreach (var hierarchyPath in schematicHierarchies)
            {
                yield return hierarchyPath.GetUniqueIdsPathString();
            }
        }

        public bool ContainsUniqueIdsPath(
            Layer2Id schematicId, string uniqueIdsPath, StringComparison comparisonType)
        {
            var schematicHierarchies = GetSchematicHierarchies(schematicId);
            if (schematicHierarchies != null)
            {
                foreach (var hierarchyPath in schematicHierarchies)
                {
                    string path = hierarchyPath.GetUniqueIdsPathString();
                    if (path.Equals(uniqueIdsPath, comparisonType))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks if there is at least one sheet symbols, that contains more than one schematic id. It means that
        /// this is true, when there is at least one schematic in project, that is a child of more than one
        /// <see cref="Core.Design.SheetSymbol"/>.
        /// </summary>
        /// <param name="schematicId">Schematic to check.</param>
        /// <returns>True if there is at least one sheet symbols, that contains this schematic id.</returns>
        public bool IsSchematicInMultiPath(Layer2Id schematicId)
        {
            var hierarchyPaths = GetAllHierarchy(schematicId);
            return hierarchyPaths != null && hierarchyPaths.Count > 1;
        }

        /// <summary>
        /// Adding the same schematic and path a second time throws. This includes paths that are
        /// equal apart from their indices.
        /// </summary>
        public void AddRoomDetails(Layer2Id schematicId, HierarchyPath hierarchyPath, RoomDetails roomDetails)
        {
            var hierarchyObjId = new HierarchyObjId(schematicId, hierarchyPath);
            hierarchyToRoomDetails.Add(hierarchyObjId, roomDetails);
        }

        /// <summary>
        /// Returns null when no details were added for this pair.
        /// </summary>
        public RoomDetails GetRoomDetails(Layer2Id schematicId, HierarchyPath hierarchyPath)
        {
            var hierarchyObjId = new HierarchyObjId(schematicId, hierarchyPath);
            hierarchyToRoomDetails.TryGetValue(hierarchyObjId, out var roomDetails);
            return roomDetails;
        }

        private List<HierarchyPath> GetSchematicHierarchies(Layer2Id schematicId)
        {
            hierarchies.TryGetValue(schematicId, out var schematicHierarchies);
            return schematicHierarchies;
        }
    }
}
