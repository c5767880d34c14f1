/*
 * Pairs system-design component definitions (the target side) with harness component definitions
 * (the reference side) by their matching ids. It then releases one-to-many matches whose entry
 * designator range does not account for them. FindMatches is the entry point: it finds perfect
 * pairs, checks them and collects the unmatched objects. Run returns false, there is no partial
 * matching, and no differences are reported for pairs. One system-design definition can pair with
 * several harness definitions, but each harness definition pairs at most once.
 */
using Melnotro.Edp.Interfaces.Extenstions;
using DXP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_SystemDesignComponentDefinitions : DocumentListPair
    {
        public string HarnessProject { get; }
        public string HarnessDesignators { get; }

        public DMObjectList UnMatchedObjects_Harness => UnMatchedObjects_Reference;
        public DMObjectList UnMatchedObjects_SystemDesign => UnMatchedObjects_Target;

        /// <summary>
        /// The system-design list is passed as the target list and the harness list as the
        /// reference list, in line with the two unmatched-object aliases above.
        /// </summary>
        public ListPair_SystemDesignComponentDefinitions(Comparator_Abstract aComparator, DMObjectList systemDesignList, DMObjectList harnessList, string harnessProject, string harnessDesignators) : base(aComparator, systemDesignList, harnessList)
        {
            HarnessProject = harnessProject;
            HarnessDesignators = harnessDesignators;
        }

        protected override void Report_DifferencesInMatchedPairs()
        {
        }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
        }

        public void FindMatches()
        {
            PreProcess();
            Find_PerfectMatches();
            VerifyPerfectMatches();
            Find_UnMatchedTargetObjects();
            Find_UnMatchedReferenceObjects();
            PostProcess();
        }

        public override bool Run()
        {
            return false;
        }

        protected override double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            return 0;
        }

        protected override void Find_PartialMatches()
        {

        }

        /// <summary>
        /// Checks each system-design definition that is matched more than once. Its EntryDesignator
        /// must end in a digits-dash-digits range whose size equals its number of pairs, or all its
        /// pairs are removed. Example: "J3-6" gives start 3 and a count of 6 - 3 + 1 = 4, so
        /// exactly four pairs are kept; "J3" has no range, so its pairs are dropped.
        /// </summary>
        void VerifyPerfectMatches()
        {
            var designatorRegex = new Regex(@"^.*?(?<start>\d+)-(?<end>\d+)$");

            // The pairs are copied with ToArray, so removing pairs from MatchedPairs inside the
            // loop does not disturb the grouping.
            var duplicateMatches = from p in MatchedPairs.ToArray()
                                   group p by p.TargetObject
                                       into g
                                   where g.Count() > 1
                                   select g;
            foreach (var duplicateMatch in duplicateMatches)
            {
                var systemDesignDefinition = (SystemDesignComponentDefinition)duplicateMatch.Key;
                var regexMatch = designatorRegex.Match(systemDesignDefinition.EntryDesignator);
                if (!regexMatch.Success)
                {
                    RemoveMatch(duplicateMatch);
                    continue;
                }

                var start = int.Parse(regexMatch.Groups["start"].Value);
                var count = int.Parse(regexMatch.Groups["end"].Value) - start + 1;
                if (count != duplicateMatch.Count())
                {
                    RemoveMatch(duplicateMatch);
                }
            }
        }

        /// <summary>
        /// Clears Used on the system-design definition and on every harness definition in the
        /// group, then drops their pairs, so none of them stays marked as paired.
        /// </summary>
        void RemoveMatch(IGrouping<DMObject, MatchedPair> group)
        {
            group.Key.Used = false;
            foreach (var item in group)
            {
                item.ReferenceObject.Used = false;
                MatchedPairs.Remove(item);
            }
        }

        /// <summary>
        /// Only unused, valid system-design definitions and valid harness definitions get slots. A
        /// matched harness slot is cleared, so each harness definition pairs once.
        /// </summary>
        protected override void Find_PerfectMatches()
        {
            int targetCount = targetList.Count;
            int referenceCount = referenceList.Count;
            var targetSlots = new DMObject[targetCount];
            var referenceSlots = new DMObject[referenceCount];
            DXP.Utils.PercentInit("Finding perfect matches...", targetCount);
            for (int i = 0; i < targetCount; i++)
            {
                var targetObject = targetList[i];
                if (!targetObject.Used && targetObject.IsValidForComparison)
                {
                    targetSlots[i] = targetObject;
                }
                else
                {
                    targetSlots[i] = null;
                }
            }

            for (int i = 0; i < referenceCount; i++)
            {
                var referenceObject = referenceList[i];
                if (referenceObject.IsValidForComparison)
                {
                    referenceSlots[i] = referenceObject;
                }
                else
                {
                    referenceSlots[i] = null;
                }
            }

            for (int i = 0; i < targetCount; i++)
            {
                var targetObject = targetSlots[i];
                if (targetObject == null)
                {
                    continue;
                }
                // The inner loop keeps going with the same target after a match, so one
                // system-design definition can collect several harness definitions;
                // VerifyPerfectMatches then decides whether to keep them.
                for (int j = 0; j < referenceCount; j++)
                {
                    var referenceObject = referenceSlots[j];
                    if (referenceObject != null && ObjectsPerfectMatch(targetObject, referenceObject))
                    {
                        LogFile.WriteLine("Add Perfect Pair - Ref:" + referenceObject.LongDescriptorString + " Tar:" + targetObject.LongDescriptorString);
                        for (int k = 0, n = referenceObject.Members.Count; k < n; k++)
                        {
                            LogFile.WriteLine("   RefMember:" + referenceObject.Members[k].LongDescriptorString);
                        }
                        for (int k = 0, n = targetObject.Members.Count; k < n; k++)
                        {
                            LogFile.WriteLine("   TarMember:" + targetObject.Members[k].LongDescriptorString);
                        }
                        MatchedPairs.Add(DoCreateMatchedPair(referenceObject, targetObject, 100.0, this));
                        targetObject.Used = true;
                        referenceObject.Used = true;
                        targetSlots[i] = null;
                        referenceSlots[j] = null;
                    }
                }

                // Progress moves forward only for targets that had a slot, because empty slots
                // continue before this call.
                DXP.Utils.PercentUpdate();
            }

            DXP.Utils.PercentFinish();
        }

        /// <summary>
        /// Matches when the first comma-separated entry of the harness SystemDesignMatchingId
        /// equals the system-design SystemDesignMatchingId, or when any entry of the system-design
        /// HarnessMatchingId equals the harness HarnessMatchingId, both ignoring case. Each test
        /// applies only when its list is non-empty. Example: a harness list "SD1,SD2" matches the
        /// system-design id "sd1" but not "SD2".
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            var systemDesignDefinition = (SystemDesignComponentDefinition)aTargetObject;
            var harnessDefinition = (SystemDesignComponentDefinition)aReferenceObject;
            return string.IsNullOrEmpty(harnessDefinition.SystemDesignMatchingId) == false && harnessDefinition.SystemDesignMatchingId.Split(',').First().Equals(systemDesignDefinition.SystemDesignMatchingId, StringComparison.OrdinalIgnoreCase)
                  || string.IsNullOrEmpty(systemDesignDefinition.HarnessMatchingId) == false && systemDesignDefinition.HarnessMatchingId.Split(',').Any((id) => id.Equals(harnessDefinition.HarnessMatchingId, StringComparison.OrdinalIgnoreCase));
        }
    }
}
