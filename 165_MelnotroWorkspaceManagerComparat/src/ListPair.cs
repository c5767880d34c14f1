/*
 * Compares a target list of workspace objects with a reference list. It pairs the objects up,
 * turns what differs into difference objects and writes a text log. Run drives a fixed sequence:
 * PreProcess opens the log and clears Used, the subclass matching passes fill MatchedPairs and set
 * Used on paired objects, and the still-unused valid objects become the unmatched lists. An
 * optional dialog can then change the pairing, and differences for pairs, members, parameters and
 * leftover objects are reported before PostProcess clears Used and closes the log. The passes
 * share the Used flags, so they depend on this order.
 */
using System;
using System.Collections.Generic;
using System.IO;

using RT_Workspace;

using Comparators.Interfaces;
using DMObjectInteraction.Interfaces;
using Differences.Interfaces;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal abstract class ListPair : IListPair
    {
        /// <summary>
        /// Bit flags that subclasses combine in ShouldReportParameterDifferences. For example Value
        /// | Type (3) reports value and kind changes as separate differences, and adding
        /// GroupByComponent (11) bundles them into one difference per matched pair.
        /// </summary>
        [Flags]
        public enum ReportParameterDifferenceDetails
        {
            None            = 0,
            Type            = 1,
            Value           = 2,
            VariantValue    = 4,
            GroupByComponent = 8
        }

        public abstract Document TargetDocument { get; }
        public abstract Document ReferenceDocument { get; }
        public abstract DMObjectList TargetList { get; }
        public abstract DMObjectList ReferenceList { get; }

        /// <summary>
        /// Supplies the DifferenceManager that every reported difference is created through.
        /// </summary>
        public Comparator_Abstract Comparator { get; }

        /// <summary>
        /// Created on first read and bound to ReferenceDocument. Clear goes through the backing
        /// field, so clearing never forces creation.
        /// </summary>
        public DMObjectList UnMatchedObjects_Reference
        {
            get
            {
                return unMatchedObjectsReference ?? (unMatchedObjectsReference = new DMObjectList(ReferenceDocument));
            }
        }

        public DMObjectList UnMatchedObjects_Target
        {
            get
            {
                return unMatchedObjectsTarget ?? (unMatchedObjectsTarget = new DMObjectList(TargetDocument));
            }
        }

        /// <summary>
        /// Filled by the subclass matching passes and by AddMatchedPair. Each entry is reported on
        /// in Report_DifferencesInMatchedPairs.
        /// </summary>
        public List<MatchedPair> MatchedPairs { get; }

        /// <summary>
        /// Null means no manual-match dialog, no name matching, the unweighted formula in
        /// GetSimilarityScore and no minimum match count.
        /// </summary>
        public IComparisonOption Options { get; set; }        

        protected abstract void Find_PerfectMatches();
        protected abstract void Find_PartialMatches();
        protected abstract void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair);

        /// <summary>
        /// Options starts null; callers set it before Run to get thresholds or the dialog.
        /// </summary>
        public ListPair(Comparator_Abstract aComparator)
        {
            Comparator = aComparator;
            Options = null;
            MatchedPairs = new List<MatchedPair>();
        }

        public void Clear()
        {
            MatchedPairs.Clear();
            unMatchedObjectsTarget?.Clear();
            unMatchedObjectsReference?.Clear();
        }

        public bool RunExt()
        {
            return Run();
        }

        public int GetMatchedPairCount()
        {
            return MatchedPairs.Count;
        }

        public IMatchedPair GetMatchedPair(int argIndex)
        {
            return MatchedPairs[argIndex];
        }

        /// <summary>
        /// A pair from outside this class is rebuilt as a MatchedPair. Its score is kept and the
        /// DMObject wrappers for both interface objects are looked up or created, so MatchedPairs
        /// only ever holds concrete MatchedPair instances.
        /// </summary>
        public void AddMatchedPair(IMatchedPair argMatchedPair)
        {
            if (argMatchedPair is MatchedPair matchedPair)
            {
                MatchedPairs.Add(matchedPair);
            }
            else
            {
                DMObject referenceObject = WrapperFactory.Instance.GetOrCreateWrapper(argMatchedPair.GetReferenceObject());
                DMObject targetObject = WrapperFactory.Instance.GetOrCreateWrapper(argMatchedPair.GetTargetObject());
                matchedPair = new MatchedPair(referenceObject, targetObject, argMatchedPair.GetMatchingScore());
                MatchedPairs.Add(matchedPair);
            }
        }

        public void ClearMatchedPairs()
        {
            MatchedPairs.Clear();
        }

        public int GetUnMatchedReferenceObjectCount()
        {
            return UnMatchedObjects_Reference.Count;
        }

        public IDMObject GetUnMatchedReferenceObject(int argIndex)
        {
            return UnMatchedObjects_Reference[argIndex].ObjectIntf;
        }

        /// <summary>
        /// The object is stored through its wrapper, and GetUnMatchedReferenceObject hands back the
        /// wrapped interface, so adding and reading round-trip the same interface.
        /// </summary>
        public void AddUnMatchedReferenceObject(IDMObject argObject)
        {
            UnMatchedObjects_Reference.Add(WrapperFactory.Instance.GetOrCreateWrapper(argObject));
        }

        public void ClearUnMatchedReferenceObjects()
        {
            UnMatchedObjects_Reference.Clear();
        }

        public int GetUnMatchedTargetObjectCount()
        {
            return UnMatchedObjects_Target.Count;
        }

        public IDMObject GetUnMatchedTargetObject(int argIndex)
        {
            return UnMatchedObjects_Target[argIndex].ObjectIntf;
        }
        public void AddUnMatchedTargetObject(IDMObject argObject)
        {
            UnMatchedObjects_Target.Add(WrapperFactory.Instance.GetOrCreateWrapper(argObject));
        }

        public void ClearUnMatchedTargetObjects()
        {
            UnMatchedObjects_Target.Clear();
        }

        /// <summary>
        /// Returns false only when the manual-matching dialog returns false. Reporting and
        /// PostProcess still run in that case, so differences are produced from the automatic
        /// pairing. The unmatched lists are built after both matching passes because they read the
        /// Used flags those passes set.
        /// </summary>
        public virtual bool Run()
        {
            bool result = true;
            PreProcess();
            Find_PerfectMatches();
            Find_PartialMatches();
            Find_UnMatchedTargetObjects();
            Find_UnMatchedReferenceObjects();
            if (!Perform_ManualMatching())
            {
                result = false;
            }
            Report_DifferencesInMatchedPairs();
            Report_ExtraObjects();
            PostProcess();

            return result;
        }

        /// <summary>
        /// The log goes in the system temp folder. FileMode.Create truncates a log left by an
        /// earlier run, and FileShare.ReadWrite lets other processes open the file while it is
        /// written. Used is cleared so nothing left flagged from a previous comparison blocks
        /// matching. This must run before any step that writes to LogFile.
        /// </summary>
        public virtual void PreProcess()
        {
            string tempPath = Path.Combine(Path.GetTempPath(), LogFileName());
            this.logFileStream = File.Open(tempPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            this.LogFile = new StreamWriter(this.logFileStream);
            SetStateObjectList_NotUsed(TargetList);
            SetStateObjectList_NotUsed(ReferenceList);
        }

        /// <summary>
        /// Clears Used again, so the lists leave the comparison in the same flag state they entered
        /// it.
        /// </summary>
        public virtual void PostProcess()
        {
            SetStateObjectList_NotUsed(TargetList);
            SetStateObjectList_NotUsed(ReferenceList);
            LogFile.Close();
            logFileStream.Close();
        }

        /// <summary>
        /// Rebuilds the list from scratch on each call, so rerunning it after manual matching adds
        /// no duplicates. Invalid objects appear on neither the matched nor the unmatched side.
        /// </summary>
        protected virtual void Find_UnMatchedTargetObjects()
        {
            UnMatchedObjects_Target.Clear();
            TargetList.ForEach((target) => 
            {
                if (target.Used)
                    return;
                if (!target.IsValidForComparison)
                    return;

                LogFile.WriteLine("Unmatched Target Object : " + GetObjectDescription(target));
                int nMbrs = target.Members.Count;
                for (int j = 0; j < nMbrs; j++)
                {
                    LogFile.WriteLine("   Member:" + target.Members[j].LongDescriptorString);
                }
                UnMatchedObjects_Target.Add(target);
            });
        }

        protected virtual void Find_UnMatchedReferenceObjects()
        {
            UnMatchedObjects_Reference.Clear();
            ReferenceList.ForEach((reference) =>
            {
                if (reference.Used)
                    return;
                if (!reference.IsValidForComparison)
                    return;

                LogFile.WriteLine("Unmatched Reference Object : " + GetObjectDescription(reference));
                int nMbrs = reference.Members.Count;
                for (int j = 0; j < nMbrs; j++)
                {
                    LogFile.WriteLine("   Member:" + reference.Members[j].LongDescriptorString);
                }
                UnMatchedObjects_Reference.Add(reference);
            });
        }

        /// <summary>
        /// Silent compare mode skips the dialog and counts as success. The dialog is offered only
        /// when both sides still have leftovers, since with one side empty there is nothing to
        /// pair. On a true return the unmatched lists are recomputed from the Used flags, which the
        /// dialog receives through UsedFlagManager. A false return is passed on to Run.
        /// </summary>
        public virtual bool Perform_ManualMatching()
        {
            bool result = true;
            if (ComparisonManagerFactory.ComparisonManager.GetSilentCompareMode())
                return result;

            if (UnMatchedObjects_Reference.Count > 0 && UnMatchedObjects_Target.Count > 0 &&
                Options != null && Options.GetShowMatchDialog())
            {
                if ((EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as DialogManager.Interfaces.IWSM_DialogManager2)
                    .ShowUnmatchedObjectsDialog(this, WrapperFactory.Instance.UsedFlagManager))
                {
                    Find_UnMatchedTargetObjects();
                    Find_UnMatchedReferenceObjects();
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Every pair first goes through the subclass report and then the parameter report.
        /// Schematic documents stop there. For other kinds, each pair's members are paired, and
        /// every valid member left unused becomes an extra-member difference. The member is placed
        /// in the reference slot or the target slot according to its side.
        /// </summary>
        protected virtual void Report_DifferencesInMatchedPairs()
        {
            int nPairs = MatchedPairs.Count;
            for (int i = 0; i < nPairs; i++)
            {
                MatchedPair matchedPair = MatchedPairs[i];
                Report_DifferencesForMatchedPair(matchedPair);
                Report_DifferencesForMatchedPair_Parameters(matchedPair);
            }

            if (Options != null && 
                Options.GetObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSCH)
            {
                return;
            }

            nPairs = MatchedPairs.Count;
            for (int i = 0; i < nPairs; i++)
            {
                MatchedPair matchedPair = MatchedPairs[i];
                DMObject targetObject = matchedPair.TargetObject;
                DMObject referenceObject = matchedPair.ReferenceObject;
                // Resets and re-marks the member flags of this pair only, so the unused checks
                // below reflect this pair's matching alone.
                MarkMatchedMembersInObjectPair(targetObject, referenceObject);

                // Report extra members in reference board
                int nMbrs = referenceObject.Members.Count;
                for (int j = 0; j < nMbrs; j++)
                {
                    DMObject member = referenceObject.Members[j];
                    if (!member.Used && member.IsValidForComparison)
                    {
                        LogFile.WriteLine($"Extra Reference Member:{member.LongDescriptorString} In {referenceObject.LongDescriptorString} (Count={nMbrs})");

                        DifferenceManager.CreateDifferenceObject_ExtraMember(
                            member.OwnerDocument?.DocumentIntf,
                            ReferenceDocument?.DocumentIntf,
                            TargetDocument?.DocumentIntf,
                            member?.ObjectIntf,
                            null,
                            referenceObject?.ObjectIntf,
                            targetObject?.ObjectIntf);
                    }
                }

                // Report extra members in target board
                nMbrs = targetObject.Members.Count;
                for (int j = 0; j < nMbrs; j++)
                {
                    DMObject member = targetObject.Members[j];
                    if (!member.Used && member.IsValidForComparison)
                    {
                        LogFile.WriteLine($"Extra Target Member:{member.LongDescriptorString} In {targetObject.LongDescriptorString} (Count={nMbrs})");

                        DifferenceManager.CreateDifferenceObject_ExtraMember(
                        member.OwnerDocument?.DocumentIntf,
                        ReferenceDocument?.DocumentIntf,
                        TargetDocument?.DocumentIntf,
                        null,
                        member?.ObjectIntf,
                        referenceObject?.ObjectIntf,
                        targetObject?.ObjectIntf);
                    }
                }
            }
        }

        /// <summary>
        /// Reference leftovers fill the first object slot and target leftovers the second. Each one
        /// is reported with its own owner document.
        /// </summary>
        protected virtual void Report_ExtraObjects()
        {
            int nReference = UnMatchedObjects_Reference.Count;
            for (int i = 0; i < nReference; i++)
            {
                DMObject reference = UnMatchedObjects_Reference[i];
                LogFile.WriteLine("Extra Reference Object:" + reference.LongDescriptorString);
                CreateDifferenceObject_ExtraObject(reference.OwnerDocument, reference, null);
            }

            int nTarget = UnMatchedObjects_Target.Count;
            for (int i = 0; i < nTarget; i++)
            {
                DMObject target = UnMatchedObjects_Target[i];
                LogFile.WriteLine("Extra Target Object:" + target.LongDescriptorString);
                CreateDifferenceObject_ExtraObject(target.OwnerDocument, null, target);
            }
        }

        /// <summary>
        /// A type named ListPair_Nets gives "Compare Nets.Log". Replace removes every occurrence of
        /// the prefix, and a type name without it is kept whole.
        /// </summary>
        protected virtual string LogFileName()
        {
            return ("Compare " + GetType().Name + ".Log").Replace("ListPair_", string.Empty);
        }

        /// <summary>
        /// Null entries are skipped, so a list with gaps can still be reset.
        /// </summary>
        protected void SetStateObjectList_NotUsed(DMObjectList aList)
        {
            int count = aList.Count;
            for (int i = 0; i < count; i++)
            {
                if (aList[i] != null)
                {
                    aList[i].Used = false;
                }
            }
        }

        /// <summary>
        /// Does nothing unless ShouldReportParameterDifferences returns a flag, or when neither
        /// object has parameters. AddChangedMembers must run first because it sets Used on
        /// parameters that found a same-named partner. AddExtraMembers then reports only the
        /// parameters left unused on each side. With GroupByComponent all changes of the pair
        /// become one difference; otherwise each change is its own difference.
        /// </summary>
        protected virtual void Report_DifferencesForMatchedPair_Parameters(MatchedPair aMatchedPair)
        {
            ReportParameterDifferenceDetails reportDetails = ShouldReportParameterDifferences();
            if (reportDetails == 0) return;

            if (aMatchedPair.ReferenceObject.Parameters.Count == 0 && aMatchedPair.TargetObject.Parameters.Count == 0)
            {
                return;
            }

            List<IComponentParametersChange> changeList = new List<IComponentParametersChange>();
            AddChangedMembers(changeList, reportDetails, aMatchedPair.TargetObject, aMatchedPair.ReferenceObject);
            AddExtraMembers(changeList, reportDetails, aMatchedPair.TargetObject, true);
            AddExtraMembers(changeList, reportDetails, aMatchedPair.ReferenceObject, false);

            if (changeList.Count > 0)
            {
                if (reportDetails.HasFlag(ReportParameterDifferenceDetails.GroupByComponent))
                {
                    DifferenceManager.CreateDifferenceObject_ComponentParameters(
                        ComponentParametersChangeListToInterfaceList(changeList),
                        aMatchedPair.ReferenceObject?.ObjectIntf,
                        aMatchedPair.TargetObject?.ObjectIntf,
                        ReferenceDocument?.DocumentIntf,
                        TargetDocument?.DocumentIntf);
                }
                else
                {
                    // The default branch receives the eModification_RemoveParameter entries from
                    // AddExtraMembers, whose missing side is null.
                    foreach (IComponentParametersChange change in changeList)
                    {
                        switch (change.GetModificationKind())
                        {
                            case TModificationKind.eModification_ChangeParameterValue:
                                DifferenceManager.CreateDifferenceObject_ParameterValue(
                                change.GetReferenceParameter(),
                                change.GetTargetParameter(),
                                ReferenceDocument?.DocumentIntf,
                                TargetDocument?.DocumentIntf);
                                break;
                            case TModificationKind.eModification_ChangeParameterType:
                                DifferenceManager.CreateDifferenceObject_ParameterType(
                                change.GetReferenceParameter(),
                                change.GetTargetParameter(),
                                ReferenceDocument?.DocumentIntf,
                                TargetDocument?.DocumentIntf);
                                break;
                            default:
                                DifferenceManager.CreateDifferenceObject_ExtraMember(
                                FindOwnerDocument(change.GetReferenceParameter(), change.GetTargetParameter()),
                                ReferenceDocument?.DocumentIntf,
                                TargetDocument?.DocumentIntf,
                                change.GetReferenceParameter(),
                                change.GetTargetParameter(),
                                aMatchedPair.ReferenceObject?.ObjectIntf,
                                aMatchedPair.TargetObject?.ObjectIntf);
                                break;
                        }
                    }
                }
            }

            return;

            // Compares every target parameter with every reference parameter by
            // FullName_Upper_ValueId, so a duplicated name on either side can yield several
            // changes for one parameter. A pair is skipped only when both parameters are system
            // parameters, and such pairs stay unused. The value and type checks are independent,
            // so one pair can add two changes.
            void AddChangedMembers(List<IComponentParametersChange> aChangeList, ReportParameterDifferenceDetails aReportDetails, DMObject aTargetObject, DMObject aReferenceObject)
            {
                int tCount = aTargetObject.Parameters.Count;
                for (int i = 0; i < tCount; i++)
                {
                    Parameter tParameter = (Parameter)aTargetObject.Parameters[i];
                    int rCount = aReferenceObject.Parameters.Count;
                    for (int j = 0; j < rCount; j++)
                    {
                        Parameter rParameter = (Parameter)aReferenceObject.Parameters[j];
                        if (rParameter.FullName_Upper_ValueId == tParameter.FullName_Upper_ValueId)
                        {
                            if (!tParameter.IsSystemParameter || !rParameter.IsSystemParameter) // Do not report differences in system parameters
                            {
                                // Mark each member as used
                                rParameter.Used = true;
                                tParameter.Used = true;

                                // Report value difference.
                                if (((aReportDetails & ReportParameterDifferenceDetails.Value) != 0 && !DXP.StringUtils.SameStr(rParameter.Value, tParameter.Value)) ||
                                    ((aReportDetails & ReportParameterDifferenceDetails.VariantValue) != 0 && !rParameter.ParameterIntf.DM_AreVariedValuesEqual(tParameter.ParameterIntf)))
                                {
                                    // Interchange values.
                                    rParameter.ParameterIntf.DM_SetNewName(tParameter.Value);
                                    tParameter.ParameterIntf.DM_SetNewName(rParameter.Value);
                                    aChangeList.Add(new ComponentParametersChange(TModificationKind.eModification_ChangeParameterValue, tParameter, rParameter));
                                }

                                // Report type difference
                                if ((aReportDetails & ReportParameterDifferenceDetails.Type) != 0 &&
                                    rParameter.Kind != tParameter.Kind)
                                {
                                    aChangeList.Add(new ComponentParametersChange(TModificationKind.eModification_ChangeParameterType, tParameter, rParameter));
                                }
                            }
                        }
                    }
                }
            }

            // Every non-system parameter still unused is recorded as a removal. aIsTarget decides
            // whether it goes in the target slot or the reference slot of the change; the other
            // slot stays null.
            void AddExtraMembers(List<IComponentParametersChange> aChangeList, ReportParameterDifferenceDetails aReportDetails, DMObject aObject, bool aIsTarget)
            {
                int count = aObject.Parameters.Count;
                for (int i = 0; i < count; i++)
                {
                    Parameter parameter = (Parameter)aObject.Parameters[i];
                    if (!parameter.Used && !parameter.IsSystemParameter) // Do not report differences in system parameters
                    {
                        Parameter tParameter;
                        Parameter rParameter;
                        if (aIsTarget)
                        {
                            tParameter = parameter;
                            rParameter = null;
                        }
                        else
                        {
                            tParameter = null;
                            rParameter = parameter;
                        }
                        aChangeList.Add(new ComponentParametersChange(TModificationKind.eModification_RemoveParameter, tParameter, rParameter));
                    }
                }
            }

            // Prefers the reference parameter's owner document and falls back to the target's. The
            // result is null only when both parameters are null.
            IDocument? FindOwnerDocument(IParameter aReferenceParameter, IParameter aTargetParameter)
            {
                if (aReferenceParameter != null)
                    return aReferenceParameter.DM_OwnerDocument();
                if (aTargetParameter != null)
                    return aTargetParameter.DM_OwnerDocument();
                return null;
            }

            // Copies the changes, in order, into the interfaces collection that the grouped
            // difference takes.
            RT_CommonInterfaces.IInterfaces ComponentParametersChangeListToInterfaceList(List<IComponentParametersChange> aChangeList)
            {
                RT_CommonInterfaces.IInterfaces interfaces = new DXP.ADInterfaces();
                foreach (IComponentParametersChange change in aChangeList)
                {
                    interfaces.Add(change);
                }
                return interfaces;
            }
        }

        /// <summary>
        /// Flags are reset first so results from an earlier pair or pass cannot carry over. Pairing
        /// is greedy in list order: each member is used at most once, and a target member takes the
        /// first unused reference member that MembersMatch accepts. MembersMatch returns false in
        /// this class, so without an override no member gets marked.
        /// </summary>
        protected virtual void MarkMatchedMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            int nMbrsReference = aReferenceObject.Members.Count;
            int nMbrsTarget = aTargetObject.Members.Count;
            // Mark all objects as not used.
            for (int i = 0; i < nMbrsReference; i++)
            {
                aReferenceObject.Members[i].Used = false;
            }
            for (int i = 0; i < nMbrsTarget; i++)
            {
                aTargetObject.Members[i].Used = false;
            }

            // Mark both memberse as used if they match.
            for (int i = 0; i < nMbrsTarget; i++)
            {
                DMObject targetMember = aTargetObject.Members[i];
                for (int j = 0; j < nMbrsReference; j++)
                {
                    DMObject referenceMember = aReferenceObject.Members[j];
                    if (!targetMember.Used && !referenceMember.Used)
                    {
                        if (MembersMatch(targetMember, referenceMember))
                        {
                            targetMember.Used = true;
                            referenceMember.Used = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All differences are created through the comparator's manager.
        /// </summary>
        protected IDifferenceManager DifferenceManager => Comparator.DifferenceManager;

        protected virtual void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
        {
            DifferenceManager.CreateDifferenceObject_ExtraObject(
                aOwnerDocument?.DocumentIntf,
                ReferenceDocument?.DocumentIntf,
                TargetDocument?.DocumentIntf,
                aObjectInDocument1?.ObjectIntf,
                aObjectInDocument2?.ObjectIntf);
        }

        /// <summary>
        /// Usable only between PreProcess and PostProcess; every Find_ and Report_ step writes to
        /// it.
        /// </summary>
        protected StreamWriter LogFile { get; private set; }

        /// <summary>
        /// By default parameter reporting is off; subclasses return flags to turn it on.
        /// </summary>
        protected virtual ReportParameterDifferenceDetails ShouldReportParameterDifferences()
        {
            return ReportParameterDifferenceDetails.None;
        }

        /// <summary>
        /// The base rule matches nothing, so member match counts are zero and every valid member is
        /// reported as extra until a subclass overrides this.
        /// </summary>
        protected virtual bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            return false;
        }

        /// <summary>
        /// Hook for subclasses to return a derived pair type; aListPair is not used here.
        /// </summary>
        protected virtual MatchedPair DoCreateMatchedPair(DMObject aReferenceObject, DMObject aTargetObject, double aMatchingScore, ListPair aListPair)
        {
            return new MatchedPair(aReferenceObject, aTargetObject, aMatchingScore);
        }

        /// <summary>
        /// Scores a pair by how many members match on both sides. Without Options, two memberless
        /// objects score 1 only when their upper-cased descriptors agree, and one empty side scores
        /// 0. Otherwise the score is matches/refCount × matches/targetCount; for example, 2 matches
        /// with 4 and 5 members gives 0.5 × 0.4 = 0.2. With Options the square root of that product
        /// is returned (about 0.447 here). This happens only when the matches reach
        /// GetMinMatchCount or equal the larger member count (5 here); otherwise, or with an empty
        /// side, the score is 0.
        /// </summary>
        protected virtual double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            int nReferenceMbrs = aReferenceObject.Members.Count;
            int nTargetMbrs = aTargetObject.Members.Count;
            double result;
            if (Options == null)
            {
                result = 0;
                if (nReferenceMbrs == 0 && nTargetMbrs == 0)
                {
                    if (aReferenceObject.LongDescriptorString_Upper_ValueId == aTargetObject.LongDescriptorString_Upper_ValueId)
                    {
                        result = 1;
                    }
                }
                else if (nReferenceMbrs != 0 && nTargetMbrs != 0)
                {
                    int nMatches = CountMatchingMembersInObjectPair(aTargetObject, aReferenceObject);
                    result = (1.0 * nMatches) / (1.0 * nReferenceMbrs) * ((1.0 * nMatches) / (1.0 * nTargetMbrs));
                }
            }
            else
            {
                int nMatches = CountMatchingMembersInObjectPair(aTargetObject, aReferenceObject);
                if (nReferenceMbrs != 0 && nTargetMbrs != 0)
                {
                    if (nMatches >= Options.GetMinMatchCount() || (nMatches == Math.Max(nReferenceMbrs, nTargetMbrs)))
                    {
                        return Math.Pow((1.0 * nMatches) / (1.0 * nReferenceMbrs) * ((1.0 * nMatches) / (1.0 * nTargetMbrs)), 0.5);
                    }
                }
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Counts matching member pairs rather than members: a target member that MembersMatch
        /// accepts against two reference members adds 2. The loops run backwards, but the order
        /// does not change the count.
        /// </summary>
        protected virtual int CountMatchingMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            int nMatches = 0;
            // Retrieve members of tObject.
            for (int i = aTargetObject.Members.Count - 1; i >= 0; i--)
            {
                // Determine if the current member matches a member of rObject.
                DMObject tMember = aTargetObject.Members[i];
                for (int j = aReferenceObject.Members.Count - 1; j >= 0; j--)
                {
                    if (MembersMatch(tMember, aReferenceObject.Members[j]))
                    {
                        nMatches += 1;
                    }
                }
            }
            return nMatches;
        }

        /// <summary>
        /// Returns 0 when either object lacks a schematic handle, when a data model cannot be
        /// found, or when a handle does not resolve to a schematic container. Otherwise it returns
        /// the count from the schematic server's comparison and discards the text the server
        /// writes. A read is opened on each model, only once when both objects share one, and the
        /// finally block closes exactly the reads that were opened, even if the comparison throws.
        /// </summary>
        protected int ReportSchObjectsDifferences(DMObject aTargetObject, DMObject aReferenceObject, bool ignoreLocation)
        {
            if (string.IsNullOrEmpty(aTargetObject.SchHandle) || string.IsNullOrEmpty(aReferenceObject.SchHandle))
            {
                return 0;
            }

            RT_Workspace.IUnifiedDataModel sourceDataModel = Melnotro.WorkspaceManager.Core.UDMUtils.GetDocumentDataModel(aTargetObject.OwnerDocument?.DocumentIntf);
            RT_Workspace.IUnifiedDataModel referenceDataModel = Melnotro.WorkspaceManager.Core.UDMUtils.GetDocumentDataModel(aReferenceObject.OwnerDocument?.DocumentIntf);

            if (sourceDataModel == null || referenceDataModel == null)
            {
                return 0;
            }

            sourceDataModel.BeginRead();
            if (referenceDataModel != sourceDataModel)
            {
                referenceDataModel.BeginRead();
            }

            try
            {
                if (sourceDataModel.SupportsInterface(aTargetObject.SchHandle, out object sourceObject)
                    && (sourceObject is Rt_Schematic.ISch_BasicContainer sourceContainer)
                    && referenceDataModel.SupportsInterface(aReferenceObject.SchHandle, out object referenceObject)
                    && (referenceObject is Rt_Schematic.ISch_BasicContainer referenceContainer))
                {
                    return SCH.GlobalVars.SchServer.ReportSchObjectsDifferences(
                        sourceContainer, referenceContainer, ignoreLocation, new System.Text.StringBuilder());
                }

                return 0;
            }
            finally
            {
                sourceDataModel.EndRead();

                if (referenceDataModel != sourceDataModel)
                {
                    referenceDataModel.EndRead();
                }
            }
        }

        protected virtual bool IsValidForComparison(DMObject aObject) => aObject.IsValidForComparison;

        /// <summary>
        /// Text used for the unmatched entries in the log; subclasses can override it.
        /// </summary>
        protected virtual string GetObjectDescription(DMObject aObject) => aObject.LongDescriptorString;

        /// <summary>
        /// Opened in PreProcess and closed in PostProcess after LogFile.
        /// </summary>
        private System.IO.FileStream logFileStream;
        private DMObjectList unMatchedObjectsReference;
        private DMObjectList unMatchedObjectsTarget;
    }
}
