/*
 * Pairs class clusters from a target list with class clusters from a reference list, then reports
 * how the matched clusters differ. Matching runs in stages that share the Used flag on each
 * object. Exact matches come first, then the best-scoring partial pairs one at a time, then
 * optional name matching. Whatever is still unused is collected as unmatched. Matched pairs are
 * checked for a name change and for parameter differences. Their class members are then paired per
 * member kind, and members left unpaired on either side are reported as extra.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_ClassClusters : DocumentListPair
    {
        /// <summary>
        /// Options come from the reference document's project for class clusters. They stay null
        /// when there is no reference document or project, and the matching code then uses a 20%
        /// minimum partial score and skips name matching.
        /// </summary>
        public ListPair_ClassClusters(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
                                    : base(aDocumentComparator, aTargetList, aReferenceList)
        {
            // Get comparison options from the reference project.
            if (ReferenceDocument != null)
            {
                Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdClassCluster);
            }

        }
        /// <summary>
        /// A name difference is recorded only when StringUtils.SameText rejects the two cluster
        /// names. Both objects must be class clusters or the casts throw. Arguments go reference
        /// first, then target, for objects and documents alike.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            //check for cluster name change
            if (!StringUtils.SameText(((ObjectClassCluster)aMatchedPair.TargetObject).Name,
                ((ObjectClassCluster)aMatchedPair.ReferenceObject).Name))
            {
                DifferenceManager.CreateDifferenceObject_ClassClusterName(
                            aMatchedPair.ReferenceObject?.ObjectIntf,
                            aMatchedPair.TargetObject?.ObjectIntf,
                            ReferenceDocument?.DocumentIntf,
                            TargetDocument?.DocumentIntf);
            }
        }
        /// <summary>
        /// A null on either side is never a perfect match; otherwise the decision rests entirely on
        /// ObjectClassCluster.SameAs called on the target.
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            // call the typecasted objects method for comparison.
            if (aTargetObject == null || aReferenceObject == null) return false;
            return ((ObjectClassCluster)aTargetObject).SameAs((ObjectClassCluster)aReferenceObject);
        }

        /// <summary>
        /// Pairing is greedy: each target takes the first reference, in list order, that is unused,
        /// valid for comparison and a perfect match. Once the target is marked Used the rest of the
        /// inner loop cannot pair it again, and a reference taken here is skipped by later targets.
        /// Example: targets T1 and T2 that both perfectly match references R1 and R2 give T1–R1 and
        /// T2–R2.
        /// </summary>
        protected override void Find_PerfectMatches()
        {
            Utils.PercentInit("Finding perfect matches...", TargetList.Count);
            for (int i=0; i< TargetList.Count; i++)
            {
                ObjectClassCluster targetClass = (ObjectClassCluster)targetList[i];
                for (int j=0; j<ReferenceList.Count; j++)
                {
                    ObjectClassCluster referenceClass = (ObjectClassCluster)referenceList[j];

                    // Is this an unused Target and Reference object matching each other's criteria?
                    if (!targetClass.Used &&
                        targetClass.IsValidForComparison &&
                        !referenceClass.Used &&
                        referenceClass.IsValidForComparison &&
                        ObjectsPerfectMatch(targetClass, referenceClass))
                    {
                        // Add the matching pair
                        LogFile.WriteLine("Add Perfect Pair - Ref:" + referenceClass.LongDescriptorString +
                                          " Tar:" + targetClass.LongDescriptorString);

                        // Print out all the class members in the pair
                        for (TPCBClassMemberKind kind = TPCBClassMemberKind.eClassMemberKind_Net; kind <= TPCBClassMemberKind.eClassMemberKind_Pad; kind++)
                        {
                            // Member kinds are walked as the enum range from Net through Pad, so
                            // every enum value in between is logged as well.
                            DMObjectList members = referenceClass.ClassMembers(kind);
                            for (int k = 0, n = members.Count; k < n; k++) LogFile.WriteLine("   RefMember:" + members[k].LongDescriptorString);
                            members = targetClass.ClassMembers(kind);
                            for (int k = 0, n = members.Count; k < n; k++) LogFile.WriteLine("   TarMember:" + members[k].LongDescriptorString);
                        }
                        // Perfect pairs carry a fixed score of 100. Both flags are set right after
                        // the pair is created, so the remaining iterations of both loops skip
                        // these two objects.
                        MatchedPairs.Add(DoCreateMatchedPair(referenceClass, targetClass, 100, this));
                        targetClass.Used = true;
                        referenceClass.Used = true;
                    }
                }
               Utils.PercentUpdate();
            }
            Utils.PercentFinish();
        }
        /// <summary>
        /// Repeatedly takes the single best remaining pair until GetNextPartialMatchingPair reports
        /// that none qualifies. Each accepted pair marks both its objects Used, so the next scan
        /// only sees what is left. Optional name matching then gets the leftovers.
        /// </summary>
        protected override void Find_PartialMatches()
        {
            Utils.PercentInit("Finding partial matches...", TargetList.Count);
            double pairScore;
            do
            {
                DMObject target = null;
                DMObject reference = null;
                pairScore = GetNextPartialMatchingPair(ref target, ref reference);
                // Only a positive score adds a pair; the loop itself stops only on exactly 0,
                // which is the value returned when no pair reached the minimum.
                if (pairScore > 0)
                {
                    // Add the matching pair
                    LogFile.WriteLine($"Add Partial Pair ({pairScore:F2} - Ref:{ reference.LongDescriptorString} Tar:{target.LongDescriptorString}");

                    ObjectClassCluster targetClass = (ObjectClassCluster)target;
                    ObjectClassCluster referenceClass = (ObjectClassCluster)reference;

                    // Print out all the class members in the pair
                    for (TPCBClassMemberKind kind = TPCBClassMemberKind.eClassMemberKind_Net; kind <= TPCBClassMemberKind.eClassMemberKind_Pad; kind++)
                    {
                        DMObjectList members = referenceClass.ClassMembers(kind);
                        if (members.Count > 0)
                            for (int k = 0, n = members.Count; k < n; k++) LogFile.WriteLine("   RefMember:" + members[k].LongDescriptorString);
                        members = targetClass.ClassMembers(kind);
                        if (members.Count > 0)
                            for (int k = 0, n = members.Count; k < n; k++) LogFile.WriteLine("   TarMember:" + members[k].LongDescriptorString);
                    }
                    MatchedPairs.Add(DoCreateMatchedPair(reference, target, pairScore, this));
                    target.Used = true;
                    reference.Used = true;
                }
                // PercentUpdate also runs on the final iteration, which finds no pair.
                Utils.PercentUpdate();
            } while (pairScore != 0);

            // Name matching runs only when options exist and enable it. Because it comes after
            // score-based pairing, it sees only objects not yet Used.
            if (Options != null && Options.GetUseNameMatching())
            {
                Find_PartialMatchesByName();
            }
            Utils.PercentFinish();
        }

        /// <summary>
        /// Rebuilds the unmatched target list from scratch on each call. Every target still not
        /// Used after the matching stages is logged, together with its members per kind, and added
        /// to the list. Targets that are not valid for comparison are skipped by the perfect and
        /// partial matching above, so they end up here unless something else marks them Used.
        /// </summary>
        protected override void Find_UnMatchedTargetObjects()
        {
            UnMatchedObjects_Target.Clear();
            foreach (DMObject targetObject in TargetList)
            {
                if (!targetObject.Used)
                {
                    LogFile.WriteLine("Unmatched Target Object : " + targetObject.LongDescriptorString);
                    ObjectClassCluster aObjCluster = (ObjectClassCluster)targetObject;

                    // Output a list of class members that belong to this group
                    for (TPCBClassMemberKind kind = TPCBClassMemberKind.eClassMemberKind_Net; kind <= TPCBClassMemberKind.eClassMemberKind_Pad; kind++)
                    {
                        DMObjectList members = aObjCluster.ClassMembers(kind);
                        if (members.Count > 0)
                            for (int k = 0, n = members.Count; k < n; k++) LogFile.WriteLine("   Member:" + members[k].LongDescriptorString);
                    }

                    UnMatchedObjects_Target.Add(targetObject);
                }
            }
        }
        
        protected override void Find_UnMatchedReferenceObjects()
        {
            UnMatchedObjects_Reference.Clear();
            foreach (DMObject referenceObject in ReferenceList)
            {
                // The cast happens before the Used check, so every reference object, matched or
                // not, must be a class cluster.
                ObjectClassCluster aObjCluster = (ObjectClassCluster)referenceObject;
                if (!referenceObject.Used)
                {
                    LogFile.WriteLine("Unmatched Reference Object : " + referenceObject.LongDescriptorString);
                    // Output a list of class members that belong to this group
                    for (TPCBClassMemberKind kind = TPCBClassMemberKind.eClassMemberKind_Net; kind <= TPCBClassMemberKind.eClassMemberKind_Pad; kind++)
                    {
                        DMObjectList members = aObjCluster.ClassMembers(kind);
                        if (members.Count > 0)
                            for (int k = 0, n = members.Count; k < n; k++) LogFile.WriteLine("   Member:" + members[k].LongDescriptorString);
                    }
                    UnMatchedObjects_Reference.Add(referenceObject);
                }
            }

        }

        /// <summary>
        /// Members match only when both are ObjectClass or both are ObjectClassCluster and their
        /// names are the same text. A null, or any pair not caught by these two type checks, gives
        /// false.
        /// </summary>
        protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            if (aMember1 == null || aMember2 == null) return false;
            if (aMember1 is ObjectClass cl1)
            {
                if (aMember2 is ObjectClass cl2)
                {
                    return StringUtils.SameText(cl1.Name, cl2.Name);
                }
            }
            if (aMember1 is ObjectClassCluster cc1)
            {
                if (aMember2 is ObjectClassCluster cc2)
                {
                    return StringUtils.SameText(cc1.Name, cc2.Name);
                }
            }
            return false;
        }

        /// <summary>
        /// Makes two passes over the matched pairs. The first reports cluster-level name and
        /// parameter differences. The second pairs up the clusters' members and reports the
        /// leftovers as extra.
        /// </summary>
        protected override void Report_DifferencesInMatchedPairs()
        {
            // Report differences for Class Types of objects (Net/NetClass etc.)
            for (int i =0, n = MatchedPairs.Count; i < n; i++)
            {
                MatchedPair pair = MatchedPairs[i];
                //report differences between matched classes - rule specific (object clusters)
                Report_DifferencesForMatchedPair(pair);
                // report differences between rule parameters with the same name.
                Report_DifferencesForMatchedPair_Parameters(pair);
            }

            // Report differences in Class Members of Matched Pairs of Classes
            for (int i =0, n = MatchedPairs.Count; i < n; i++)
            {
                MatchedPair pair = MatchedPairs[i];
                // Pairs whose objects are not both class clusters are skipped in the member pass.
                if (pair.ReferenceObject.ObjectKind == TWorkspaceObjectId.eIdClassCluster &&
                    pair.TargetObject.ObjectKind == TWorkspaceObjectId.eIdClassCluster)
                {
                    // This call must run before the loops below, because it resets and sets the
                    // Used flags that decide which members count as extra. When one side has no
                    // members of a kind, the flags on the other side are not reset and keep
                    // whatever state they had before.
                    MarkMatchedMembersInObjectPair(pair.TargetObject, pair.ReferenceObject);
                    ObjectClassCluster referenceClass = (ObjectClassCluster)pair.ReferenceObject;
                    ObjectClassCluster targetClass = (ObjectClassCluster)pair.TargetObject;

                    for (TPCBClassMemberKind kind = TPCBClassMemberKind.eClassMemberKind_Net; kind <= TPCBClassMemberKind.eClassMemberKind_Pad; kind++)
                    {
                        DMObjectList members = referenceClass.ClassMembers(kind);
                        if (members.Count > 0)
                            for (int k = 0, m = members.Count; k < m; k++)
                            {
                                DMObject member = members[k];
                                // A reference member still unused here had no matching target
                                // member, so it goes in the reference argument with null for the
                                // target.
                                if (member != null && !member.Used && member.IsValidForComparison)
                                {
                                    LogFile.WriteLine($"Extra Reference Member:{member.LongDescriptorString} In {referenceClass.LongDescriptorString} (Count={members.Count})");

                                    DifferenceManager.CreateDifferenceObject_ExtraMember(
                                        member.OwnerDocument?.DocumentIntf,
                                        ReferenceDocument?.DocumentIntf,
                                        TargetDocument?.DocumentIntf,
                                        member?.ObjectIntf,
                                        null,
                                        pair.ReferenceObject?.ObjectIntf,
                                        pair.TargetObject?.ObjectIntf);
                                }
                            }
                        members = targetClass.ClassMembers(kind);
                        if (members.Count > 0)
                            for (int k = 0, m = members.Count; k < m; k++)
                            {
                                DMObject member = members[k];
                                // Mirror case: the target member goes in the target argument and
                                // the reference argument is null.
                                if (member != null && !member.Used && member.IsValidForComparison)
                                {
                                    LogFile.WriteLine($"Extra Target Member:{member.LongDescriptorString} In {targetClass.LongDescriptorString} (Count={members.Count})");

                                    DifferenceManager.CreateDifferenceObject_ExtraMember(
                                        member.OwnerDocument?.DocumentIntf,
                                        ReferenceDocument?.DocumentIntf,
                                        TargetDocument?.DocumentIntf,
                                        null,
                                        member?.ObjectIntf,
                                        pair.ReferenceObject?.ObjectIntf,
                                        pair.TargetObject?.ObjectIntf);
                                }
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Per member kind, pairs members one-to-one by first match: each target member takes the
        /// first unused reference member that MembersMatch accepts. Example: targets A, B against
        /// references B, A pair A with the second reference and B with the first. A third target A
        /// would stay unused, because no second reference A exists. Kinds where either list is
        /// empty are left untouched.
        /// </summary>
        protected override void MarkMatchedMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            // mark the matching class members of both objects as "Used"
            if (aTargetObject.ObjectKind != TWorkspaceObjectId.eIdClassCluster) return;
            if (aReferenceObject.ObjectKind != TWorkspaceObjectId.eIdClassCluster) return;

            ObjectClassCluster targetClass = (ObjectClassCluster)aTargetObject;
            ObjectClassCluster referenceClass = (ObjectClassCluster)aReferenceObject;

            // Process each Class member list.
            for (TPCBClassMemberKind kind = TPCBClassMemberKind.eClassMemberKind_Net; kind <= TPCBClassMemberKind.eClassMemberKind_Pad; kind++)
            {
                DMObjectList targetMembers = targetClass.ClassMembers(kind);
                DMObjectList refMembers = referenceClass.ClassMembers(kind);

                if (targetMembers.Count > 0 && refMembers.Count > 0)
                {
                    // mark both members as unmatched

                    for (int k = 0, n = refMembers.Count; k < n; k++) refMembers[k].Used = false;
                    // Both lists are cleared first because Used may still be set from earlier
                    // passes. Stale flags would otherwise block members from pairing.
                    for (int k = 0, n = targetMembers.Count; k < n; k++) targetMembers[k].Used = false;

                    // mark all the matching pairs
                    for (int k = 0, n = targetMembers.Count; k < n; k++)
                    {
                        DMObject target = targetMembers[k];
                        for (int j =0, m = refMembers.Count; j < m; j++)
                        {
                            DMObject reference = refMembers[j];

                            // is this an unused Target member matching another's criteria?
                            if (!target.Used && !reference.Used && MembersMatch(target, reference))
                            {
                                target.Used = true;
                                reference.Used = true;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Counts every matching target/reference combination per kind without touching Used and
        /// without a one-to-one limit, so duplicates count more than once. Example: two target
        /// members named X against one reference X give 2, and against two reference X give 4. Only
        /// kinds where both lists are non-empty contribute.
        /// </summary>
        protected override int CountMatchingMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            // compute number of members that match
            if (aTargetObject.ObjectKind != TWorkspaceObjectId.eIdClassCluster) return 0;
            if (aReferenceObject.ObjectKind != TWorkspaceObjectId.eIdClassCluster) return 0;

            int numberOfMatchedMembers = 0;
            ObjectClassCluster targetClass = (ObjectClassCluster)aTargetObject;
            ObjectClassCluster referenceClass = (ObjectClassCluster)aReferenceObject;

            // Process each Class member list.
            for (TPCBClassMemberKind kind = TPCBClassMemberKind.eClassMemberKind_Net; kind <= TPCBClassMemberKind.eClassMemberKind_Pad; kind++)
            {
                DMObjectList targetMembers = targetClass.ClassMembers(kind);
                DMObjectList refMembers = referenceClass.ClassMembers(kind);

                if (targetMembers.Count > 0 && refMembers.Count > 0)
                {
                    // count all the matching pairs
                    for (int k = 0, n = targetMembers.Count; k < n; k++)
                    {
                        for (int j = 0, m = refMembers.Count; j < m; j++)
                        {
                            if (MembersMatch(targetMembers[k], refMembers[j]))
                            {
                                numberOfMatchedMembers++;
                            }
                        }
                    }
                }
            }
            return numberOfMatchedMembers;
        }

        protected override string GetObjectIdentifier(DMObject anObject)
        {
            // The object must be a class cluster or the cast throws.
            return ((ObjectClassCluster)anObject).Name;
        }

        /// <summary>
        /// Scans every unused, valid target against every unused, valid reference and keeps the
        /// highest GetSimilarityScore at or above the minimum. The ref parameters are overwritten
        /// during the scan and are only set to the winning pair at the end, or to null with a
        /// result of 0.
        /// </summary>
        protected double GetNextPartialMatchingPair(ref DMObject aTargetObject, ref DMObject aReferenceObject)
        {
            // scan the available list pair to find the best matching pair.

            double bestScore = -1,
                minMatchPercentage = 0.2;

            int bestReferenceIndex = -1,
                bestIndex = -1;

            // get comparison options
            if (Options != null)
            {
                // The option percentage is scaled to a fraction to compare with similarity scores;
                // for example, 50 becomes 0.5. Without options the floor stays 0.2.
                minMatchPercentage = Options.GetMinMatchPercentage() / 100d;
            }
           
            for (int i = 0; i < TargetList.Count; i++)
            {
                aTargetObject = TargetList[i];
                if (aTargetObject.Used || !aTargetObject.IsValidForComparison) continue;
                for (int j = 0; j < ReferenceList.Count; j++)
                {
                    aReferenceObject = ReferenceList[j];
                    if (aReferenceObject.Used || !aReferenceObject.IsValidForComparison) continue;
                    double score = GetSimilarityScore(aTargetObject, aReferenceObject);
                    // Example with a 0.2 floor: scores of 0.15, 0.4 and 0.6 in that order reject
                    // 0.15, take 0.4, then replace it with 0.6.
                    if (score >= minMatchPercentage)
                    {
                        if (score > bestScore)
                        {
                            bestScore = score;
                            bestReferenceIndex = j;
                            bestIndex = i;
                        }
                        else if (score == bestScore)
                        { /* if target long descriptor matches with reference long descriptor, then use that. */
                            // On a tie, the later pair replaces the earlier one only when its two
                            // objects have equal upper-cased long descriptor value ids. Among
                            // equal scores, the last such pair wins; without one, the first pair
                            // found keeps the lead.
                            if(aTargetObject.LongDescriptorString_Upper_ValueId == aReferenceObject.LongDescriptorString_Upper_ValueId)
                            {
                                bestScore = score;
                                bestReferenceIndex = j;
                                bestIndex = i;
                            }
                        }
                    }
                }
            }
            // Both indices are set together, so a negative one means no pair reached the floor.
            if (bestIndex >= 0 && bestReferenceIndex >= 0)
            {
                aTargetObject = TargetList[bestIndex];
                aReferenceObject = ReferenceList[bestReferenceIndex];
                return bestScore;
            }
            aTargetObject = null;
            aReferenceObject = null;
            return 0;
        }
    }
}
