/*
 * Deep-copies a logical object tree using one of three cloners, picked by the object's runtime
 * type and cached under the base type it serves. Plain objects are cloned alone. Containers clone
 * themselves and then each item through the same entry point. Block objects also rebuild their
 * pin-to-entry links after their subtree is cloned. An original-to-clone map is passed down the
 * recursion, and block cloning creates it when none is given.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    using LogicalObjects.Implementation;
    using LogicalObjects.Implementation.Components;
    using LogicalObjects.Implementation.Entries;

    /// <summary>
    /// BaseLogicalObject Clone extensions
    /// </summary>
    internal static class CloneHelper
    {
        /// <summary>
        /// getId supplies the id for each clone; cloneMap, when given, receives an
        /// original-to-clone pair for each object copied.
        /// </summary>
        internal static BaseLogicalObject CloneRecursive(
            this BaseLogicalObject obj,
            Func<int> getId,
            IDictionary<BaseLogicalObject, BaseLogicalObject> cloneMap = null)
        {
            var cloner = GetCloner(obj.GetType());
            return cloner.CloneRecursive(obj, getId, cloneMap);
        }

        /// <summary>
        /// Keyed by the base type from GetClonerKey, so at most three entries exist no matter how
        /// many subclasses are cloned.
        /// </summary>
        private static readonly Dictionary<Type, Cloner> cloners = new Dictionary<Type, Cloner>();

        private static Cloner GetCloner(Type type)
        {
            // The lock serializes the check-then-add on the shared static dictionary, so
            // concurrent callers cannot both try to add the same key.
            lock (cloners)
            {
                var key = GetClonerKey(type);
                Cloner cloner;
                if (!cloners.TryGetValue(key, out cloner))
                {
                    // Create a new cloner and add it to the dictionary.
                    cloner = CreateCloner(type);
                    cloners.Add(key, cloner);
                }

                return cloner;
            }
        }

        private static Type GetClonerKey(Type type)
        {
            // Get the base type that can clone this type (used as cache key).
            var blockObjectType = typeof(BlockObject);
            // Tested before the container case so a type matching both gets the block cloner;
            // CreateCloner uses the same order, which keeps each cached cloner consistent with its
            // key.
            if (blockObjectType.IsAssignableFrom(type))
            {
                return blockObjectType;
            }

            var containerType = typeof(LogicalObjectContainer);
            if (containerType.IsAssignableFrom(type))
            {
                return containerType;
            }

            return typeof (BaseLogicalObject);
        }

        private static Cloner CreateCloner(Type type)
        {
            if (typeof(BlockObject).IsAssignableFrom(type))
            {
                return new BlockObjectCloner();
            }

            if (typeof(LogicalObjectContainer).IsAssignableFrom(type))
            {
                return new ContainerCloner();
            }

            return new Cloner();
        }

        private class Cloner
        {
            internal virtual BaseLogicalObject CloneRecursive(
                BaseLogicalObject obj,
                Func<int> getId,
                IDictionary<BaseLogicalObject, BaseLogicalObject> cloneMap = null)
            {
                var clone = obj.Clone(getId);
                // Add throws if this original is already recorded in the map, for example an
                // object reached twice during one recursive clone.
                cloneMap?.Add(obj, clone);
                return clone;
            }
        }

        private class ContainerCloner : Cloner
        {
            internal override BaseLogicalObject CloneRecursive(
                BaseLogicalObject obj,
                Func<int> getId,
                IDictionary<BaseLogicalObject, BaseLogicalObject> cloneMap = null)
            {
                var container = (LogicalObjectContainer)obj;
                // The container is cloned and registered first, then each item goes back through
                // the extension method so nested blocks or containers get their own cloner and
                // record into the same map.
                var refClone = (LogicalObjectContainer)base.CloneRecursive(container, getId, cloneMap);
                foreach (var item in container.GetItems())
                {
                    var itemClone = item.CloneRecursive(getId, cloneMap);
                    refClone.AddItem(itemClone);
                }

                return refClone;
            }
        }

        private class BlockObjectCloner : ContainerCloner
        {
            internal override BaseLogicalObject CloneRecursive(
                BaseLogicalObject obj,
                Func<int> getId,
                IDictionary<BaseLogicalObject, BaseLogicalObject> cloneMap = null)
            {
                // Created here because the link pass below reads the map; a map passed in from an
                // outer block is reused so nested blocks record into it.
                if (cloneMap == null)
                {
                    cloneMap = new Dictionary<BaseLogicalObject, BaseLogicalObject>();
                }
                
                var blockObject = (BlockObject)obj;
                var refClone = (BlockObject)base.CloneRecursive(blockObject, getId, cloneMap);

                // Once all objects are cloned, cloning of EntryPinMap is possible.
                foreach(var pair in blockObject.EntryPinMap.Map)
                {
                    Pin pin = pair.Key;
                    // Both pin and entry must have been cloned within this block's subtree,
                    // otherwise the indexer throws KeyNotFoundException. Example: link P→E becomes
                    // P'→E' once the map holds P→P' and E→E'.
                    var cloneOfPin = (Pin)cloneMap[pin];
                    var entry = pair.Value;
                    var cloneOfEntry = (ModuleEntry)cloneMap[entry];
                    refClone.EntryPinMap.SetLink(cloneOfPin, cloneOfEntry);
                }

                return refClone;
            }
        }
    }
}
