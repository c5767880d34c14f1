/*
 * Builds one bus adapter for each bus-section net of the flattened document and links it to the
 * net adapters of its sub-wires. When the constraints data already holds a bus under the net's
 * full name, the adapter reuses that bus's id and picks up its constraints, rule adapters and
 * constraint sets. Otherwise it gets a fresh id and starts empty. Sub-wires are matched by full
 * name against a net-adapter map the caller passes in, so net adapters must be collected before
 * this runs.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors
{
    public class ConstraintBusAdaptersCollector: ConstraintObjectAdaptersCollector
    {
        public ConstraintBusAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, Action registerConstraintsDataChange)             
            : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
        {
        }

        /// <summary>
        /// The returned list holds an adapter for every bus section. Only adapters backed by a
        /// stored bus go into constraintObjectAdaptersMap, and Dictionary.Add throws if two stored
        /// buses resolve to the same ObjectId.
        /// </summary>
        public List<ConstraintBusAdapter> Collect(IConstraintsDataEditor constraintsDataEditor, List<RuleAdapter> ruleAdapters, IReadOnlyDictionary<string, ConstraintNetAdapter> flattenedNetName2ConstraintNetAdapter, Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
        {
            var constraintBusAdapters = new List<ConstraintBusAdapter>();

            foreach (var net in UDMUtils.GetObjects(DocFlattenedAdapter.DM_NetCount(), DocFlattenedAdapter.DM_Nets))
            {
                // Plain nets are skipped here; only bus sections produce adapters.
                if (!net.DM_IsBusSection())
                    continue;

                var netFlattenedName = net.DM_FullNetName();

                ConstraintBusAdapter constraintBusAdapter;
                int subWireCount;

                if (ConstraintsData.TryGetConstraintBusByFlattenedNetName(netFlattenedName, out var constraintBus))
                {
                    constraintBusAdapter =
                        new ConstraintBusAdapter(constraintBus.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, netFlattenedName, true);
                    var constraintSetIds = constraintBus.ConstraintSets;
                    // The lookup runs once, and its result feeds both of the following calls, so
                    // the constraint sets are resolved only once per bus.
                    var constraintsFromObjectConstraintSetsExist = TryGetConstraintsFromObjectConstraintSets(constraintSetIds, out var constraintsFromObjectConstraintSets);
                    AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintBusAdapter, constraintBus.Constraints, ruleAdapters, constraintsFromObjectConstraintSetsExist,
                        constraintsFromObjectConstraintSets);
                    AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintBusAdapter, ruleAdapters, constraintsFromObjectConstraintSetsExist,
                        constraintsFromObjectConstraintSets, "");
                    // Constraint-set ids are attached only after the constraint and rule adapters
                    // have been built from them.
                    constraintSetIds.ForEach(busConstraintSetId => constraintBusAdapter.AddConstraintSet(busConstraintSetId));
                    constraintObjectAdaptersMap.Add(constraintBusAdapter.ObjectId, constraintBusAdapter);
                }
                else
                {
                    // A bus that is not in the constraints data gets a new Guid on every run, and
                    // this method neither writes it to the data nor adds it to the map.
                    constraintBusAdapter = new ConstraintBusAdapter(Guid.NewGuid(), DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, netFlattenedName, true);
                }

                constraintBusAdapters.Add(constraintBusAdapter);
                
                subWireCount = net.DM_SubWireCount();
                for (var subWireIndex = 0; subWireIndex < subWireCount; subWireIndex++)
                {
                    // A sub-wire whose full name has no entry in the map is skipped without error,
                    // so the bus simply ends up with fewer member nets.
                    if (flattenedNetName2ConstraintNetAdapter.TryGetValue(net.DM_SubWires(subWireIndex).DM_FullNetName(), out var constraintNetAdapter))
                    {
                        constraintBusAdapter.AddConstraintNet(constraintNetAdapter);
                    }
                }
            }

            return constraintBusAdapters;
        }
    }
}
