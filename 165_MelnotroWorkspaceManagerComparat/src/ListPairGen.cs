/*
 * Holds target and reference lists fixed at construction and runs the two automatic matching
 * passes on them; subclasses still supply the documents. A perfect-match pass pairs the objects
 * that ObjectsPerfectMatch accepts, with score 100. The remaining objects are then paired by
 * PartialMatchesFinder using GetSimilarityScore, and, when Options asks for it, a final pass pairs
 * leftovers by identifier. Every pass marks paired objects Used; the name pass and the base
 * class's unmatched lists read that flag.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal abstract class ListPairGen : ListPair
    {
        /// <summary>
        /// The lists are stored as given, and both are also exposed through TargetList and
        /// ReferenceList.
        /// </summary>
        public ListPairGen(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
            : base(aComparator)
        {
            targetList = aTargetList;
            referenceList = aReferenceList;
        }

        public override DMObjectList TargetList
        {
            get
            {
                return targetList;
            }
        }

        public override DMObjectList ReferenceList
        {
            get
            {
                return referenceList;
            }
        }

        /// <summary>
        /// Candidates are snapshotted into arrays, where null means already used, invalid or taken
        /// earlier in this pass. Each target takes the first remaining reference that
        /// ObjectsPerfectMatch accepts, and both are then nulled out so neither can pair again.
        /// ObjectsPerfectMatch returns false here, so a subclass must override it for this pass to
        /// pair anything. Progress advances once per target, skipped targets included, which
        /// matches the total given to PercentInit.
        /// </summary>
        protected override void Find_PerfectMatches()
        {
            int nTargetObjects = targetList.Count;
            int nReferenceObjects = referenceList.Count;
            DMObject[] leftoverTargets  = new DMObject[nTargetObjects];
            DMObject[] leftoverReferences = new DMObject[nReferenceObjects];

            DXP.Utils.PercentInit("Finding perfect matches...", nTargetObjects);

            for (int i = 0; i < nTargetObjects; i++)
            {
                DMObject target = targetList[i];
                if (target.Used == false && target.IsValidForComparison)
                {
                    leftoverTargets[i] = target;
                }
                else
                {
                    leftoverTargets[i] = null;
                }
            }

            for (int i = 0; i < nReferenceObjects; i++)
            {
                DMObject reference = referenceList[i];
                if (reference.Used == false && reference.IsValidForComparison)
                {
                    leftoverReferences[i] = reference;
                }
                else
                {
                    leftoverReferences[i] = null;
                }
            }

            for (int i = 0; i < nTargetObjects; i++)
            {
                DMObject targetObject = leftoverTargets[i];
                if (targetObject == null)
                {
                    DXP.Utils.PercentUpdate();
                    continue;
                }

                for (int j = 0; j < nReferenceObjects; j++)
                {
                    DMObject referenceObject = leftoverReferences[j];
                    if (referenceObject == null)
                    {
                        continue;
                    }

                    if (ObjectsPerfectMatch(targetObject, referenceObject))
                    {
                        LogFile.WriteLine("Add Perfect Pair - Ref:" + referenceObject.LongDescriptorString +
                                          " Tar:" + targetObject.LongDescriptorString);
                        int nMbrsReference = referenceObject.Members.Count;
                        for (int k = 0; k < nMbrsReference; k++)
                        {
                            LogFile.WriteLine("   RefMember:" + referenceObject.Members[k].LongDescriptorString);
                        }
                        int nMbrsTarget = targetObject.Members.Count;
                        for (int k = 0; k < nMbrsTarget; k++)
                        {
                            LogFile.WriteLine("   TarMember:" + targetObject.Members[k].LongDescriptorString);
                        }
                        MatchedPairs.Add(DoCreateMatchedPair(referenceObject, targetObject, 100, this));
                        targetObject.Used = true;
                        referenceObject.Used = true;
                        leftoverTargets[i] = null;
                        leftoverReferences[j] = null;
                        break;
                    }
                }

                DXP.Utils.PercentUpdate();
            }

            DXP.Utils.PercentFinish();
        }

        /// <summary>
        /// Only pairs with a positive score are kept, so a zero from GetSimilarityScore leaves both
        /// objects unmatched. Pad members also log their SearchId. Name matching runs afterwards
        /// and considers only objects still unused.
        /// </summary>
        protected override void Find_PartialMatches()
        {
            DMObject target = null;
            DMObject reference = null;
            double score = 0;

            DXP.Utils.PercentInit("Finding partial matches...", TargetList.Count);

            PartialMatchesFinder finder = new PartialMatchesFinder(TargetList, ReferenceList,
                                                               GetSimilarityScore);
            finder.Run();

            int numMatches = finder.MatchesCount();

            for (int i = 0; i < numMatches; ++i)
            {
                finder.GetMatchingPair(i, ref target, ref reference, ref score);
                if (score > 0)
                {
                    LogFile.WriteLine($"Add Partial Pair ({score:F2} - Ref:{reference.LongDescriptorString} Tar:{target.LongDescriptorString}");
                    int nMbrsReference = reference.Members.Count;
                    for (int j = 0; j < nMbrsReference; j++)
                    {
                        DMObject member = reference.Members[j];
                        string sMember;
                        if (member.ObjectKind == TWorkspaceObjectId.eOpenPcb_Pad)
                        {
                            sMember = " " + ((Pin)member).SearchId;
                        }
                        else
                        {
                            sMember = "";
                        }
                        LogFile.WriteLine("   RefMember:" + member.LongDescriptorString + sMember);
                    }
                    int nMbrsTarget = target.Members.Count;
                    for (int j = 0; j < nMbrsTarget; j++)
                    {
                        DMObject member = target.Members[j];
                        string sMember;
                        if (member.ObjectKind == TWorkspaceObjectId.eOpenPcb_Pad)
                        {
                            sMember = " " + ((Pin)member).SearchId;
                        }
                        else
                        {
                            sMember = "";
                        }
                        LogFile.WriteLine("   TarMember:" + member.LongDescriptorString + sMember);
                    }
                    MatchedPairs.Add(DoCreateMatchedPair(reference, target, score, this));
                    target.Used = true;
                    reference.Used = true;
                }
                DXP.Utils.PercentUpdate();
            }

            // Find name matches if option is set 
            if (Options != null && Options.GetUseNameMatching())
            {
                Find_PartialMatchesByName();
            }

            DXP.Utils.PercentFinish();
        }

        /// <summary>
        /// The default accepts nothing; see Find_PerfectMatches.
        /// </summary>
        protected virtual bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            return false;
        }

        /// <summary>
        /// Case-insensitive identifier match with a fixed score of 0.25. A target pairs with at
        /// most one reference, the first unused one sharing its identifier.
        /// </summary>
        protected virtual void Find_PartialMatchesByName()
        {
            int nTar = TargetList.Count;
            int nRef = ReferenceList.Count;
            for (int i = 0; i < nTar; i++)
            {
                DMObject target = TargetList[i];
                if (target.Used || !target.IsValidForComparison)
                {
                    continue;
                }

                for (int j = 0; j < nRef; j++)
                {
                    DMObject reference = ReferenceList[j];
                    if (reference.Used || !reference.IsValidForComparison)
                    {
                        continue;
                    }
                    // Both identifiers come from GetObjectIdentifier, so overriding it changes
                    // what counts as the same name; the comparison ignores case.
                    if (DXP.StringUtils.SameText(GetObjectIdentifier(target), GetObjectIdentifier(reference)))
                    {
                        MatchedPairs.Add(DoCreateMatchedPair(reference, target, 0.25, this));
                        target.Used = true;
                        reference.Used = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The default identifier is the long descriptor.
        /// </summary>
        protected virtual string GetObjectIdentifier(DMObject anObject) => anObject.LongDescriptorString;

        /// <summary>
        /// Exposed through the overridden list properties and read directly by the matching passes.
        /// </summary>
        protected DMObjectList targetList;
        protected DMObjectList referenceList;
    }
}
