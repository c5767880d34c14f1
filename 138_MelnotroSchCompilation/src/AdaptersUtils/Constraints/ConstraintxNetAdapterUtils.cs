/*
 * Builds the constraint node adapters for one ConstraintxNetAdapter, reusing ids and from-to
 * details from an existing xNet's nodes where pin and component ids match. Each component is
 * remembered with the first net it appears in. When a discrete component turns up in another net,
 * its per-pin nodes are replaced by one node with the physical designator and an empty pin id. If
 * the existing xNet has nodes left unmatched, its nodes are invalidated and every adapter's
 * from-to details are reset.
 */
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.Adapters.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.AdaptersUtils.Constraints
{
    public static class ConstraintxNetAdapterUtils
    {
        public static IEnumerable<ConstraintNodeAdapter> CollectConstraintNodeAdapters(ConstraintxNetAdapter constraintxNetAdapter,
                                                                                       Adapters.DocumentFlattenedAdapter docFlattenedAdapter, IConstraintxNet? constraintxNet = null)
        {
            var constraintNodeAdapters = new List<ConstraintNodeAdapter>();
            // Maps each component unique id, case-insensitively, to the ObjectId of the first net
            // it was seen in.
            var discretesComponentUniqueIds = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase);
            var xNetsDiscretesPrefixes = docFlattenedAdapter.Project.ProjectOptions.XNetsGenOptions.XNetsDiscretesPrefixes;

            foreach (ConstraintNetAdapter constraintNetAdapter in constraintxNetAdapter.ConstraintNetAdapters)
            {
                foreach (ConstraintNodeAdapter constraintNodeAdapter in constraintNetAdapter.ConstraintNodeAdapters)
                {
                    string componentUniqueId = constraintNodeAdapter.GetComponentUniqueId();

                    if (discretesComponentUniqueIds.TryGetValue(componentUniqueId, out Guid netId))
                    {
                        // The component is collapsed only if it resolves and counts as discrete
                        // under the project's prefixes; otherwise the node is added normally
                        // below. A further sighting in yet another net removes the collapsed node
                        // and adds a fresh one, so one remains.
                        if (netId != constraintNetAdapter.ObjectId &&
                            docFlattenedAdapter.TryGetComponentByUniqueId(componentUniqueId, out Melnotro.Sch.Interfaces.Compilation.DDM.IDDMComponent? component) &&
                            component.IsDiscreteComponent(xNetsDiscretesPrefixes))
                        {
                            // Remove all previous Constraint Nodes for combined nets using same handled discretes component
                            constraintNodeAdapters.RemoveAll(cNodeAdapter => string.Equals(componentUniqueId, cNodeAdapter.GetComponentUniqueId(), StringComparison.OrdinalIgnoreCase));

                            // Create Constraint Node Adapter of combined net with only physical designator
                            var physicalDesignator = component.DM_PhysicalDesignator();
                            constraintNodeAdapters.Add(CreateConstraintNodeAdapter(physicalDesignator, string.Empty, componentUniqueId, constraintxNetAdapter, constraintxNet));
                            continue;
                        }
                    }
                    else
                    {
                        discretesComponentUniqueIds.Add(componentUniqueId, constraintNetAdapter.ObjectId);
                    }

                    constraintNodeAdapters.Add(CreateConstraintNodeAdapter(constraintNodeAdapter.GetDesignator(), constraintNodeAdapter.GetPinUniqueId(), componentUniqueId, constraintxNetAdapter, constraintxNet));
                }
            }

            // Any stored node whose ObjectId no built adapter reused shows that the node set has
            // changed.
            if (constraintxNet != null && constraintxNet.ConstraintNodes.Any(constraintNode => constraintNodeAdapters.All(constraintNodeAdapter => constraintNodeAdapter.ObjectId != constraintNode.ObjectId)))
            {
                constraintxNetAdapter.InvalidateNodes();
                constraintNodeAdapters.ForEach(constraintNodeAdapter => constraintNodeAdapter.ResetFromToDefinitionDetails());
            }

            return constraintNodeAdapters;
        }

        /// <summary>
        /// Collapsed nodes pass an empty pin id, so they reuse a stored node only if one was
        /// recorded with an empty pin id. Without a match, the adapter gets a new Guid and no
        /// from-to details.
        /// </summary>
        private static ConstraintNodeAdapter CreateConstraintNodeAdapter(string designator, string pinUniqueId, string componentUniqueId, ConstraintxNetAdapter constraintxNetAdapter, IConstraintxNet? constraintxNet)
        {
            if (constraintxNet != null && constraintxNet.TryGetConstraintNodeByUniqueIds(pinUniqueId, componentUniqueId, out IConstraintNode? constraintNode))
            {
                return new ConstraintNodeAdapter(constraintNode.ObjectId, designator, pinUniqueId, componentUniqueId, constraintxNetAdapter,
                                                 constraintNode.FromToIndex, constraintNode.FromToRole, constraintNode.FromToOrderId);
            }

            return new ConstraintNodeAdapter(Guid.NewGuid(), designator, pinUniqueId, componentUniqueId, constraintxNetAdapter);
        }
    }
}
