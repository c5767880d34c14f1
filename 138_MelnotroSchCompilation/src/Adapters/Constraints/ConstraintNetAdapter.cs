/*
 * Represents one flattened net as a constraint object, with a name and assigned and missing flags
 * that are fixed at construction. It also holds back-references to the net classes that contain
 * it, which the net class adapter adds and removes. It keeps a separate list of
 * ConstraintxNetAdapter entries as well, changed through its own add and remove methods.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintNetAdapter : ConstraintNodesContainerAdapter, ISchConstraintNet
{
    /// <summary>
    /// The name feeds both GetName and the scope expression, and because it is readonly it can't
    /// change for the life of the adapter.
    /// </summary>
    private readonly string flattenedNetName;
    private readonly bool isAssigned;
    private readonly bool isMissing;
    private readonly List<ConstraintNetClassAdapter> constraintNetClassAdapters = [];
    private readonly List<ConstraintxNetAdapter> constraintxNetAdapters = [];

    public ConstraintNetAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string flattenedNetName,
        bool isAssigned,
        bool isMissing = false)
        : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
    {
        this.flattenedNetName = flattenedNetName;
        this.isAssigned = isAssigned;
        // isMissing stays false unless the caller passes true.
        this.isMissing = isMissing;
    }

    public override string GetName()
    {
        return flattenedNetName;
    }

    public override string GetScopeExpression()
    {
        return AdaptersUtils.RuleScopesNamesUtils.ForNet(flattenedNetName);
    }

    public override uint GetMatrixItemType()
    {
        return 1;
    }

    /// <summary>
    /// Unlike the class and pair adapters, this registers nothing beyond the net itself.
    /// </summary>
    public override void RegisterObjectInConstraintsData()
    {
        ConstraintsDataEditor.AddConstraintNetIfDoesNotExist(ObjectId, flattenedNetName);
    }

    /// <summary>
    /// A net's nodes (one per pin) are collected with it by the constraint net collector, so there
    /// is nothing left to set up.
    /// </summary>
    public void InitConstraintNodes()
    {
    }

    public bool IsAssigned()
    {
        return isAssigned;
    }

    public bool IsMissing()
    {
        return isMissing;
    }

    /// <summary>
    /// The index must run from 0 to count minus one; outside that range the list indexer throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public ISchConstraintNetClass GetConstraintNetClass(int index)
    {
        return constraintNetClassAdapters[index];
    }

    public int GetConstraintNetClassCount()
    {
        return constraintNetClassAdapters.Count;
    }

    /// <summary>
    /// There is no duplicate check: adding the same class twice stores it twice, and each Remove
    /// call then drops one entry.
    /// </summary>
    public void AddConstraintNetClass(ConstraintNetClassAdapter constraintNetClassAdapter)
    {
        constraintNetClassAdapters.Add(constraintNetClassAdapter);
    }

    public void RemoveConstraintNetClass(ConstraintNetClassAdapter constraintNetClassAdapter)
    {
        constraintNetClassAdapters.Remove(constraintNetClassAdapter);
    }

    public void AddConstraintxNetAdapter(ConstraintxNetAdapter constraintxNetAdapter)
    {
        constraintxNetAdapters.Add(constraintxNetAdapter);
    }

    public void RemoveConstraintxNetAdapter(ConstraintxNetAdapter constraintxNetAdapter)
    {
        constraintxNetAdapters.Remove(constraintxNetAdapter);
    }
}
