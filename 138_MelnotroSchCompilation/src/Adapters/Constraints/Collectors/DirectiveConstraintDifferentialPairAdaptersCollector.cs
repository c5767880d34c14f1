/*
 * Builds constraint adapters for differential pairs defined by directives. A pair is kept only if
 * its name is new, both its positive and negative nets resolve through the flattened-net-name map,
 * and at least one of its signals carries a DifferentialPair design object. Each kept adapter is
 * given a new Guid and the rule adapters found for it in the directive rule map.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchConstraintsManager;
using DifferentialPair = Melnotro.Sch.Core.Design.DifferentialPair;
using Parameter = Melnotro.Sch.Core.Design.Parameter;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors
{
    public class DirectiveConstraintDifferentialPairAdaptersCollector : ConstraintObjectAdaptersCollector
    {
        public DirectiveConstraintDifferentialPairAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, Action registerConstraintsDataChange)
            : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
        {
        }


        public IReadOnlyList<DirectiveConstraintDifferentialPairAdapter> Collect(
            IConstraintsDataEditor constraintsDataEditor,
            IReadOnlyList<DifferentialPairAdapter> directiveDifferentialPairAdapters,
            IReadOnlyDictionary<string, ConstraintNetAdapter> flattenedNetName2ConstraintNetAdapter,
            IReadOnlyMultiMap<string, RuleAdapter> directiveRuleAdaptersMap)
        {
            var result = new List<DirectiveConstraintDifferentialPairAdapter>();
            
            // Names compare case-insensitively, and a name is recorded before the net checks. If
            // "DP1" fails those checks, a later "dp1" is still skipped.
            var namesUsed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var differentialPairAdapter in directiveDifferentialPairAdapters)
            {
                var name = differentialPairAdapter.DM_Name();
                if(namesUsed.Add(name))
                {
                    var positiveNet = differentialPairAdapter.DM_PositiveNet();
                    // A null net, or one whose full name is absent from the map, drops the pair
                    // with no adapter.
                    if (positiveNet is not null &&
                        flattenedNetName2ConstraintNetAdapter.TryGetValue(positiveNet.DM_FullNetName(), out var aPositiveNet))
                    {
                        var negativeNet = differentialPairAdapter.DM_NegativeNet();
                        if (negativeNet is not null &&
                            flattenedNetName2ConstraintNetAdapter.TryGetValue(negativeNet.DM_FullNetName(), out var aNegativeNet))
                        {
                            // The design objects are taken from each signal's DiffPair. Neither,
                            // one or both signals may supply one.
                            var differentialPairs = new List<DifferentialPair>();
                            if (differentialPairAdapter.Info.PositiveSignal.DiffPair.Value is DifferentialPair positiveDifferentialPair)
                            {
                                differentialPairs.Add(positiveDifferentialPair);
                            }
                            if (differentialPairAdapter.Info.NegativeSignal.DiffPair.Value is DifferentialPair negativeDifferentialPair)
                            {
                                differentialPairs.Add(negativeDifferentialPair);
                            }

                            // A pair whose signals carry no DifferentialPair object is dropped,
                            // even when both nets resolved.
                            if (differentialPairs.Count != 0)
                            {
                                // Guid.NewGuid gives every run new ids, so these adapters are not
                                // matched to earlier ones by id.
                                var adapter = new DirectiveConstraintDifferentialPairAdapter(Guid.NewGuid(), DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, name, aPositiveNet, aNegativeNet, differentialPairs);
                                
                                ConstraintObjectAdapterCollectorUtils.AddDirectiveConstraintAdapters(adapter, directiveRuleAdaptersMap);
                                
                                result.Add(adapter);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
