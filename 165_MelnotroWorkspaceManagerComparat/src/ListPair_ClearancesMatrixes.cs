/*
 * Decides whether two clearance matrices correspond and, for a matched pair, whether their
 * contents differ. Any two matrices with the same SameNetClearances flag count as a perfect match.
 * The detailed check of scopes and rules only runs when a matched pair is reported, and any
 * mismatch there is recorded as a single clearance-matrix difference.
 */
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_ClearancesMatrixes : DocumentListPair
    {
        public ListPair_ClearancesMatrixes(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList) 
            : base(aComparator, aTargetList, aReferenceList) { }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            ClearancesMatrix targetClearancesMatrix = (ClearancesMatrix)aMatchedPair.TargetObject;
            ClearancesMatrix referenceClearancesMatrix = (ClearancesMatrix)aMatchedPair.ReferenceObject;

            // Equal scope counts and equal rule counts are required first. Then each scope and
            // each rule of the first matrix must find an equal entry in the second. The search
            // runs one way only, from the first matrix into the second.
            bool clearancesMatrixesMatch(ClearancesMatrix clearancesMatrix1, ClearancesMatrix clearancesMatrix2)
            {
                if (clearancesMatrix1.Scopes.Count != clearancesMatrix2.Scopes.Count) return false;
                if (clearancesMatrix1.Rules.Count != clearancesMatrix2.Rules.Count) return false;

                IClearancesMatrixScope scope1;

                int scopeCount = clearancesMatrix1.Scopes.Count;
                for (int i = 0; i < scopeCount; i++)
                {
                    scope1 = clearancesMatrix1.Scopes[i];
                    bool matchFound = false;
                    for (int j = 0; j < scopeCount; j++)
                    {
                        if (scope1.DM_SameAs(clearancesMatrix2.Scopes[j]))
                        {
                            matchFound = true;
                            break;
                        }
                    }
                    if (!matchFound)
                    {
                        return false;
                    }
                }

                // Parses the attribute string into parameters and drops "Doc", so two rules whose
                // attributes differ only in that parameter still compare equal.
                static string RemoveUnsupportedParams(string s)
                {
                    ParameterList pars = new ParameterList(s);
                    pars.RemoveParameter("Doc");
                    return pars.ToString();
                }

                ClearancesMatrixRule rule1;

                int ruleCount = clearancesMatrix1.Rules.Count;
                for (int i = 0; i < ruleCount; i++)
                {
                    rule1 = (ClearancesMatrixRule)clearancesMatrix1.Rules[i];
                    bool ruleFound = false;
                    for (int j = 0; j < ruleCount; j++)
                    {
                        ClearancesMatrixRule rule2 = (ClearancesMatrixRule)clearancesMatrix2.Rules[j];
                        // A rule matches only if its from and to scopes, layer type and id,
                        // comment, attributes and override clearance pairs all agree; one
                        // differing field fails the rule.
                        if (rule1.FromScope.DM_SameAs(rule2.FromScope) &&
                            rule1.ToScope.DM_SameAs(rule2.ToScope) &&
                            rule1.LayerType == rule2.LayerType &&
                            rule1.LayerId == rule2.LayerId &&
                            StringUtils.SameText(rule1.Comment, rule2.Comment) &&
                            StringUtils.SameText(RemoveUnsupportedParams(rule1.Attributes), RemoveUnsupportedParams(rule2.Attributes)) &&
                            StringUtils.SameText(rule1.OverrideClearancePairs, rule2.OverrideClearancePairs))
                        {
                            ruleFound = true;
                            break;
                        }
                    }
                    if (!ruleFound)
                    {
                        return false;
                    }
                }
                return true;
            }

            // A mismatch creates one difference for the whole matrix pair, with no detail on which
            // scope or rule differed.
            if (!clearancesMatrixesMatch(targetClearancesMatrix, referenceClearancesMatrix))
            {
                DifferenceManager.CreateDifferenceObject_ClearancesMatrix(
                    aMatchedPair.ReferenceObject?.ObjectIntf,
                    aMatchedPair.TargetObject?.ObjectIntf,
                    ReferenceDocument?.DocumentIntf,
                    TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Only the SameNetClearances flags are compared, so matrices with different scopes or
        /// rules can still pair perfectly. Their differences surface later in
        /// Report_DifferencesForMatchedPair.
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            return ((ClearancesMatrix)aTargetObject).SameNetClearances == ((ClearancesMatrix)aReferenceObject).SameNetClearances;
        }
    }
}
