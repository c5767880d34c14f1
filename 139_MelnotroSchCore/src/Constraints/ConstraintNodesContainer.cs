/*
 * Base for constraint objects that own a set of constraint nodes. The nodes are kept in a
 * dictionary keyed by their pin and component unique ids, compared case-insensitively, so the
 * container holds at most one node for each pin/component pair. Lookups by that pair use the
 * dictionary, while lookups by node ObjectId scan all values. DTO import and export first hand the
 * base ConstraintObject part to the base class, then handle the container Id and the node list.
 * The clone constructor deep-copies the nodes and derives every key again from the cloned nodes.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Constraints
{
    public class ConstraintNodesContainer : ConstraintObject, IConstraintNodesContainer
    {
        // Whether both pinUniqueId and componentUniqueId matches (case insensitive)
        private struct ConstraintNodeKey : IEquatable<ConstraintNodeKey>
        {
            private readonly string pinUniqueId;
            private readonly string componentUniqueId;

            public ConstraintNodeKey(string pinUniqueId, string componentUniqueId)
            {
                this.pinUniqueId = pinUniqueId ?? string.Empty;
                this.componentUniqueId = componentUniqueId ?? string.Empty;
            }

            public override bool Equals(object obj)
            {
                return obj is ConstraintNodeKey && Equals((ConstraintNodeKey)obj);
            }

            public bool Equals(ConstraintNodeKey other)
            {
                return pinUniqueId.Equals(other.pinUniqueId, StringComparison.OrdinalIgnoreCase)
                    && componentUniqueId.Equals(other.componentUniqueId, StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// Uses the same OrdinalIgnoreCase comparer as Equals, so keys that differ only in case
            /// hash alike, as the Dictionary needs. The unchecked block lets the 19/31 combine wrap
            /// on overflow instead of throwing.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = 19;
                    hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(pinUniqueId);
                    hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(componentUniqueId);
                    return hash;
                }
            }
        }

        // Attributes
        private readonly Dictionary<ConstraintNodeKey, ConstraintNode> constraintNodes;

        // Properties
        public IEnumerable<IConstraintNode> ConstraintNodes
            => constraintNodes.Values;

        // Constructor
        protected ConstraintNodesContainer()
            : base()
        {
            constraintNodes = new Dictionary<ConstraintNodeKey, ConstraintNode>();
        }

        // Clone constructor
        protected ConstraintNodesContainer(ConstraintNodesContainer constraintNodesContainer)
            : base(constraintNodesContainer)
        {
            // Keys are derived again from each clone. ToDictionary throws if two cloned nodes give
            // the same key.
            constraintNodes = constraintNodesContainer.constraintNodes
                .Values
                .Select(constraintNode => constraintNode.Clone())
                .ToDictionary(constraintNode => new ConstraintNodeKey(constraintNode.PinUniqueId, constraintNode.ComponentUniqueId));
        }

        // Import from DTO
        protected void ImportFromDto(Dto.ConstraintNodesContainer instance)
        {
            // The cast selects the base ConstraintObject overload, so the base fields are imported
            // before ObjectId is set from the container's own Id.
            ImportFromDto((Dto.ConstraintObject<Dto.Constraint>)instance);
            ObjectId = Guid.Parse(instance.Id);
            // Dictionary.Add throws on a duplicate key, for example two Dto nodes whose pin and
            // component ids differ only in case. Nodes added before the failing one stay in the
            // container.
            instance.ConstraintNodes
                .Select(ConstraintNode.CreateFromDto)
                .ForEach(constraintNode => constraintNodes.Add(new ConstraintNodeKey(constraintNode.PinUniqueId, constraintNode.ComponentUniqueId), constraintNode));
        }

        // Export to DTO
        protected void ExportToDto(Dto.ConstraintNodesContainer instance)
        {
            // The cast sends the base part to the base export, and then the Id and nodes are
            // written. Nodes come out in dictionary enumeration order.
            ExportToDto((Dto.ConstraintObject<Dto.Constraint>)instance);
            instance.Id = ObjectId.ToString();
            instance.ConstraintNodes = constraintNodes
                .Values
                .Select(constraintNode => constraintNode.CreateDtoInstance())
                .ToList();
        }

        // Methods
        public bool TryGetConstraintNodeByUniqueIds(string pinUniqueId, string componentUniqueId, out IConstraintNode constraintNode)
        {
            ConstraintNode matchingConstraintNode;
            if (constraintNodes.TryGetValue(new ConstraintNodeKey(pinUniqueId, componentUniqueId), out matchingConstraintNode))
            {
                constraintNode = matchingConstraintNode;
                return true;
            }

            constraintNode = null;
            return false;
        }

        /// <summary>
        /// Stores the given instance itself, not a copy. If a node with the same pin/component key
        /// is already held, that node is kept and false is returned.
        /// </summary>
        public bool TryAddConstraintNode(ConstraintNode constraintNode)
        {
            var nodeKey = new ConstraintNodeKey(constraintNode.PinUniqueId, constraintNode.ComponentUniqueId);
            if (!constraintNodes.ContainsKey(nodeKey))
            {
                constraintNodes.Add(nodeKey, constraintNode);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks up by ObjectId first with a linear scan. A found node keeps its key and only has
        /// its from-to values updated. An unknown id gets a new node, unless its pin/component key
        /// is already taken by another node. Example: updating id A from pin "p1" to "P1" is
        /// allowed, since case is ignored, while "p1" to "p2" returns false and changes nothing.
        /// </summary>
        public bool AddOrUpdateConstraintNode(Guid constraintNodeId, string pinUniqueId, string componentUniqueId, int fromToIndex, RT_SchConstraintsManager.TConstraintFromToRole fromToRole, int fromToOrderId)
        {
            ConstraintNode matchingConstraintNode
                = constraintNodes.Values.FirstOrDefault(cNode => cNode.ObjectId == constraintNodeId);

            if (matchingConstraintNode != null)
            {
                // If PinUniqueId or ComponentId of constraint node changed, this constraint node would collide with node in container - unable to update this node
                // This scenario should NEVER happen!
                if (!string.Equals(matchingConstraintNode.PinUniqueId, pinUniqueId, StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(matchingConstraintNode.ComponentUniqueId, componentUniqueId, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                // UniqueId of constraint node not changed - just update other properties
                matchingConstraintNode.FromToIndex = fromToIndex;
                matchingConstraintNode.FromToRole = fromToRole;
                matchingConstraintNode.FromToOrderId = fromToOrderId;
                return true;
            }

            // Reached only when no node has this ObjectId, so a hit here means a different node
            // already owns the pair.
            var nodeKey = new ConstraintNodeKey(pinUniqueId, componentUniqueId);
            if (constraintNodes.ContainsKey(nodeKey))
            {
                // There is already a constraint node for matching pin and component in different scope
                // This situation should NEVER happen!
                return false;
            }

            // No matching constraint found - neither in container root nor in any of its ConstraintScopes - new constraint will be created
            matchingConstraintNode = new ConstraintNode()
            {
                ObjectId = constraintNodeId,
                PinUniqueId = pinUniqueId,
                ComponentUniqueId = componentUniqueId,
                FromToIndex = fromToIndex,
                FromToRole = fromToRole,
                FromToOrderId = fromToOrderId
            };

            // Add new constraint to this constraint container
            constraintNodes.Add(nodeKey, matchingConstraintNode);
            return true;
        }

        /// <summary>
        /// Finds the node by ObjectId with a scan, then removes it by its key. Returns false if no
        /// node has that id.
        /// </summary>
        public bool RemoveConstraintNode(Guid constraintNodeId)
        {
            ConstraintNode matchingConstraintNode
                = constraintNodes.Values.FirstOrDefault(cNode => cNode.ObjectId == constraintNodeId);

            return matchingConstraintNode != null
                && constraintNodes.Remove(new ConstraintNodeKey(matchingConstraintNode.PinUniqueId, matchingConstraintNode.ComponentUniqueId));
        }

        /// <summary>
        /// Removes every node whose ObjectId fails the predicate, and returns true only if at least
        /// one was removed.
        /// </summary>
        public bool RemoveInvalidConstraintNodes(Predicate<Guid> isIdOfValidNode)
        {
            List<ConstraintNodeKey> constraintNodesKeysToRemove = null;

            // Keys are collected first and removed after the loop, because changing a Dictionary
            // while enumerating it makes the enumerator throw.
            foreach (KeyValuePair<ConstraintNodeKey, ConstraintNode> constraintNodeEntry in constraintNodes.Where(constraintNodeEntry => !isIdOfValidNode(constraintNodeEntry.Value.ObjectId)))
            {
                // The list is created only when the first invalid node is found, so nothing is
                // allocated when all nodes are valid.
                if (constraintNodesKeysToRemove == null)
                {
                    constraintNodesKeysToRemove = new List<ConstraintNodeKey>()
                    {
                        constraintNodeEntry.Key
                    };
                }
                else
                {
                    constraintNodesKeysToRemove.Add(constraintNodeEntry.Key);
                }
            }

            if (constraintNodesKeysToRemove != null)
            {
                constraintNodesKeysToRemove.ForEach(constraintNodeToRemoveKey => constraintNodes.Remove(constraintNodeToRemoveKey));
                return true;
            }

            return false;
        }
    }
}
