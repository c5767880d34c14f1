/*
 * Tracks a two-level class-to-member relation among scope groups, kept separately for net,
 * differential pair, signal, polygon and component groups. Each of these types has a
 * child-to-parent dictionary and a parent-to-children list dictionary, and the two private switch
 * helpers pick the pair by GroupType. RegisterObjectInClass fills both maps, GetParentObject and
 * GetChildObjects read them, RemoveMapRecord undoes one registration, and ClearData empties all
 * ten. Lookups rely on IScopeGroupData equality because the instances themselves are the keys.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ConstraintsManager.ScopeHierarchy
{
    public class ScopeHierarchyService : IScopeHierarchyService
    {
        /// <summary>
        /// Child-to-class maps; a child holds at most one parent, because registration never
        /// overwrites an existing entry.
        /// </summary>
        private readonly Dictionary<IScopeGroupData, IScopeGroupData> netObjectHierarchy =
            new Dictionary<IScopeGroupData, IScopeGroupData>();
        private readonly Dictionary<IScopeGroupData, IScopeGroupData> componentObjectHierarchy =
            new Dictionary<IScopeGroupData, IScopeGroupData>();
        private readonly Dictionary<IScopeGroupData, IScopeGroupData> diffPairObjectHierarchy =
            new Dictionary<IScopeGroupData, IScopeGroupData>();
        private readonly Dictionary<IScopeGroupData, IScopeGroupData> polygonObjectHierarchy =
            new Dictionary<IScopeGroupData, IScopeGroupData>();
        private readonly Dictionary<IScopeGroupData, IScopeGroupData> signalObjectHierarchy =
            new Dictionary<IScopeGroupData, IScopeGroupData>();

        /// <summary>
        /// Class-to-children maps; a list can hold the same child more than once.
        /// </summary>
        private readonly Dictionary<IScopeGroupData, List<IScopeGroupData>> netObjectParentHierarchy =
            new Dictionary<IScopeGroupData, List<IScopeGroupData>>();
        private readonly Dictionary<IScopeGroupData, List<IScopeGroupData>> componentObjectParentHierarchy =
            new Dictionary<IScopeGroupData, List<IScopeGroupData>>();
        private readonly Dictionary<IScopeGroupData, List<IScopeGroupData>> diffPairObjectParentHierarchy =
            new Dictionary<IScopeGroupData, List<IScopeGroupData>>();
        private readonly Dictionary<IScopeGroupData, List<IScopeGroupData>> polygonObjectParentHierarchy =
            new Dictionary<IScopeGroupData, List<IScopeGroupData>>();
        private readonly Dictionary<IScopeGroupData, List<IScopeGroupData>> signalObjectParentHierarchy =
            new Dictionary<IScopeGroupData, List<IScopeGroupData>>();

        public void RegisterObjectInClass(IScopeGroupData classObject, IScopeGroupData scopeObject)
        {
            if (classObject == null || scopeObject == null)
            {
                return;
            }

            // Null arguments were already ignored above, so only a real type mismatch reaches this
            // throw.
            if (classObject.GroupType != scopeObject.GroupType)
            {
                throw new ArgumentException("Class group type is not equals to object type");
            }

            // For a group type outside the five handled ones, both helpers return null and the
            // call does nothing.
            var parentMap = GetParentObjectMap(classObject.GroupType);
            if (parentMap != null)
            {
                if (!parentMap.ContainsKey(classObject))
                {
                    parentMap.Add(classObject, new List<IScopeGroupData>());
                }

                // Appended without a duplicate check, and even when the child already has another
                // parent. For example, registering (A, x) and then (B, x) leaves
                // GetParentObject(x) returning A while GetChildObjects(B) still includes x.
                parentMap[classObject].Add(scopeObject);
            }

            var map = GetObjectMap(classObject.GroupType);
            // The first class registered for a child wins; later calls leave the child-to-parent
            // entry unchanged.
            if (map != null && !map.ContainsKey(scopeObject))
            {
                map.Add(scopeObject, classObject);
            }
        }

        public IScopeGroupData GetParentObject(IScopeGroupData childObject)
        {
            if (childObject == null)
            {
                return null;
            }

            var map = GetObjectMap(childObject.GroupType);
            if (map != null && map.ContainsKey(childObject))
            {
                return map[childObject];
            }

            return null;
        }

        /// <summary>
        /// Removes the child-to-parent entry and then one occurrence of the child from the parent's
        /// list; the parent key stays even when its list becomes empty.
        /// </summary>
        public void RemoveMapRecord(IScopeGroupData childObject)
        {
            var map = GetObjectMap(childObject.GroupType);

            if (map != null && map.ContainsKey(childObject))
            {
                var parent = map[childObject];
                map.Remove(childObject);

                var parentMap = GetParentObjectMap(childObject.GroupType);

                // The parent map exists here because both helpers cover the same group types as
                // the child map just found.
                if (parentMap.ContainsKey(parent))
                {
                    parentMap[parent].Remove(childObject);
                }
            }
        }

        public void ClearData()
        {
            netObjectHierarchy.Clear();
            componentObjectHierarchy.Clear();
            diffPairObjectHierarchy.Clear();
            polygonObjectHierarchy.Clear();
            signalObjectHierarchy.Clear();
            netObjectParentHierarchy.Clear();
            componentObjectParentHierarchy.Clear();
            diffPairObjectParentHierarchy.Clear();
            polygonObjectParentHierarchy.Clear();
            signalObjectParentHierarchy.Clear();
        }

        /// <summary>
        /// Returns the stored list itself for a known class, and an empty sequence for a class with
        /// no registrations.
        /// </summary>
        public IEnumerable<IScopeGroupData> GetChildObjects(IScopeGroupData parentGroup)
        {
            var parentMap = GetParentObjectMap(parentGroup.GroupType);

            if (parentMap.ContainsKey(parentGroup))
            {
                return parentMap[parentGroup];
            }
            return Enumerable.Empty<IScopeGroupData>();
        }

        /// <summary>
        /// Must map the same group types as GetObjectMap, so that every type has both maps and the
        /// two stay paired.
        /// </summary>
        private Dictionary<IScopeGroupData, List<IScopeGroupData>> GetParentObjectMap(ScopeGroupType scopeGroupType)
        {
            return scopeGroupType switch
            {
                ScopeGroupType.Net => netObjectParentHierarchy,
                ScopeGroupType.DifferentialPair => diffPairObjectParentHierarchy,
                ScopeGroupType.Signal => signalObjectParentHierarchy,
                ScopeGroupType.Polygon => polygonObjectParentHierarchy,
                ScopeGroupType.Component => componentObjectParentHierarchy,
                _ => null,
            };
        }

        private Dictionary<IScopeGroupData, IScopeGroupData> GetObjectMap(ScopeGroupType scopeGroupType)
        {
            return scopeGroupType switch
            {
                ScopeGroupType.Net => netObjectHierarchy,
                ScopeGroupType.DifferentialPair => diffPairObjectHierarchy,
                ScopeGroupType.Signal => signalObjectHierarchy,
                ScopeGroupType.Polygon => polygonObjectHierarchy,
                ScopeGroupType.Component => componentObjectHierarchy,
                _ => null,
            };
        }
    }
}
