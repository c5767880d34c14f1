/*
 * Pairs design rules from target and reference lists and reports a rule difference when a matched
 * pair does not compare equal. A perfect match needs the same kind, unique id, normalized
 * attributes, comment and both scopes. Partial matches score 0.8 for the same unique id and
 * scopes, or 0.7 for the same kind and scopes when the project uses the constraint manager flow.
 * After each matching phase, if a PCB server exists and that flow is off, matched rules backed by
 * a PCB rule are flagged as defined by the logical document: perfect pairs in one pass, the rest
 * in the other.
 */
using System;
using DXP;
using PCB;
using Pcbtypes;
using Rt_UnifiedDataModel;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_Rules : DocumentListPair
    {
        public ListPair_Rules(DocumentComparator_Abstract aDocumentComparator,
            DMObjectList aTargetList,
            DMObjectList aReferenceList)
            : base(aDocumentComparator, aTargetList, aReferenceList)
        { }

        override protected void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            // Decides whether a matched pair needs no difference. Unlike ObjectsPerfectMatch, it
            // ignores unique ids.
            Boolean RulesMatch(Rule rule1, Rule rule2)
            {
                Boolean CompareDoubleParamValues(ParameterList paramList1, ParameterList paramList2, String paramName)
                {
                    double paramValue1 = 0;
                    double paramValue2 = 0;

                    // Both values must be readable as doubles and exactly equal, so a parameter
                    // missing on either side counts as a mismatch.
                    return paramList1.GetParameterValueAsDouble(paramName, ref paramValue1) &&
                           paramList2.GetParameterValueAsDouble(paramName, ref paramValue2) &&
                           paramValue1 == paramValue2;
                }

                Boolean CompareBooleanParamValues(ParameterList paramList1, ParameterList paramList2, String aParamName)
                {
                    Boolean paramValue1 = true;
                    Boolean paramValue2 = true;

                    var param1Exists = paramList1.GetParameterValueAsBool(aParamName, ref paramValue1);
                    var param2Exists = paramList2.GetParameterValueAsBool(aParamName, ref paramValue2);

                    // Whether the parameter exists must agree on both sides, and the two values
                    // must agree too.
                    return param1Exists == param2Exists && paramValue1 == paramValue2;
                }

                Boolean ImpedanceValuesEqual(ParameterList paramListTarget, ParameterList paramListReference)
                {
                    // Minimum, maximum and preferred impedance, plus the connected-copper flag,
                    // must all agree.
                    if (!CompareDoubleParamValues(paramListTarget, paramListReference, "MinImp"))
                        return false;
                    if (!CompareDoubleParamValues(paramListTarget, paramListReference, "MaxImp"))
                        return false;
                    if (!CompareDoubleParamValues(paramListTarget, paramListReference, "FavImp"))
                        return false;
                    if (!CompareBooleanParamValues(paramListTarget, paramListReference, "CheckConnectedCopper"))
                        return false;
                    return true;
                }

                if (rule1.RuleKind != rule2.RuleKind)
                    return false;

                if ((TRuleKind)rule1.RuleKind == TRuleKind.eRule_MaxMinWidth)
                {
                    ParameterList targetRuleAttributes = new ParameterList(rule1.Attributes);
                    ParameterList referenceRuleAttributes = new ParameterList(rule2.Attributes);
                    Boolean targetRuleImpedanceDriven = false;
                    Boolean referenceRuleImpedanceDriven = false;
                    var targetRuleHasImpedanceDrivenFlag = targetRuleAttributes.GetParameterValueAsBool("ImpedanceDriven", ref targetRuleImpedanceDriven);
                    // The reference flag is read only when the target has one. Otherwise the
                    // reference result stays false and the code falls through to
                    // RulesPerfectMatch.
                    var referenceRuleHasImpedanceDrivenFlag = targetRuleHasImpedanceDrivenFlag && referenceRuleAttributes.GetParameterValueAsBool("ImpedanceDriven", ref referenceRuleImpedanceDriven);

                    // When both width rules are impedance driven, their other attributes are not
                    // compared. Only the impedance values, Description and both scopes are
                    // checked; the general path checks Comment instead of Description.
                    if ((targetRuleHasImpedanceDrivenFlag && referenceRuleHasImpedanceDrivenFlag) && (targetRuleImpedanceDriven && referenceRuleImpedanceDriven))
                        return ((ImpedanceValuesEqual(targetRuleAttributes, referenceRuleAttributes)) &&
                                (StringUtils.SameText(rule1.Description, rule2.Description)) &&
                                (StringUtils.SameText(rule1.Scope1Expression, rule2.Scope1Expression)) &&
                                (StringUtils.SameText(rule1.Scope2Expression, rule2.Scope2Expression)));

                    // Any other width rule, and every other kind below, is compared with unique
                    // ids ignored.
                    return RulesPerfectMatch(rule1, rule2, true);
                }

                return RulesPerfectMatch(rule1, rule2, true);
            }

            var targetRule = (Rule)(aMatchedPair.TargetObject);
            var referenceRule = (Rule)(aMatchedPair.ReferenceObject);
            if (!RulesMatch(targetRule, referenceRule))
                DifferenceManager.CreateDifferenceObject_Rule(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }

        /// <summary>
        /// Returns true only when the kinds match, the unique ids match unless aIgnoreUniqueIds is
        /// set, and the normalized attributes, Comment and both scope expressions all match.
        /// </summary>
        Boolean RulesPerfectMatch(Rule aTargetObject, Rule aReferenceObject, Boolean aIgnoreUniqueIds)
        {
            if (aTargetObject.RuleKind == aReferenceObject.RuleKind)
            {
                if (aIgnoreUniqueIds || (StringUtils.SameText(aTargetObject.UniqueId, aReferenceObject.UniqueId)))
                {
                    String RemoveMaskExpansionMode(String s)
                    {
                        var result = s;
                        // The Remove length adds 1 to also drop the character that follows the
                        // pair, so a trailing separator does not leave an empty field. This
                        // drops it only when something follows the matched text; if the pair ends
                        // the string, only the pair is removed.
                        var index = result.IndexOf("SOLDERMASKEXPANSIONMODE=None|PASTEMASKEXPANSIONMODE=None");
                        // Example:
                        // "A=1|SOLDERMASKEXPANSIONMODE=None|PASTEMASKEXPANSIONMODE=None|B=2" has
                        // the pair at index 4. The pair and the following "|" are removed, giving
                        // "A=1|B=2".
                        if (index >= 0)
                            result = result.Remove(index, Math.Min("SOLDERMASKEXPANSIONMODE=None|PASTEMASKEXPANSIONMODE=None".Length + 1, result.Length - index));
                        return result;
                    }

                    String RemoveUnsupportedParams(TRuleKind aKind, String s)
                    {
                        // Parses the attributes, drops Doc for every kind and three check flags
                        // for matched-lengths rules, then re-serializes. This puts both sides into
                        // the same ParameterList text form before comparison.
                        var paramList = new ParameterList(s);
                        paramList.RemoveParameter("Doc");

                        if (aKind == TRuleKind.eRule_MatchedLengths)
                        {
                            paramList.RemoveParameter("CheckDiffPairVsDiffPair");
                            paramList.RemoveParameter("CheckxSignals");
                            paramList.RemoveParameter("CheckOthers");
                        }

                        return paramList.ToString();
                    }

                    if (StringUtils.SameText(
                            RemoveUnsupportedParams((TRuleKind)aTargetObject.RuleKind, RemoveMaskExpansionMode(aTargetObject.Attributes)),
                            RemoveUnsupportedParams((TRuleKind)aReferenceObject.RuleKind, RemoveMaskExpansionMode(aReferenceObject.Attributes))) &&
                        (StringUtils.SameText(aTargetObject.Comment, aReferenceObject.Comment)) &&
                        (StringUtils.SameText(aTargetObject.Scope1Expression, aReferenceObject.Scope1Expression)) &&
                        (StringUtils.SameText(aTargetObject.Scope2Expression, aReferenceObject.Scope2Expression)))
                        return true;
                }
            }
            return false;
        }

        override protected Double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            Rule targetRule = (Rule)aTargetObject;
            Rule referenceRule = (Rule)aReferenceObject;
            // The same unique id and both scopes give 0.8, whatever the kinds are.
            if (StringUtils.SameText(targetRule.UniqueId, referenceRule.UniqueId) &&
                (StringUtils.SameText(targetRule.Scope1Expression, referenceRule.Scope1Expression)) &&
                (StringUtils.SameText(targetRule.Scope2Expression, referenceRule.Scope2Expression)))
                return 0.8;

            // Without a matching id, this tier applies only under the constraint manager flow: the
            // same kind and scopes give 0.7. Anything else scores 0.
            if (IsConstraintManagerFlowEnabled(targetRule, referenceRule) &&
                (targetRule.RuleKind == referenceRule.RuleKind) &&
                StringUtils.SameText(targetRule.Scope1Expression, referenceRule.Scope1Expression) &&
                StringUtils.SameText(targetRule.Scope2Expression, referenceRule.Scope2Expression))
                return 0.7;

            return 0;
        }

        override protected Boolean ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
        {
            // Passing false means perfect matches, unlike RulesMatch, require the unique ids to
            // agree.
            return (RulesPerfectMatch((Rule)aTargetObject, (Rule)aReferenceObject, false));
        }

        override protected void Find_PerfectMatches()
        {
            // Marking runs after the base pass has filled MatchedPairs, so the pairs to mark are
            // known.
            base.Find_PerfectMatches();

            EnsurePerfectlyMatchedRulesAreMarkedAsDefinedByLogicalDocument();
        }

        override protected void Find_PartialMatches()
        {
            base.Find_PartialMatches();

            // This pass picks only pairs scoring below 100, which the perfect-match pass skipped.
            EnsurePartialyMatchedRulesAreMarkedAsDefinedByLogicalDocument();
        }

        Boolean IsConstraintManagerFlowEnabled(DMObject aTargetObject, DMObject aReferenceObject)
        {
            Project GetProjectFromIDMObject(DMObject aObject)
            {
                return aObject.OwnerDocument?.Project;
            }

            // The target's project is used if present, then the reference's. With neither, the
            // result is false.
            var project = GetProjectFromIDMObject(aTargetObject);
            if (project == null)
                project = GetProjectFromIDMObject(aReferenceObject);

            return (project?.ConstraintManagerFlow ?? false);
        }

        void EnsurePerfectlyMatchedRulesAreMarkedAsDefinedByLogicalDocument()
        {
            // Nothing happens without a PCB server or with no pairs. The first pair's project
            // alone decides the flow setting for the whole list.
            if (PCB.GlobalVars.PCBServer != null)
                if (MatchedPairs.Count > 0)
                    if (!IsConstraintManagerFlowEnabled(MatchedPairs[0].TargetObject, MatchedPairs[0].ReferenceObject))
                        for (int i = 0, count = MatchedPairs.Count; i < count; i++)
                        {
                            var matchedPair = MatchedPairs[i];
                            // Only pairs with a matching score of exactly 100 are marked in this
                            // pass.
                            if (matchedPair.GetMatchingScore() == 100)
                                MarkRuleAsDefinedByLogicalDocument(matchedPair);
                        }
        }

        void EnsurePartialyMatchedRulesAreMarkedAsDefinedByLogicalDocument()
        {
            if (PCB.GlobalVars.PCBServer != null)
                if (MatchedPairs.Count > 0)
                    if (!IsConstraintManagerFlowEnabled(MatchedPairs[0].TargetObject, MatchedPairs[0].ReferenceObject))
                        for (int i = 0, count = MatchedPairs.Count; i < count; i++)
                        {
                            var matchedPair = MatchedPairs[i];
                            if (matchedPair.GetMatchingScore() < 100)
                                MarkRuleAsDefinedByLogicalDocument(matchedPair);
                        }
        }

        void MarkRuleAsDefinedByLogicalDocument(MatchedPair aMatchedPair)
        {
            Rule targetRule = null;

            var referenceRule = (Rule)aMatchedPair.ReferenceObject;
            var changedRule = (Rule)aMatchedPair.TargetObject;

            // The target-side rule is used when it has a PCB entity, otherwise the reference rule.
            // If neither has one, nothing is marked.
            if (changedRule.HasPcbEntity)
                targetRule = changedRule;
            else if (referenceRule.HasPcbEntity)
                targetRule = referenceRule;

            if (targetRule != null)
                if (targetRule.OwnerDocument != null)
                    if (targetRule.OwnerDocument.Project != null)
                        if (targetRule.OwnerDocument.ServerDocument != null)
                            if (targetRule.HasPcbEntity)
                            {
                                var dataModel = targetRule.OwnerDocument.Project?.ProjectIntf.DM_DataModel();
                                if (dataModel != null)
                                {
                                    // EndRead sits in finally, so each BeginRead is paired with an
                                    // EndRead even if a call throws.
                                    dataModel.BeginRead();
                                    try
                                    {
                                        // Resolves the PCB handle to an object. Only a PCB rule
                                        // not yet flagged is changed, so repeated runs do not mark
                                        // the document modified again.
                                        if (dataModel.SupportsInterface(targetRule.PcbHandle, out var obj))
                                        {
                                            if (obj is RT_PCB.IPCB_Rule pcbRule)
                                            {
                                                if (!pcbRule.GetState_DefinedByLogicalDocument())
                                                {
                                                    // The document is marked modified, then the flag is
                                                    // set on both the data-model rule and the PCB rule.
                                                    targetRule.OwnerDocument.ServerDocument.SetModified(true);
                                                    DMObjectHelper.SetDefinedByLogicalDocument(targetRule.RuleIntf, true);
                                                    pcbRule.SetState_DefinedByLogicalDocument(true);
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        dataModel.EndRead();
                                    }
                                }
                            }
        }

    }
}
