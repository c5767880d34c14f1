/*
 * Finds project components that share a physical designator and reports each group as an
 * eDuplicateComponentDesignator violation. Visit files each non-alternate part into maps keyed
 * case-insensitively by designator: single parts, sub parts of multi-part components, whole
 * multi-part components, and a mixed map holding both kinds. Finish runs after all Visit calls. It
 * first reports designators shared by a single part and a multi-part component, then skips those
 * designators in the other maps, and reports whole components only when NeedsSeparateViolation
 * finds unshared slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
    public class DuplicateComponentDesignatorCheck : ProjectViolationCheck
    {
        /// <summary>
        /// Single parts by component physical designator; the OrdinalIgnoreCase comparer puts "R1"
        /// and "r1" in one group, and the number is only the initial capacity.
        /// </summary>
        private readonly Dictionary<string, List<IPartInfo>> partsMap = new Dictionary<string, List<IPartInfo>>(1103, StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Sub parts of multi-part components, keyed by the part physical designator rather than
        /// the component one.
        /// </summary>
        private readonly Dictionary<string, List<IPartInfo>> partsOfMultiMap = new Dictionary<string, List<IPartInfo>>(1103, StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Whole multi-part components; only the MultiPartInfo branch of Visit adds here, which the
        /// Cast in Finish relies on.
        /// </summary>
        private readonly Dictionary<string, List<IPartInfo>> componentsMap = new Dictionary<string, List<IPartInfo>>(1103, StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Single parts and whole multi-part components under the same component designator, so
        /// Finish can see a designator used by both kinds.
        /// </summary>
        private readonly Dictionary<string, List<IPartInfo>> partComponentMixMap = new Dictionary<string, List<IPartInfo>>(1103, StringComparer.OrdinalIgnoreCase);

        public DuplicateComponentDesignatorCheck() : base(TErrorKind.eDuplicateComponentDesignator)
        {
        }

        public override void Visit(IPartInfo partInfo)
        {
            // Alternate parts never count toward any duplicate.
            if (partInfo.IsAlternatePart)
            {
                return;
            }

            if (partInfo is MultiPartInfo multiPartInfo)
            {
                CheckSubParts(multiPartInfo);

                Check(componentsMap, multiPartInfo.FullDesignatorInfo.ComponentPhysicalDesignator, multiPartInfo);
                Check(partComponentMixMap, partInfo.FullDesignatorInfo.ComponentPhysicalDesignator, partInfo);
            }
            else
            {
                Check(partsMap, partInfo.FullDesignatorInfo.ComponentPhysicalDesignator, partInfo);
                Check(partComponentMixMap, partInfo.FullDesignatorInfo.ComponentPhysicalDesignator, partInfo);
            }
        }

        private void CheckSubParts(MultiPartInfo multiPartInfo)
        {
            // With more than one implemented sub part, every sub part is filed; otherwise only the
            // first is, and First throws if GetSubParts yields nothing.
            if (multiPartInfo.Part.ImplementedSubPartsCount > 1)
            {
                foreach (PartInfo partInfo in multiPartInfo.GetSubParts())
                {
                    Check(partsOfMultiMap, partInfo.FullDesignatorInfo.PartPhysicalDesignator, partInfo);
                }
            }
            else
            {
                var singlePartInfo = multiPartInfo.GetSubParts().First();
                Check(partsOfMultiMap, singlePartInfo.FullDesignatorInfo.PartPhysicalDesignator, singlePartInfo);
            }
        }

        /// <summary>
        /// Appends to the designator's list, creating a one-item list on first sight; a list longer
        /// than one in Finish marks a duplicate.
        /// </summary>
        private static void Check(Dictionary<string, List<IPartInfo>> map, string designator, IPartInfo partInfo)
        {
            if (map.TryGetValue(designator, out var list))
            {
                list.Add(partInfo);
            }
            else
            {
                map.Add(designator, new List<IPartInfo> { partInfo });
            }
        }

        public override void Finish()
        {
            // Designators already reported as a mix; the later loops skip them so one designator
            // is not reported twice.
            var mapMixConflictsParts = new HashSet<string>();

            foreach (var partsEntry in partComponentMixMap)
            {
                // Example: a single part R1 and a multi-part component R1 give a list holding both
                // types, so R1 is reported here and recorded.
                if (partsEntry.Value.Count > 1 && ContainsMixTypes(partsEntry.Value))
                {
                    CreateViolation(partsEntry);
                    mapMixConflictsParts.Add(partsEntry.Key);
                }
            }

            foreach (var partsEntry in partsMap)
            {
                if (partsEntry.Value.Count > 1 && !mapMixConflictsParts.Contains(partsEntry.Key))
                {
                    CreateViolation(partsEntry);
                }
            }

            foreach (var componentEntry in partsOfMultiMap)
            {
                if (componentEntry.Value.Count > 1 && !mapMixConflictsParts.Contains(componentEntry.Key))
                {
                    CreateViolation(componentEntry);
                }
            }

            foreach (var componentEntry in componentsMap)
            {
                if (componentEntry.Value.Count > 1 && !mapMixConflictsParts.Contains(componentEntry.Key))
                {
                    var componentsList = componentEntry.Value.Cast<MultiPartInfo>().ToList();

                    if (NeedsSeparateViolation(componentsList))
                    {
                        CreateViolation(componentEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when each consecutive pair has corresponding attributes. Otherwise each
        /// component starts from its used slots and loses every slot used by another component
        /// (different Id) whose attributes do not correspond; any slot left gives true. Example: A
        /// uses {1,2}, B uses {2}, attributes differ: A keeps {1}, so true; if both use only {1},
        /// both sets empty and the result is false.
        /// </summary>
        private static bool NeedsSeparateViolation(List<MultiPartInfo> componentsList)
        {
            bool matchAll = true;

            for (int j = 0; j < componentsList.Count - 1; ++j)
            {
                if (!componentsList[j].HasCorrespondingAttributes(componentsList[j + 1]))
                {
                    matchAll = false;
                    break;
                }
            }

            if (!matchAll)
            {
                var workSet = new HashSet<int>();

                foreach (var componentInfo in componentsList)
                {
                    workSet.Clear();
                    workSet.UnionWith(componentInfo.GetUsedSlots());

                    foreach (var neighbor in componentsList)
                    {
                        if (componentInfo.Id != neighbor.Id && !componentInfo.HasCorrespondingAttributes(neighbor))
                        {
                            foreach (var slot in neighbor.GetUsedSlots())
                            {
                                workSet.Remove(slot);
                            }
                        }
                    }

                    if (workSet.Count != 0)
                    {
                        // separate violation case
                        return true;
                    }
                }
            }

            return false;
        }

        private void CreateViolation(KeyValuePair<string, List<IPartInfo>> partsEntry)
        {
            // Suppression info covers the Part of every sub part of every entry, while the
            // violation keeps the original part infos.
            var parts = partsEntry.Value.SelectMany(multiPart => multiPart.GetSubParts()).Select(info => info.Part);
            var violation = new DuplicateComponentDesignator(TErrorKind.eDuplicateComponentDesignator, partsEntry.Key, partsEntry.Value);
            AddViolation(violation, GetNoErcInfoAll(parts));
        }

        private bool ContainsMixTypes(List<IPartInfo> partInfos)
        {
            var containsPartInfo = false;
            var containsMultiPartInfo = false;

            foreach (var partInfo in partInfos)
            {
                if (partInfo is PartInfo)
                {
                    containsPartInfo = true;
                }
                else if (partInfo is MultiPartInfo)
                {
                    containsMultiPartInfo = true;
                }
            }

            // True only when at least one PartInfo and one MultiPartInfo are present.
            return containsPartInfo & containsMultiPartInfo;
        }
    }
}
