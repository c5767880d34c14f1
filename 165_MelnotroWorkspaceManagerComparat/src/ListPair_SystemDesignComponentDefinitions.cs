using Melnotro.Edp.Interfaces.Extenstions;
using DXP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Matches system design component definitions (target) to harness definitions (reference) by
    /// matching ids only; it does not report differences or score similarity.
    /// </summary>
    class ListPair_SystemDesignComponentDefinitions : DocumentListPair
    {
        public string HarnessProject { get; }
        public string HarnessDesignators { get; }

        public DMObjectList UnMatchedObjects_Harness => UnMatchedObjects_Reference;
        public DMObjectList UnMatchedObjects_SystemDesign => UnMatchedObjects_Target;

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

        /// <summary>
        /// Duplicate matches are checked before the unmatched lists are built, so objects released
        /// there are listed as unmatched.
        /// </summary>
        public void FindMatches()
        {
            PreProcess();
            Find_PerfectMatches();
            VerifyPerfectMatches();
            Find_UnMatchedTargetObjects();
            Find_UnMatchedReferenceObjects();
            PostProcess();
        }

        /// <summary>
        /// The full comparison is never run for this pair; callers use FindMatches instead.
        /// </summary>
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

        void VerifyPerfectMatches()
        {
            // Captures a trailing numeric range such as "J3-6", where the start is 3 and the end
            // is 6.
            var designatorRegex = new Regex(@"^.*?(?<start>\d+)-(?<end>\d+)$");

            var duplicateMatches = from p in MatchedPairs.ToArray()
                                   group p by p.TargetObject
                                       into g
                                   where g.Count() > 1
                                   select g;
            foreach (var duplicateMatch in duplicateMatches)
            {
                var systemDesignDefinition = (SystemDesignComponentDefinition)duplicateMatch.Key;
                var regexMatch = designatorRegex.Match(systemDesignDefinition.EntryDesignator);
                // A target matched more than once must carry a designator range; without one, all
                // its matches are undone.
                if (!regexMatch.Success)
                {
                    RemoveMatch(duplicateMatch);
                    continue;
                }

                var start = int.Parse(regexMatch.Groups["start"].Value);
                // "J3-6" expects 4 harness matches; any other number releases every match for that
                // target.
                var count = int.Parse(regexMatch.Groups["end"].Value) - start + 1;
                if (count != duplicateMatch.Count())
                {
                    RemoveMatch(duplicateMatch);
                }
            }
        }

        void RemoveMatch(IGrouping<DMObject, MatchedPair> group)
        {
            group.Key.Used = false;
            foreach (var item in group)
            {
                item.ReferenceObject.Used = false;
                MatchedPairs.Remove(item);
            }
        }

        protected override void Find_PerfectMatches()
        {
            int count = targetList.Count;
            int count2 = referenceList.Count;
            // Target slots are null when the object is already used or not valid for comparison;
            // reference slots are null only when the object is not valid.
            var array = new DMObject[count];
            var array2 = new DMObject[count2];
            DXP.Utils.PercentInit("Finding perfect matches...", count);
            for (int i = 0; i < count; i++)
            {
                var dmObject = targetList[i];
                if (!dmObject.Used && dmObject.IsValidForComparison)
                {
                    array[i] = dmObject;
                }
                else
                {
                    array[i] = null;
                }
            }

            for (int i = 0; i < count2; i++)
            {
                var dmObject2 = referenceList[i];
                if (dmObject2.IsValidForComparison)
                {
                    array2[i] = dmObject2;
                }
                else
                {
                    array2[i] = null;
                }
            }

            for (int i = 0; i < count; i++)
            {
                var dmObject = array[i];
                if (dmObject == null)
                {
                    continue;
                }
                // The inner loop does not stop after a hit, and the target slot stays set, so one
                // target can pair with several reference objects; VerifyPerfectMatches depends on
                // this.
                for (int j = 0; j < count2; j++)
                {
                    var dmObject2 = array2[j];
                    if (dmObject2 != null && ObjectsPerfectMatch(dmObject, dmObject2))
                    {
                        LogFile.WriteLine("Add Perfect Pair - Ref:" + dmObject2.LongDescriptorString + " Tar:" + dmObject.LongDescriptorString);
                        for (int k = 0, n = dmObject2.Members.Count; k < n; k++)
                        {
                            LogFile.WriteLine("   RefMember:" + dmObject2.Members[k].LongDescriptorString);
                        }
                        for (int k = 0, n = dmObject.Members.Count; k < n; k++)
                        {
                            LogFile.WriteLine("   TarMember:" + dmObject.Members[k].LongDescriptorString);
                        }
                        MatchedPairs.Add(DoCreateMatchedPair(dmObject2, dmObject, 100.0, this));
                        dmObject.Used = true;
                        dmObject2.Used = true;
                        array[i] = null;
                        // Clearing the reference slot stops a reference object from being paired
                        // twice.
                        array2[j] = null;
                    }
                }

                DXP.Utils.PercentUpdate();
            }

            DXP.Utils.PercentFinish();
        }

        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            var systemDesignDefinition = (SystemDesignComponentDefinition)aTargetObject;
            var harnessDefinition = (SystemDesignComponentDefinition)aReferenceObject;
            // The match holds if the first comma-separated entry of the harness
            // SystemDesignMatchingId equals the target's id, or if any entry of the target's
            // HarnessMatchingId equals the harness id, ignoring case; null or empty lists never
            // match.
            return string.IsNullOrEmpty(harnessDefinition.SystemDesignMatchingId) == false && harnessDefinition.SystemDesignMatchingId.Split(',').First().Equals(systemDesignDefinition.SystemDesignMatchingId, StringComparison.OrdinalIgnoreCase)
                  || string.IsNullOrEmpty(systemDesignDefinition.HarnessMatchingId) == false && systemDesignDefinition.HarnessMatchingId.Split(',').Any((id) => id.Equals(harnessDefinition.HarnessMatchingId, StringComparison.OrdinalIgnoreCase));
        }
    }
}
