/*
 * Builds an adapter for each differential pair whose positive and negative nets both resolve,
 * attaches its constraint and constraint-set rules, and registers it in the shared object-adapter
 * map. A net id is resolved to a flattened name through ConstraintNetId2FlattenedNetName, then to
 * a ConstraintNetAdapter through the caller's dictionary, so the net adapters must be collected
 * first. When both names also match NetAdapter objects in the flattened document, a
 * DifferentialPairInfo with a positive and a negative signal is added to the out list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors.Core.Constraints;
using Melnotro.Sch.Compilation.Adapters.ExtensionMethods.IConstraint;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintDifferentialPairAdaptersCollector(
    DocumentFlattenedAdapter docFlattenedAdapter,
    IConstraintsData constraintsData,
    Action registerConstraintsDataChange)
    : ConstraintObjectAdaptersCollector(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
{
    public List<ConstraintDifferentialPairAdapter> Collect(
        IConstraintsDataEditor constraintsDataEditor,
        List<RuleAdapter> ruleAdapters,
        IReadOnlyDictionary<string, ConstraintNetAdapter> flattenedNetName2ConstraintNetAdapter,
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap,
        out List<DifferentialPairInfo> differentialPairInfos)
    {
        var constraintDifferentialPairAdapters = new List<ConstraintDifferentialPairAdapter>();
        // The out list exists before any pair is examined, so it is empty rather than null when
        // nothing qualifies, and it can hold fewer entries than the returned list.
        differentialPairInfos = new List<DifferentialPairInfo>();

        IReadOnlyDictionary<Guid, string> netId2FlatNetName = ConstraintsData.ConstraintNetId2FlattenedNetName;

        foreach (IConstraintDifferentialPair constraintDifferentialPair in ConstraintsData.ConstraintDifferentialPairs)
        {
            // If any of these four lookups fails, the pair is skipped entirely: no adapter, rules,
            // map entry or pair info. For example, a pair whose negative net id has no flattened
            // name is dropped even if its positive net resolves.
            if (!netId2FlatNetName.TryGetValue(constraintDifferentialPair.PositiveConstraintNetId, out var positiveNetFlatName))
                continue;

            if (!flattenedNetName2ConstraintNetAdapter.TryGetValue(positiveNetFlatName, out var positiveConstraintNetAdapter))
                continue;

            if (!netId2FlatNetName.TryGetValue(constraintDifferentialPair.NegativeConstraintNetId, out var negativeNetFlatName))
                continue;

            if (!flattenedNetName2ConstraintNetAdapter.TryGetValue(negativeNetFlatName, out var negativeConstraintNetAdapter))
                continue;

            ConstraintDifferentialPairAdapter constraintDifferentialPairAdapter = new(constraintDifferentialPair.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, constraintDifferentialPair.Name, positiveConstraintNetAdapter, negativeConstraintNetAdapter, constraintDifferentialPair.ObservedDirectiveParamsUniqueIds);

            IReadOnlyList<Guid> constraintSetsIds = constraintDifferentialPair.ConstraintSets;
            // The constraint sets are looked up once, and both the flag and the member constraints
            // go to the two Add calls below, so both work from the same result.
            var collectMemberConstraints = TryGetConstraintsFromObjectConstraintSets(constraintSetsIds, out var memberConstraints);
            string ruleScope = RuleScopesNamesUtils.ForDifferentialPair(constraintDifferentialPair.Name);

            AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintDifferentialPairAdapter, constraintDifferentialPair.Constraints, ruleAdapters, collectMemberConstraints, memberConstraints);
            AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintDifferentialPairAdapter, ruleAdapters, collectMemberConstraints, memberConstraints, ruleScope);
            constraintSetsIds.ForEach(differentialPairConstraintSetId => constraintDifferentialPairAdapter.AddConstraintSet(differentialPairConstraintSetId));
            constraintDifferentialPairAdapters.Add(constraintDifferentialPairAdapter);

            // Dictionary.Add throws on a duplicate ObjectId; the pair-class collector later finds
            // pairs in this map by that id.
            constraintObjectAdaptersMap.Add(constraintDifferentialPairAdapter.ObjectId, constraintDifferentialPairAdapter);

            // Only the first net returned for each flattened name is used, and it must be a
            // NetAdapter. Otherwise the pair adapter is still collected, but no pair info is
            // produced.
            var positiveNetAdapter = DocFlattenedAdapter.GetNetsByNetName(positiveNetFlatName).FirstOrDefault() as NetAdapter;
            if (positiveNetAdapter is not null)
            {
                var negativeNetAdapter = DocFlattenedAdapter.GetNetsByNetName(negativeNetFlatName).FirstOrDefault() as NetAdapter;
                if (negativeNetAdapter is not null)
                {
                    var pairInfo = new DifferentialPairInfo(constraintDifferentialPair.Name);
                    var positiveSignal = new DifferentialPairInfoSignal(positiveNetAdapter.Signal,
                        Melnotro.Edp.Interfaces.WorkspaceManager.TDiffPairNetType.eNTPositiveNet, null);
                    pairInfo.AddSignal(positiveSignal);

                    var negativeSignal = new DifferentialPairInfoSignal(negativeNetAdapter.Signal,
                        Melnotro.Edp.Interfaces.WorkspaceManager.TDiffPairNetType.eNTNegativeNet, null);
                    pairInfo.AddSignal(negativeSignal);
                    
                    differentialPairInfos.Add(pairInfo);
                }
            }
        }

        return constraintDifferentialPairAdapters;
    }
}
