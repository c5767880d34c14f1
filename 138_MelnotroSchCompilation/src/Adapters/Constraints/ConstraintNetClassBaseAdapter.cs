/*
 * Models a net class: a named set of net adapters, possibly predefined, with a constraint domain,
 * held in the base class's ConstraintObjectAdapters. Registration adds the class with its name,
 * its domain and a lazily read list of member net ids, and registers each member only when the
 * class was newly added. Domain changes go through the editor first. The overrides give the base
 * class the net-specific type check and the add and remove calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public abstract class ConstraintNetClassBaseAdapter : ConstraintClassAdapter, ISchConstraintNetClass
{
    private TConstraintDomain domain;

    protected ConstraintNetClassBaseAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string netClassName,
        TConstraintDomain domain,
        bool isPredefined)
        : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, netClassName, isPredefined)
    {
        this.domain = domain;
    }

    public override void RegisterObjectInConstraintsData()
    {
        // GetConstraintNetsIds is passed as a method group, not as its result, so the editor
        // decides when to read the member ids.
        if (ConstraintsDataEditor.AddConstraintNetClassIfDoesNotExist(
            ObjectId,
            GetName(),
            domain,
            GetConstraintNetsIds))
        {
            ConstraintObjectAdapters.ForEach(constraintNetAdapter => constraintNetAdapter.RegisterObjectInConstraintsData());
        }
    }

    public TConstraintDomain GetDomain()
    {
        return domain;
    }

    public override string GetScopeExpression()
    {
        // A predefined class scopes to the literal All instead of its name; every other class uses
        // the name-based expression.
        if (IsPredefined())
        {
            return "All";
        }

        return AdaptersUtils.RuleScopesNamesUtils.ForNetClass(GetName());
    }

    public override uint GetMatrixItemType()
    {
        return 2;
    }

    /// <summary>
    /// The field changes only when the editor accepts the value; on false the old domain stays.
    /// </summary>
    public bool SetDomain(TConstraintDomain value)
    {
        if (ConstraintsDataEditor.SetConstraintNetClassDomain(ObjectId, value))
        {
            domain = value;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Changes only the local collection; it calls no editor method.
    /// </summary>
    public void AddConstraintNet(ConstraintNetAdapter constraintNetAdapter)
    {
        ConstraintObjectAdapters.Add(constraintNetAdapter);
    }

    public void RemoveConstraintNet(ConstraintNetAdapter constraintNetAdapter)
    {
        ConstraintObjectAdapters.Remove(constraintNetAdapter);
    }

    protected override bool IsAdapterOfCorrectType(ISchConstraintObject constraintObject, out ConstraintObjectAdapter constraintObjectAdapter)
    {
        if (constraintObject is ConstraintNetAdapter constraintNetAdapter)
        {
            constraintObjectAdapter = constraintNetAdapter;
            return true;
        }

        constraintObjectAdapter = null;
        return false;
    }

    protected override bool TryAddObjectToConstraintClass(Guid constraintObjectId)
    {
        return ConstraintsDataEditor.AddNetToNetClass(ObjectId, constraintObjectId);
    }

    protected override bool TryRemoveObjectFromConstraintClass(Guid constraintObjectId)
    {
        return ConstraintsDataEditor.RemoveNetFromNetClass(ObjectId, constraintObjectId);
    }

    private IEnumerable<Guid> GetConstraintNetsIds()
    {
        return ConstraintObjectAdapters
            .Where(constraintObjectAdapter => constraintObjectAdapter is ConstraintNetAdapter)
            .Select(constraintObjectAdapter => constraintObjectAdapter.ObjectId);
    }
}
