/*
 * Collects the port groups of one bus name and later rebuilds them as groups that each cover one
 * contiguous run of bits. AddConstraintGroup widens the known index span and either folds
 * parameters into a stored group with the same target id or stores a copy. CreateConstraintGroups
 * then walks down from the highest index. At each index it asks AppendNextConstraintGroup for the
 * stored group covering the current low index and folds that group into the run being built. When
 * no group covers an index, the run ends and that index is skipped. A run's parameter values are
 * joined with commas, one entry per bit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DXP;
using Melnotro.Dxp.Interfaces.Delphi.Types;
using Melnotro.Edp.Interfaces.Delphi.Types;
using Melnotro.Dxp.Classes.Delphi;
using Melnotro.Edp.Classes.Delphi;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Constraint_BusMerger
    {
        private List<ConstraintGroup> fConstraintGroups;
        /// <summary>
        /// The span starts at int.MaxValue and -1, so the first index added sets both ends. With
        /// nothing added, the emit loop does not run.
        /// </summary>
        private int fMinIndex;
        private int fMaxIndex;
        
        public Constraint_BusMerger(string aBusName)
        {
            FBusName = aBusName;
            fConstraintGroups = new List<ConstraintGroup>();
            fMinIndex = int.MaxValue;
            fMaxIndex = -1;
        }

        /// <summary>
        /// lPrevIndex marks the top of the run being built, and lCurIndex is the next bit to cover.
        /// A returned group is added to the output only when it starts a new run. When it extends
        /// the current run, the same object comes back and is already in the list. A miss ends the
        /// run and moves both markers one bit down. For example, bits 7, 6, 5 and 3 give "B[7..5]",
        /// then index 4 is skipped, then "B3".
        /// </summary>
        public void CreateConstraintGroups(List<ConstraintGroup> aConstraintGroups)
        {
            if (aConstraintGroups == null)
            {
                return;
            }
            int lCurIndex = fMaxIndex;
            int lPrevIndex = fMaxIndex;
            ConstraintGroup constraintGroup = null;
            while (lCurIndex >= fMinIndex)
            {
                ConstraintGroup nextConstraintGroup = AppendNextConstraintGroup(constraintGroup, lPrevIndex, ref lCurIndex);
                if (nextConstraintGroup != null)
                {
                    if (nextConstraintGroup != constraintGroup)
                    {
                        aConstraintGroups.Add(nextConstraintGroup);
                    }
                }
                else
                {
                    lCurIndex--;
                    lPrevIndex = lCurIndex;
                }
                constraintGroup = nextConstraintGroup;
            }
        }

        /// <summary>
        /// A single bit widens the span by its index. A range (index -1) widens the span by both
        /// bounds, in either order.
        /// </summary>
        public void AddConstraintGroup(int aBusIndex, int aBusRange1, int aBusRange2, ConstraintGroup aConstraintGroup)
        {
            if (aConstraintGroup == null)
            {
                return;
            }
            if (aBusIndex != -1)
            {
                fMinIndex = Math.Min(aBusIndex, fMinIndex);
                fMaxIndex = Math.Max(aBusIndex, fMaxIndex);
            }
            else
            {
                fMinIndex = Math.Min(aBusRange1, fMinIndex);
                fMinIndex = Math.Min(aBusRange2, fMinIndex);

                fMaxIndex = Math.Max(aBusRange1, fMaxIndex);
                fMaxIndex = Math.Max(aBusRange2, fMaxIndex);
            }
            if (!MergeIntoExistingConstraintGroup(aConstraintGroup))
            {
                fConstraintGroups.Add(aConstraintGroup.Replicate());
            }
        }
        // PRIVATE
        private ConstraintGroup AppendNextConstraintGroup(ConstraintGroup aConstraintGroup, int aHighIndex, ref int aLowIndex)
        {
            ConstraintGroup lResult = null;
            for (int j = 0, k = fConstraintGroups.Count; j < k; j++)
            {
                ConstraintGroup constraintGroup = fConstraintGroups[j];
                string lBusName = null;
                int lBusIndex = 0, lBusWidth = 0;
                Rt_Util.TBusKind lBusKind = Rt_Util.TBusKind.eBusKindUndefined;
                string lPrefix = null, lSuffix = null;
                int lBusRange1 = 0, lBusRange2 = 0;
                BasicUtils.AnalyseBusString(constraintGroup.TargetId, ref lBusName, ref lBusIndex, ref lBusWidth, ref lBusKind, ref lPrefix, ref lSuffix, ref lBusRange1, ref lBusRange2);
                if (lBusKind == Rt_Util.TBusKind.eBusKindGeneric && aLowIndex == lBusRange2)
                {
                    lResult = MergeConstraintGroups(aConstraintGroup, aHighIndex, aLowIndex, constraintGroup, lBusWidth, true);
                    aLowIndex = lBusRange1 - 1;
                    break;
                }
                if (lBusKind == Rt_Util.TBusKind.eBusKindGeneric && aLowIndex == lBusRange1)
                {
                    lResult = MergeConstraintGroups(aConstraintGroup, aHighIndex, aLowIndex, constraintGroup, lBusWidth, false);
                    aLowIndex = lBusRange2 - 1;
                    break;
                }
                if (lBusIndex == aLowIndex)
                {
                    lResult = MergeConstraintGroups(aConstraintGroup, aHighIndex, aLowIndex, constraintGroup, 1, false);
                    aLowIndex--;
                    break;
                }
            }
            return lResult;
        }
        // PRIVATE
        private bool MergeIntoExistingConstraintGroup(ConstraintGroup aConstraintGroup)
        {
            for (int j = 0, k = fConstraintGroups.Count; j < k; j++)
            {
                ConstraintGroup constraintGroup = fConstraintGroups[j];
                if (StringUtils.SameText(constraintGroup.TargetId, aConstraintGroup.TargetId))
                {
                    for (int l = 0, m = aConstraintGroup.Parameters.Count; l < m; l++)
                    {
                        Parameter oldParameter = (Parameter)aConstraintGroup.Parameters[l];
                        if (constraintGroup.GetParameterByName(oldParameter.Name) == null)
                        {
                            constraintGroup.Parameters.Add(oldParameter.Replicate());
                        }
                    }
                    return true;
                }
            }
            return false;
        }
        // PRIVATE
        private ConstraintGroup MergeConstraintGroups(ConstraintGroup aConstraintGroup, int aBusIndexHigh, int aBusIndexLow, ConstraintGroup aConstraintGroupAdditional, int aAdditionalWidth, bool aAdditionalReversed)
        {
            if (aConstraintGroupAdditional == null)
            {
                return null;
            }
            ConstraintGroup lResult = null;
            // The bits already in the run are high minus low, and the new bits are added to that.
            // A run 7..6 with low 5 and a 2-bit range gives 7 - 5 + 2 = 4. For a new run, high
            // equals low, so the total is just the added width.
            int lTotalWidth = aBusIndexHigh - aBusIndexLow + aAdditionalWidth;
            TStringList lValues = new TStringList();
            try
            {
                if (aConstraintGroup == null)
                {
                    lResult = aConstraintGroupAdditional.Replicate();
                    if (aAdditionalReversed)
                    {
                        for (int j = 0, k = lResult.Parameters.Count; j < k; j++)
                        {
                            Parameter lParameter = (Parameter)lResult.Parameters[j];
                            lValues.Clear();
                            lValues.DelimitedText = lParameter.Value;
                            BasicUtils.FillListToFull(lValues, aAdditionalWidth, true);
                            BasicUtils.ReverseList(lValues);
                            lParameter.Value = lValues.DelimitedText;
                        }
                    }
                }
                else
                {
                    lResult = aConstraintGroup;
                    for (int l = 0, m = aConstraintGroupAdditional.Parameters.Count; l < m; l++)
                    {
                        Parameter lParameterAdditional = (Parameter)aConstraintGroupAdditional.Parameters[l];
                        Parameter lParameter = aConstraintGroup.GetParameterByName(lParameterAdditional.Name);
                        lValues.Clear();
                        if (lParameter == null)
                        {
                            // The filler count equals the bits the run already covers, such as 2
                            // for a run 7..6, so the appended values line up with their bits.
                            BasicUtils.FillListToFull(lValues, aBusIndexHigh - aBusIndexLow, false);
                            lParameter = lParameterAdditional.Replicate();
                            lParameter.Value = lValues.DelimitedText;
                            aConstraintGroup.Parameters.Add(lParameter);
                        }
                        lValues.DelimitedText = lParameterAdditional.Value;
                        BasicUtils.FillListToFull(lValues, aAdditionalWidth, true);
                        if (aAdditionalReversed)
                        {
                            BasicUtils.ReverseList(lValues);
                        }
                        lParameter.Value += "," + lValues.DelimitedText;
                    }
                    for (int j = 0, k = aConstraintGroup.Parameters.Count; j < k; j++)
                    {
                        Parameter lParameter = (Parameter)aConstraintGroup.Parameters[j];
                        lValues.Clear();
                        lValues.DelimitedText = lParameter.Value;
                        BasicUtils.FillListToFull(lValues, lTotalWidth, false);
                        lParameter.Value = lValues.DelimitedText;
                    }
                }
                if (lResult != null)
                {
                    // A result wider than one bit gets a range id with BusIndex -1. High 7, low 5
                    // and width 1 give "B[7..5]", because 5 - 1 + 1 = 5. A one-bit result keeps
                    // the plain form, such as "B7", with its index.
                    if (lTotalWidth > 1)
                    {
                        lResult.TargetId = FBusName + "[" + aBusIndexHigh.ToString() + ".." + (aBusIndexLow - aAdditionalWidth + 1).ToString() + "]";
                        lResult.BusIndex = -1;
                    }
                    else
                    {
                        lResult.TargetId = FBusName + aBusIndexHigh.ToString();
                        lResult.BusIndex = aBusIndexHigh;
                    }
                }
            }
            finally
            {
                lValues = null;
            }
            return lResult;
        }

        /// <summary>
        /// Constraint_Board looks mergers up by this name, and it is the prefix of every target id
        /// the merger emits.
        /// </summary>
        public string FBusName { get; }
    }
}
