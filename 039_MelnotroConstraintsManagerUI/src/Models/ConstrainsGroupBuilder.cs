/*
 * Lazily builds one static map from design scope groups to constraint types and serves lists and
 * lookups from it. Every public getter calls BuildMap first, so the map is filled on first use and
 * shared by all later callers. Groups come from the ScopeGroupType values other than UnknownGroup
 * and ManualGroup, each labelled with its display value.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Properties = Melnotro.ConstraintsManager.UI.Properties;

namespace Melnotro.ConstraintsManager.UI.Models
{
    public class ConstrainsGroupBuilder
    {
        private static object syncObj = new object();

        private static Dictionary<ConstraintsGroup, List<ConstraintsType>> groupsToTypesMap;

        private static IEnumerable<ConstraintsGroup> GetDesignGroupsImpl()
        {
            List<ConstraintsGroup> groups = new List<ConstraintsGroup>();
            foreach (ScopeGroupType groupType in EnumHelper<ScopeGroupType>.GetValues(default(ScopeGroupType)))
            {
                if(groupType != ScopeGroupType.UnknownGroup && groupType != ScopeGroupType.ManualGroup)
                {
                   var gt = EnumHelper<ScopeGroupType>.GetDisplayValue(groupType);
                    groups.Add(new ConstraintsGroup(groupType,gt));
                }
            }
            return groups;
        }

        private static void BuildMap()
        {
            if (groupsToTypesMap == null)
            {
                lock (syncObj)
                {
                    // The second check inside the lock stops a thread that waited on the lock from
                    // replacing a map that another thread has just built.
                    if (groupsToTypesMap == null)
                    {
                        groupsToTypesMap = new Dictionary<ConstraintsGroup, List<ConstraintsType>>();
                        foreach (ConstraintsGroup group in GetDesignGroupsImpl())
                        {
                            // The resource key is formed from the group's ClassType, so a
                            // ClassType of X reads the entry "ConstraintsType_X".
                            string stringValue = Properties.Resources.ResourceManager.GetString("ConstraintsType_" + group.ClassType);
                            // Each group gets exactly two types with the same group. The first has
                            // the suffixed label, true and 0, and the second has the plain label,
                            // false and 1.
                            var types = new List<ConstraintsType>()
                            {
                                new ConstraintsType(stringValue + " " + Properties.Resources.ConstraintsType_ClassType, group, true, 0),
                                new ConstraintsType(stringValue, group, false, 1)
                            };
                            groupsToTypesMap.Add(group, types);
                        }
                    }
                }
            }
        }

        public static IReadOnlyList<ConstraintsType> GetConstraintsTypes()
        {
            BuildMap();
            // Flattens the lists in the dictionary's enumeration order, giving two entries per
            // group.
            return groupsToTypesMap.Values.SelectMany(x => x).ToList();
        }

        public static IReadOnlyList<ConstraintsGroup> GetConstraintsGroups()
        {
            BuildMap();
            return groupsToTypesMap.Keys.ToList();
        }

        public static IReadOnlyList<ConstraintsGroup> GetDesignGroups()
        {
            BuildMap();
            // Returns the same keys as GetConstraintsGroups, but as an array instead of a List.
            return groupsToTypesMap.Keys.ToArray();
        }

        public static IReadOnlyDictionary<ConstraintsGroup, List<ConstraintsType>> GetConstraintsMap()
        {
            BuildMap();
            // Callers receive the map itself, and its List values are the same objects later
            // lookups return, so changing one changes what every later caller sees.
            return groupsToTypesMap;
        }

        public static IReadOnlyList<ConstraintsType> GetConstraintsTypesByGroup(ConstraintsGroup group)
        {
            BuildMap();
            // Lookup uses the dictionary's default equality for ConstraintsGroup. A group that is
            // not in the map gets a new empty list instead of an exception.
            if (groupsToTypesMap.ContainsKey(group))
                return groupsToTypesMap[group];
            return new List<ConstraintsType>(0);
        }
    }
}
