using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
namespace Melnotro.Sch.Layer2Base.Utils
{
    /// <summary>
    /// Layer2 utilities interoperability helpers.
    /// </summary>
    public static class Layer2Utils
    {
        /// <summary>
        /// An empty <see cref="Layer2Id"/> list.
        /// </summary>
        public static IReadOnlyList<Layer2Id> EmptyIdsList { get; } = new List<Layer2Id>();

        /// <summary>
        /// Converts a <see cref="Layer2Id"/> to an unique id string representation of it if the <paramref name="connectedObjectId"/> is not empty.
        /// Otherwise, returns an empty string.
        /// </summary>
        /// <param name="connectedObjectId">The Id to convert.</param>
        /// <returns>The unique id string representation of the given <see cref="Layer2Id"/> or empty string if the id is empty.</returns>
        public static string ConvertToConnectedObjectUniqueId(Layer2Id connectedObjectId)
        {
            // An empty id is turned into an empty string, so the empty id never gets a textual
            // form of its own.
            if (connectedObjectId == Layer2Id.Empty)
            {
                return string.Empty;
            }

            return connectedObjectId.ToString();
        }

        /// <summary>
        /// Converts a string to its <see cref="Layer2Id"/> representation if the <paramref name="connectedObjectUniqueId"/> is not empty.
        /// Otherwise, it returns an empty Id.
        /// </summary>
        /// <param name="connectedObjectUniqueId">The unique id string to convert.</param>
        /// <returns>The <see cref="Layer2Id"/> from the string representation or empty Id if the string is empty or empty id.</returns>
        public static Layer2Id ConvertToConnectedObjectId(string connectedObjectUniqueId)
        {
            // A null string throws here; only the empty string maps to the empty id.
            if (connectedObjectUniqueId.Length == 0)
            {
                return Layer2Id.Empty;
            }

            return new Layer2Id(connectedObjectUniqueId);
        }

        /// <summary>
        /// Converts a read-only list of <see cref="Layer2Id"/> to a read-only list of string of their representations.
        /// </summary>
        /// <param name="connectedObjectsIds">The list of connected objects ids.</param>
        /// <returns>A read-only list of string representations of the connected object ids.</returns>
        public static IReadOnlyList<string> ConvertToConnectedObjectsUniqueIds(IReadOnlyList<Layer2Id> connectedObjectsIds)
        {
            // An empty input returns the shared empty list, and no new list is allocated.
            if (connectedObjectsIds.Count == 0)
            {
                return ListUtils.EmptyStringList;
            }

            // Empty ids are dropped, so the result can be shorter than the input and indexes do
            // not line up.
            IReadOnlyList<string> convertedUniqueIds = connectedObjectsIds
                .Where(connectedObjectId => connectedObjectId != Layer2Id.Empty)
                .Select(connectedObjectId => connectedObjectId.ToString())
                .ToList();

            return convertedUniqueIds;
        }

        /// <summary>
        /// Converts an enumerable of <see cref="Layer2Id"/> to an enumerable of string of their representations.
        /// </summary>
        /// <param name="connectedObjectsIds">The list of connected objects ids.</param>
        /// <returns>An enumerable of string representations of the connected object ids.</returns>
        public static IReadOnlyList<string> ConvertToConnectedObjectsUniqueIds(IEnumerable<Layer2Id> connectedObjectsIds)
        {
            // The list is created only when a non-empty id appears, so an input with only empty
            // ids, or no ids, returns the shared empty list.
            List<string> convertedUniqueIds = null;
            foreach (string uniqueId in connectedObjectsIds
                .Where(connectedObjectId => connectedObjectId != Layer2Id.Empty)
                .Select(connectedObjectId => connectedObjectId.ToString()))
            {
                convertedUniqueIds ??= new List<string>();
                convertedUniqueIds.Add(uniqueId);
            }

            // Callers may get a shared instance back, so they must not cast the result and change
            // it.
            return convertedUniqueIds ?? ListUtils.EmptyStringList;
        }

        /// <summary>
        /// Converts a read-only list of string to a read-only list of <see cref="Layer2Id"/>, excluding empty ids.
        /// </summary>
        /// <param name="connectedObjectsUniqueIds">The list of unique IDs of connected objects to convert.</param>
        /// <returns>A read-only list of <see cref="Layer2Id"/> of connected objects.</returns>
        public static IReadOnlyList<Layer2Id> ConvertToConnectedObjectsIds(this IReadOnlyList<string> connectedObjectsUniqueIds)
        {
            // An empty input returns the shared EmptyIdsList, and no new list is allocated.
            if (connectedObjectsUniqueIds.Count == 0)
            {
                return EmptyIdsList;
            }

            // Empty strings are skipped; a null element would throw on Length.
            IReadOnlyList<Layer2Id> convertedIds = connectedObjectsUniqueIds
                .Where(connectedObjectUniqueId => connectedObjectUniqueId.Length > 0)
                .Select(connectedObjectUniqueId => new Layer2Id(connectedObjectUniqueId))
                .ToList();
            
            return convertedIds;
        }

        /// <summary>
        /// Converts an enumerable of string to an enumerable of <see cref="Layer2Id"/>, excluding empty ids.
        /// </summary>
        /// <param name="connectedObjectsUniqueIds">The list of unique ids of connected objects to convert.</param>
        /// <returns>An enumerable of <see cref="Layer2Id"/> of connected objects.</returns>
        public static IReadOnlyList<Layer2Id> ConvertToConnectedObjectsIds(IEnumerable<string> connectedObjectsUniqueIds)
        {
            // The list is allocated lazily, so an all-empty or blank input returns the shared
            // empty list.
            List<Layer2Id> convertedIds = null;
            foreach (Layer2Id id in connectedObjectsUniqueIds
                .Where(connectedObjectUniqueId => connectedObjectUniqueId.Length > 0)
                .Select(connectedObjectUniqueId => new Layer2Id(connectedObjectUniqueId)))
            {
                convertedIds ??= new List<Layer2Id>();
                convertedIds.Add(id);
            }

            return convertedIds ?? EmptyIdsList;
        }
    }
}
