/*
 * Adapts a named pin pair, with a source flag and a fixed list of primitive unique ids, as a
 * constraint object. Its scope expression is built from the current name, and registering it in
 * the constraints data passes the id, the name and the flag. The adapter also tracks the signal
 * class and net adapters linked to it. ClearAssociationsWithxSignalClasses asks each linked class
 * to drop this pin pair before it forgets them.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintPinPairAdapter :
    ConstraintObjectAdapter,
    ISchConstraintPinPair
{
    public ConstraintPinPairAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string pinPairName,
        bool isSource,
        IReadOnlyList<string> primitivesUniqueIds)
        : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
    {
        this.pinPairName = pinPairName;
        this.isSource = isSource;
        this.primitivesUniqueIds = primitivesUniqueIds;
    }

    public override string GetName()
    {
        return pinPairName;
    }

    public void SetName(string newPinPairName)
    {
        // Changes only the local name. That name feeds GetScopeExpression and any later
        // RegisterObjectInConstraintsData call.
        pinPairName = newPinPairName;
    }

    public override string GetScopeExpression()
    {
        return AdaptersUtils.RuleScopesNamesUtils.ForPinPair(pinPairName);
    }

    public override void RegisterObjectInConstraintsData()
    {
        // The base class calls this before its writes, so the pin pair exists in the data with its
        // current name and source flag.
        ConstraintsDataEditor.AddConstraintPinPairIfDoesNotExist(ObjectId, pinPairName, isSource);
    }

    public bool IsSource()
    {
        return isSource;
    }

    public void SetIsSource(bool newIsSource)
    {
        // The local flag changes only when the editor reports a change, which keeps the adapter
        // and the data in agreement.
        if (ConstraintsDataEditor.SetPinPairIsSource(ObjectId, newIsSource))
        {
            RegisterConstraintsDataChange();
            isSource = newIsSource;
        }
    }

    public string GetPrimitiveUniqueId(int index)
    {
        return primitivesUniqueIds[index];
    }

    public int GetPrimitiveUniqueIdCount()
    {
        return primitivesUniqueIds.Count;
    }

    public void AddConstraintxSignalClass(ConstraintxSignalClassAdapter constraintxSignalClassAdapter)
    {
        constraintxSignalClassAdapters.Add(constraintxSignalClassAdapter);
    }

    public void RemoveConstraintxSignalClass(ConstraintxSignalClassAdapter constraintxSignalClassAdapter)
    {
        constraintxSignalClassAdapters.Remove(constraintxSignalClassAdapter);
    }

    public void ClearAssociationsWithxSignalClasses()
    {
        // Each linked class first drops its reference to this pin pair, and then this side's list
        // is emptied, which removes the link from both ends.
        constraintxSignalClassAdapters.ForEach(constraintxSignalClassAdapter =>
            constraintxSignalClassAdapter.RemoveConstraintPinPair(this));
        constraintxSignalClassAdapters.Clear();
    }

    /// <summary>
    /// Net links are held only in this local list and are not written to the constraints data.
    /// </summary>
    public void AddConstraintxNetAdapter(ConstraintxNetAdapter constraintxNetAdapter)
    {
        constraintxNetAdapters.Add(constraintxNetAdapter);
    }

    public void RemoveConstraintxNetAdapter(ConstraintxNetAdapter constraintxNetAdapter)
    {
        constraintxNetAdapters.Remove(constraintxNetAdapter);
    }

    private readonly IReadOnlyList<string> primitivesUniqueIds;

    private string pinPairName;
    
    private bool isSource;

    private readonly List<ConstraintxSignalClassAdapter> constraintxSignalClassAdapters = new();
    private readonly List<ConstraintxNetAdapter> constraintxNetAdapters = new();
}
