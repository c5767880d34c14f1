/*
 * Builds constraint adapters for net classes defined by directives. Each class keeps the
 * ParameterSetBase objects of its owning directives, and its member net names are resolved to
 * constraint net adapters through the flattened-net-name map. Classes whose owners carry no such
 * object are skipped. Each built class gets a new Guid, the query domain, and its rule adapters
 * from the directive rule map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchConstraintsManager;
using Parameter = Melnotro.Sch.Core.Design.Parameter;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors
{
    public sealed class DirectiveConstraintNetClassAdaptersCollector : ConstraintObjectAdaptersCollector
    {
        public DirectiveConstraintNetClassAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, Action registerConstraintsDataChange)
            : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
        {
        }


        public IReadOnlyList<DirectiveConstraintNetClassAdapter> Collect(
            IConstraintsDataEditor constraintsDataEditor,
            IReadOnlyList<NetClassAdapter> directiveNetClassAdapters,
            IReadOnlyDictionary<string, ConstraintNetAdapter> flattenedNetName2ConstraintNetAdapter,
            IReadOnlyMultiMap<string, RuleAdapter> directiveRuleAdaptersMap)
        {
            var result = new List<DirectiveConstraintNetClassAdapter>();
            
            foreach (var directiveNetClassAdapter in directiveNetClassAdapters)
            {
                var name = directiveNetClassAdapter.DM_Name();
                // Only owner directive objects of type ParameterSetBase count as members. A class
                // with none is not built.
                var members = directiveNetClassAdapter.OwnerDirectives.Select(owner=> owner.DirectiveObject).OfType<Melnotro.Sch.Core.Design.ParameterSetBase>().ToList();

                if (members.Count != 0)
                {
                    // Every class is created with TConstraintDomain.CD_Query.
                    var netClassAdapter = new DirectiveConstraintNetClassAdapter(Guid.NewGuid(), DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, name, TConstraintDomain.CD_Query, false, members, directiveNetClassAdapter.DefiningParametersUniqueIds);
                    
                    var memberCount = directiveNetClassAdapter.DM_MemberCount();
                    for (int memberIndex = 0; memberIndex < memberCount; memberIndex++)
                    {
                        // Member names are matched with the dictionary's own comparer, and names
                        // with no constraint net adapter are skipped.
                        if (flattenedNetName2ConstraintNetAdapter.TryGetValue(directiveNetClassAdapter.DM_Members(memberIndex), out var netMember))
                        {
                            netClassAdapter.AddConstraintNet(netMember);
                        }
                    }

                    ConstraintObjectAdapterCollectorUtils.AddDirectiveConstraintAdapters(netClassAdapter, directiveRuleAdaptersMap);
                    result.Add(netClassAdapter);
                }
            }

            return result;
        }
    }
}
