/*
 * Compares two project structures and their schematic collections and returns the differences as
 * combined flags. The structure check compares the snapshots taken before pruning, entry by entry
 * and link by link in list order, and stops at the first mismatch. The collection check reports
 * sheets added, removed and changed, by id. Each private Compare returns true when it finds no
 * difference, and the public method ORs in the flags of each check that returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.SignalCreator.ProjectUtils
{
    public static class ProjectStructuresComparator
    {
        /// <summary>
        /// The first pair is treated as the newer state: an id present only in schematics1 sets
        /// eSchematicsAdded. Flags from both checks can be set together, for example
        /// eDifferentSchematicEntries with eSchematicsRemoved.
        /// </summary>
        public static ProjectStructuresDifferences Compare(ProjectStructure projectStructure1, ProjectStructure projectStructure2, ISchematicsCollection schematics1, ISchematicsCollection schematics2)
        {
            ProjectStructuresDifferences differences = ProjectStructuresDifferences.eNone;

            if(!Compare(projectStructure1, projectStructure2, out ProjectStructuresDifferences prjDifferences))
                differences |= prjDifferences;

            if(!Compare(schematics1, schematics2, out ProjectStructuresDifferences schsDifferences))
                differences |= schsDifferences;

            return differences;
        }

        private static bool Compare(ProjectStructure projectStructure1, ProjectStructure projectStructure2, out ProjectStructuresDifferences differences)
        {
            differences = ProjectStructuresDifferences.eNone;

            // Reading SchematicEntriesWithIgnores means that sheets pruned from the main hierarchy
            // still count as differences.
            IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntries1 = projectStructure1.SchematicEntriesWithIgnores;
            IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntries2 = projectStructure2.SchematicEntriesWithIgnores;

            if(!Compare(schematicEntries1, schematicEntries2))
                differences |= ProjectStructuresDifferences.eDifferentSchematicEntries;

            return differences == ProjectStructuresDifferences.eNone;
        }

        /// <summary>
        /// The dictionaries are equal only if the counts match and every key of the first is found
        /// in the second with an equal entry; with equal counts, this also means the key sets
        /// match.
        /// </summary>
        private static bool Compare(IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntriesWithIgnores1, IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntriesWithIgnores2)
        {
            bool equal = true;

            if(schematicEntriesWithIgnores1.Count != schematicEntriesWithIgnores2.Count)
                equal = false;
            else
            {
                foreach(var kvp in schematicEntriesWithIgnores1)
                {
                    if(!schematicEntriesWithIgnores2.TryGetValue(kvp.Key, out SchematicEntry entry2) || !Compare(kvp.Value, entry2))
                    {
                        equal = false;
                        break;
                    }
                }
            }

            return equal;
        }

        /// <summary>
        /// Parent links are checked before child links, and the child lists are read only when the
        /// parent lists match.
        /// </summary>
        private static bool Compare(SchematicEntry schematicEntry1, SchematicEntry schematicEntry2)
        {
            bool equal = true;

            IReadOnlyList<SchematicEntryInfo> parentSchematicInfos1 = schematicEntry1.GetParentSchematicsInfos();
            IReadOnlyList<SchematicEntryInfo> parentSchematicInfos2 = schematicEntry2.GetParentSchematicsInfos();

            if(!Compare(parentSchematicInfos1, parentSchematicInfos2))
                equal = false;
            else
            {
                IReadOnlyList<SchematicEntryInfo> childSchematicInfos1 = schematicEntry1.GetChildSchematicsInfos();
                IReadOnlyList<SchematicEntryInfo> childSchematicInfos2 = schematicEntry2.GetChildSchematicsInfos();

                if(!Compare(childSchematicInfos1, childSchematicInfos2))
                    equal = false;
            }

            return equal;
        }

        /// <summary>
        /// Compares by position, so the same links in another order count as different; Build sorts
        /// every entry's lists before taking the snapshot, which keeps the order comparable. All
        /// six fields must match, including the channel index and value of repeated symbols.
        /// </summary>
        private static bool Compare(IReadOnlyList<SchematicEntryInfo> schematicsInfos1, IReadOnlyList<SchematicEntryInfo> schematicsInfos2)
        {
            bool equal = true;

            if(schematicsInfos1.Count != schematicsInfos2.Count)
                equal = false;
            else
            {
                for(int i = 0; i < schematicsInfos1.Count; i++)
                {
                    var schInfo1 = schematicsInfos1[i];
                    var schInfo2 = schematicsInfos2[i];

                    if(schInfo1.ParentSchematicId != schInfo2.ParentSchematicId
                       || schInfo1.ChildSchematicId != schInfo2.ChildSchematicId
                       || schInfo1.ParentSheetSymbolId != schInfo2.ParentSheetSymbolId
                       || !string.Equals(schInfo1.InstanceName, schInfo2.InstanceName)
                       || schInfo1.ChannelIndex != schInfo2.ChannelIndex
                       || schInfo1.ChannelValue != schInfo2.ChannelValue)
                    {
                        equal = false;
                        break;
                    }
                }
            }

            return equal;
        }

        /// <summary>
        /// Example: ids1 {A, B} and ids2 {B, C} set both eSchematicsAdded and eSchematicsRemoved. B
        /// is then checked by SchDataInstanceId and sets eDifferentSchDataSheets if the two differ.
        /// </summary>
        private static bool Compare(ISchematicsCollection schematics1, ISchematicsCollection schematics2, out ProjectStructuresDifferences differences)
        {
            differences = ProjectStructuresDifferences.eNone;

            var  schematicsIds1 = schematics1.Ids;
            var  schematicsIds2 = schematics2.Ids;

            if(schematicsIds1.Except(schematicsIds2).Any())
                differences |= ProjectStructuresDifferences.eSchematicsAdded;

            if(schematicsIds2.Except(schematicsIds1).Any())
                differences |= ProjectStructuresDifferences.eSchematicsRemoved;

            var commonSchematicsIds = schematicsIds1.Intersect(schematicsIds2);

            foreach(var schId in commonSchematicsIds)
            {
                // Get is called only for ids present in both collections.
                var schDataInstance1 = schematics1.Get(schId).SchDataInstanceId;
                var schDataInstance2 = schematics2.Get(schId).SchDataInstanceId;

                if(schDataInstance1 != schDataInstance2)
                    differences |= ProjectStructuresDifferences.eDifferentSchDataSheets;
            }

            return differences == ProjectStructuresDifferences.eNone;
        }
    }
}
