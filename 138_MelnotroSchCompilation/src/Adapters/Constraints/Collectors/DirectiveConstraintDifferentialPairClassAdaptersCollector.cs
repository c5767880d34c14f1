/*
 * Builds constraint adapters for differential pair classes defined by directives. The
 * design-object members come from the owning directives, and the constraint pair members come from
 * the pair adapters already built by the differential pair collector. Classes with no
 * DifferentialPair owner object are skipped. Each built adapter gets a new Guid and its rule
 * adapters from the directive rule map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Model;
using DifferentialPair = Melnotro.Sch.Core.Design.DifferentialPair;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors
{
    public sealed class DirectiveConstraintDifferentialPairClassAdaptersCollector : ConstraintObjectAdaptersCollector
    {
        public DirectiveConstraintDifferentialPairClassAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, Action registerConstraintsDataChange)
            : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
        {
        }


        public IReadOnlyList<DirectiveConstraintDifferentialPairClassAdapter> Collect(
            IConstraintsDataEditor constraintsDataEditor,
            IReadOnlyList<DifferentialPairClassAdapter> directiveDifferentialPairClassAdapters,
            IReadOnlyList<DirectiveConstraintDifferentialPairAdapter> directiveConstraintDifferentialPairAdapters,
            IReadOnlyMultiMap<string, RuleAdapter> directiveRuleAdaptersMap)
        {
            var result = new List<DirectiveConstraintDifferentialPairClassAdapter>();

            foreach (var directiveDifferentialPairClassAdapter in directiveDifferentialPairClassAdapters)
            {
                var name = directiveDifferentialPairClassAdapter.Name;
                // Only owner directive objects that are DifferentialPair are kept, and other types
                // are filtered out.
                var members = directiveDifferentialPairClassAdapter.OwnerDirectives.Select(owner => owner.DirectiveObject).OfType<DifferentialPair>().ToList();

                if (members.Count != 0)
                {
                    var diffPairClassAdapter = new DirectiveConstraintDifferentialPairClassAdapter(Guid.NewGuid(), DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, name, false, members, directiveDifferentialPairClassAdapter.DefiningParametersUniqueIds);
                    
                    var memberCount = directiveDifferentialPairClassAdapter.DM_MemberCount();
                    // Each member name is matched case-insensitively by a linear search over the
                    // pair adapters, so cost grows as members times adapters. The first match
                    // wins, and unmatched names add nothing.
                    for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
                    {
                        var diffPairAdapterMember = directiveConstraintDifferentialPairAdapters.FirstOrDefault(dirCDifferentialPairAdapter => dirCDifferentialPairAdapter.GetName().EqualsIgnoreCase(directiveDifferentialPairClassAdapter.DM_Members(memberIndex)));
                        if (diffPairAdapterMember != null)
                        {
                            diffPairClassAdapter.AddConstraintDifferentialPair(diffPairAdapterMember);
                        }
                    }

                    // Rule adapters are attached after members, so they apply to the fully
                    // populated class.
                    ConstraintObjectAdapterCollectorUtils.AddDirectiveConstraintAdapters(diffPairClassAdapter, directiveRuleAdaptersMap);
                    result.Add(diffPairClassAdapter);
                }
            }

            return result;
        }
    }
}
