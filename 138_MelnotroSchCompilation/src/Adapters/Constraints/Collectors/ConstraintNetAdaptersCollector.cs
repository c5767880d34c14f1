/*
 * Builds one ConstraintNetAdapter per distinct flattened net name, first from the nets of the
 * flattened document and then from stored constraint nets that no design net matched, which are
 * flagged as missing. Nets backed by a stored constraint net reuse its object id, constraints,
 * constraint sets and pin nodes, and are registered in the shared object-adapter map. Design nets
 * without one get a fresh id and fresh nodes. The caller's name-to-adapter dictionary is filled
 * along the way for later collectors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Collectors;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors.Core.Constraints;
using Melnotro.Sch.Compilation.Adapters.ExtensionMethods.IConstraint;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Implementation;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.SignalCreator.Model;
using RT_PCB;
using RT_ProductFeatureInterfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintNetAdaptersCollector(
    DocumentFlattenedAdapter docFlattenedAdapter,
    IConstraintsData constraintsData,
    Action registerConstraintsDataChange)
    : ConstraintObjectAdaptersCollector(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
{
    /// <summary>
    /// Because the value is cached in a static field, the feature flag is resolved through the IoC
    /// provider on first use and then reused by every instance for the rest of the process.
    /// </summary>
    private static bool? autoGenerateSupplyNetsRule;
    private static bool AutoGenerateSupplyNetsRule => autoGenerateSupplyNetsRule ??= IoCProvider.Resolve<ISchematicFeatures>().AutoGenerateSupplyNetsRule();

    public List<ConstraintNetAdapter> Collect(
        IConstraintsDataEditor constraintsDataEditor,
        List<RuleAdapter> ruleAdapters,
        Dictionary<string, ConstraintNetAdapter> flattenedNetName2ConstraintNetAdapter,
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintNetAdapters = new List<ConstraintNetAdapter>();

        foreach (INet net in UDMUtils.GetObjects<INet>(DocFlattenedAdapter.DM_NetCount(), DocFlattenedAdapter.DM_Nets))
        {
            // Bus sections are skipped, as are objects that implement IDDMObject and report
            // IsValidForComparision false. A net that is not an IDDMObject yields null, which is
            // not false, so it is kept.
            if (net.DM_IsBusSection() || (net as IDDMObject)?.IsValidForComparision() == false)
            {
                continue;
            }

            var netFlattenedName = net.DM_FullNetName();

            // Only the first net with a given full name creates an adapter. Later nets with that
            // name, or names the caller already put in the dictionary, are skipped, and so is
            // their supply-net rule.
            if (!flattenedNetName2ConstraintNetAdapter.ContainsKey(netFlattenedName))
            {
                ConstraintNetAdapter? constraintNetAdapter;
                var ruleScope = AdaptersUtils.RuleScopesNamesUtils.ForNet(netFlattenedName);

                if (ConstraintsData.TryGetConstraintNetByFlattenedNetName(netFlattenedName, out IConstraintNet? constraintNet))
                {
                    constraintNetAdapter = CreateNetAdapterFromConstraintNet(
                        constraintNet!.ObjectId, netFlattenedName, ruleScope, constraintNet,
                        constraintsDataEditor, ruleAdapters, constraintObjectAdaptersMap, false);

                    constraintNetAdapter.AddConstraintNodeAdapters(
                        CollectConstraintNodeAdapters(net, constraintNetAdapter, constraintNet));
                }
                else
                {
                    // With no stored constraint net, the adapter gets a new random id on each
                    // collection and is not put in constraintObjectAdaptersMap, so lookups by id
                    // in that map will not find it.
                    constraintNetAdapter = new ConstraintNetAdapter(Guid.NewGuid(), DocFlattenedAdapter,
                        constraintsDataEditor, RegisterConstraintsDataChange, netFlattenedName, true, false);
                    
                    constraintNetAdapter.AddConstraintNodeAdapters(
                        CollectConstraintNodeAdapters(net, constraintNetAdapter));
                }

                AddSupplyNetsRuleAdapterIfRequired(net, ruleAdapters, ruleScope);

                constraintNetAdapters.Add(constraintNetAdapter);

                flattenedNetName2ConstraintNetAdapter.Add(netFlattenedName, constraintNetAdapter);
            }
        }

        // Constraint nets, if any, that are not used in the design
        foreach (KeyValuePair<Guid, string> constraintNetId2FlatNetName in ConstraintsData.ConstraintNetId2FlattenedNetName.Where(item => !flattenedNetName2ConstraintNetAdapter.ContainsKey(item.Value)).ToArray())
        {
            // The source was snapshotted with ToArray, so names added to the dictionary inside
            // this loop do not change which entries are visited.
            var ruleScope = AdaptersUtils.RuleScopesNamesUtils.ForNet(constraintNetId2FlatNetName.Value);
            ConstraintsData.TryGetConstraintNetByFlattenedNetName(constraintNetId2FlatNetName.Value, out IConstraintNet? constraintNet);
            // isMissing true marks an adapter whose stored constraint net has no matching net in
            // the design. Its id is the stored constraint-net id, and it gets no nodes.
            ConstraintNetAdapter constraintNetAdapter = CreateNetAdapterFromConstraintNet(
                constraintNetId2FlatNetName.Key, constraintNetId2FlatNetName.Value, ruleScope, constraintNet,
                constraintsDataEditor, ruleAdapters, constraintObjectAdaptersMap, true);

            constraintNetAdapters.Add(constraintNetAdapter);

            flattenedNetName2ConstraintNetAdapter.Add(constraintNetId2FlatNetName.Value, constraintNetAdapter);
        }

        return constraintNetAdapters;
    }

    /// <summary>
    /// Used by both passes: wraps a stored constraint net under the given id, attaches its
    /// constraints and the rules from its constraint sets, records the set ids, and registers the
    /// adapter in the object map, where Add throws on a duplicate id.
    /// </summary>
    private ConstraintNetAdapter CreateNetAdapterFromConstraintNet(
        Guid netId, string netName, string ruleScope, IConstraintNet constraintNet,
        IConstraintsDataEditor constraintsDataEditor, List<RuleAdapter> ruleAdapters,
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap, bool isMissing)
    {
        ConstraintNetAdapter constraintNetAdapter = new(netId, DocFlattenedAdapter,
            constraintsDataEditor, RegisterConstraintsDataChange, netName, true, isMissing);

        IReadOnlyList<Guid> constraintSetsIds = constraintNet.ConstraintSets;
        var collectMemberConstraints = TryGetConstraintsFromObjectConstraintSets(constraintSetsIds, out var memberConstraints);

        AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintNetAdapter, constraintNet.Constraints, ruleAdapters, collectMemberConstraints, memberConstraints);
        AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintNetAdapter, ruleAdapters, collectMemberConstraints, memberConstraints, ruleScope);
        constraintSetsIds.ForEach(netConstraintSetId => constraintNetAdapter.AddConstraintSet(netConstraintSetId));

        constraintObjectAdaptersMap.Add(constraintNetAdapter.ObjectId, constraintNetAdapter);

        return constraintNetAdapter;
    }

    /// <summary>
    /// Without a constraint net, every pin gets a fresh node with default from-to details. With
    /// one, each pin is matched to a stored node by its unique id name plus its component unique
    /// id.
    /// </summary>
    private static IEnumerable<ConstraintNodeAdapter> CollectConstraintNodeAdapters(INet net, ConstraintNetAdapter constraintNetAdapter, IConstraintNet? constraintNet = null)
    {
        var constraintNodeAdapters = new List<ConstraintNodeAdapter>();

        foreach (INetItem pin in UDMUtils.GetObjects<INetItem>(net.DM_PinCount(), net.DM_Pins).Cast<INetItem>())
        {
            ConstraintNodeAdapter constraintNodeAdapter;
            var netItemUniqueIdName = pin.DM_UniqueIdName();
            var componentNetItemUniqueId = pin.DM_ComponentUniqueId();

            if (constraintNet is not null && constraintNet.TryGetConstraintNodeByUniqueIds(netItemUniqueIdName, componentNetItemUniqueId, out IConstraintNode? constraintNode))
            {
                // A matched pin keeps the stored node's id and its from-to index, role and order
                // id.
                constraintNodeAdapter = new ConstraintNodeAdapter(constraintNode.ObjectId, pin.DM_FullPinName(),
                    netItemUniqueIdName, componentNetItemUniqueId, constraintNetAdapter, constraintNode.FromToIndex, constraintNode.FromToRole, constraintNode.FromToOrderId);
            }
            else
            {
                constraintNodeAdapter = new ConstraintNodeAdapter(Guid.NewGuid(), pin.DM_FullPinName(),
                    netItemUniqueIdName, componentNetItemUniqueId, constraintNetAdapter);
            }

            constraintNodeAdapters.Add(constraintNodeAdapter);
        }

        // If one or more constraint nodes are no longer represented by a component pin of the net, they shall be deleted,
        // so we need to refresh them and reinitialize their position indices.
        if (constraintNet is not null && constraintNet.ConstraintNodes.Any(constraintNode => constraintNodeAdapters.All(constraintNodeAdapter => constraintNodeAdapter.ObjectId != constraintNode.ObjectId)))
        {
            // Example: there are stored nodes A, B and C, but the net's pins now match only A and
            // B. C has no adapter, so the net's nodes are invalidated, and A and B lose their
            // stored from-to index, role and order.
            constraintNetAdapter.InvalidateNodes();
            constraintNodeAdapters.ForEach(constraintNodeAdapter => constraintNodeAdapter.ResetFromToDefinitionDetails());
        }

        return constraintNodeAdapters;
    }

    /// <summary>
    /// Does nothing when the supply-nets feature is off. Otherwise a supply-nets rule parameter on
    /// a NetAdapter wins. If there is none, or it cannot be turned into a rule, a net with at least
    /// one power object gets a default rule at voltage 0.000 in ruleScope, and any other net gets
    /// none.
    /// </summary>
    private void AddSupplyNetsRuleAdapterIfRequired(INet net, List<RuleAdapter> ruleAdapters, string ruleScope)
    {
        if (!AutoGenerateSupplyNetsRule)
            return;

        if (net is NetAdapter netAdapter
            && netAdapter.TryGetRuleParameterAdapterOfSpecificKind(TRuleKind.eRule_SupplyNets, out ParameterAdapter ruleParameterAdapter)
            && RuleAdaptersCollector.TryCreateRuleAdapterFromParameter(ruleParameterAdapter, netAdapter, out RuleAdapter ruleAdapter))
        {
            ruleAdapters.Add(ruleAdapter);
        }
        else if (net.DM_PowerObjectCount() != 0)
        {
            ruleAdapter = new RuleAdapter(Layer3Id.Create(), TRuleKind.eRule_SupplyNets, ruleScope,
                "All", "NETSCOPE=AnyNet|LAYERKIND=SameLayer|VOLTAGE=0.000", "Supply Nets [Voltage = 0.000]", "Schematic Supply Nets",
                string.Empty, Guid.NewGuid().ToString(), DocFlattenedAdapter, ListUtils.EmptyStringList);

            ruleAdapters.Add(ruleAdapter);
        }
    }
}
