/*
 * Holds an object's constraint nodes as an ordered list plus a map keyed by node ObjectId, and
 * keeps the constraints data in step with them. UpdateConstraintNode writes a node's new from-to
 * placement locally, then adds, updates or removes the stored node through the data editor. The
 * change callback runs only when the editor reports a real change. The node map also serves as the
 * validity test for RemoveInvalidConstraintNodes, which does nothing until InvalidateNodes has set
 * the flag.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public abstract class ConstraintNodesContainerAdapter : ConstraintObjectAdapter, ISchConstraintNodesContainer
{
    public IReadOnlyList<ConstraintNodeAdapter> ConstraintNodeAdapters => constraintNodeAdapters;
    
    protected ConstraintNodesContainerAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange)
        : base(
            objectId,
            ownerDocumentAdapter,
            constraintsDataEditor,
            registerConstraintsDataChange)
    {
    }
    
    public ISchConstraintNode GetConstraintNode(int index)
    {
        return constraintNodeAdapters[index];
    }

    public int GetConstraintNodeCount()
    {
        return constraintNodeAdapters.Count;
    }

    /// <summary>
    /// Only the appended nodes are added to the map; nodes already present keep their entries.
    /// </summary>
    public void AddConstraintNodeAdapters(IEnumerable<ConstraintNodeAdapter> newConstraintNodeAdapters)
    {
        // Copying into a list enumerates the input once, so the list and the map receive the same
        // node instances. A node whose ObjectId is already in the map makes Dictionary.Add throw.
        var addedConstraintNodeAdapters = new List<ConstraintNodeAdapter>(newConstraintNodeAdapters);
        constraintNodeAdapters.AddRange(addedConstraintNodeAdapters);
        addedConstraintNodeAdapters.ForEach(constraintNodeAdapter =>
            constraintNodeAdaptersMap.Add(constraintNodeAdapter.ObjectId, constraintNodeAdapter));
    }

    public void InvalidateNodes()
    {
        hasInvalidatedNodes = true;
    }

    public void UpdateConstraintNode(
        ISchConstraintNode constraintNode,
        int fromToIndex,
        TConstraintFromToRole fromToRole,
        int fromToOrderId)
    {
        // Nodes of another type, or nodes that do not belong to this container, are ignored
        // without any error.
        if (constraintNode is ConstraintNodeAdapter constraintNodeAdapter
            && constraintNodeAdapters.Contains(constraintNodeAdapter))
        {
            // When all three values already match, nothing is written and no change is registered.
            if (constraintNodeAdapter.GetFromToIndex() != fromToIndex
                || constraintNodeAdapter.GetFromToRole() != fromToRole
                || constraintNodeAdapter.GetFromToOrderId() != fromToOrderId)
            {
                constraintNodeAdapter.SetFromToIndex(fromToIndex);
                constraintNodeAdapter.SetFromToRole(fromToRole);
                constraintNodeAdapter.SetFromToOrderId(fromToOrderId);

                // The owning object is put into the constraints data first, so the node write has
                // a parent to attach to.
                RegisterObjectInConstraintsData();
                
                // A node whose index is -1 after the update is removed from the data. Any other
                // index adds or updates it. Example: fromToIndex 0 leads to
                // AddOrUpdateConstraintNode, and fromToIndex -1 leads to RemoveConstraintNode.
                bool wasDataChanged = constraintNodeAdapter.IsUsedInFromToDefinition()
                    ? ConstraintsDataEditor.AddOrUpdateConstraintNode(
                        ObjectId,
                        constraintNodeAdapter.ObjectId,
                        constraintNodeAdapter.GetPinUniqueId(),
                        constraintNodeAdapter.GetComponentUniqueId(),
                        fromToIndex,
                        fromToRole,
                        fromToOrderId)
                    : ConstraintsDataEditor.RemoveConstraintNode(ObjectId, constraintNodeAdapter.ObjectId);
                if (wasDataChanged)
                {
                    RegisterConstraintsDataChange();
                }
            }
        }
    }

    public void RemoveInvalidConstraintNodes()
    {
        if (hasInvalidatedNodes)
        {
            // The editor is given the map's ContainsKey as its test for which stored nodes are
            // still valid. The flag is cleared only when the editor reports a removal, so a call
            // that removes nothing leaves the flag set for the next call.
            if (ConstraintsDataEditor.RemoveInvalidConstraintNodes(
                ObjectId,
                constraintNodeAdaptersMap.ContainsKey))
            {
                hasInvalidatedNodes = false;
                RegisterConstraintsDataChange();
            }
        }
    }

    protected void InitConstraintNodeAdapters(IEnumerable<ConstraintNodeAdapter> constraintNodeAdaptersToStartWith)
    {
        // Seeding happens only while the container is empty. Once any node is present, later calls
        // are ignored.
        if (constraintNodeAdapters.Count == 0)
        {
            constraintNodeAdapters.AddRange(constraintNodeAdaptersToStartWith);
            constraintNodeAdapters.ForEach(constraintNodeAdapter =>
                constraintNodeAdaptersMap.Add(constraintNodeAdapter.ObjectId, constraintNodeAdapter));
        }
    }
    
    /// <summary>
    /// Set by InvalidateNodes and read by RemoveInvalidConstraintNodes.
    /// </summary>
    private bool hasInvalidatedNodes;
    
    private readonly List<ConstraintNodeAdapter> constraintNodeAdapters  = new();
    private readonly Dictionary<Guid, ConstraintNodeAdapter> constraintNodeAdaptersMap  = new();
}
