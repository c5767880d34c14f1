/*
 * Represents one differential pair, made of a name plus a positive and a negative net adapter, and
 * mirrors its edits into the shared constraints data. Reads come straight from the fields. The
 * name changes only when the editor accepts it, while a net setter replaces its field and then
 * passes both net ids to the editor. Registration adds the pair if it is absent and then registers
 * its nets, so a new pair and its nets reach the shared data together.
 */
using System;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public abstract class ConstraintDifferentialPairBaseAdapter : ConstraintObjectAdapter, ISchConstraintDifferentialPair
{
    private string name;
    private ConstraintNetAdapter positiveConstraintNetAdapter;
    private ConstraintNetAdapter negativeConstraintNetAdapter;

    protected ConstraintDifferentialPairBaseAdapter(
        Guid objectId,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        string name,
        ConstraintNetAdapter positiveConstraintNetAdapter,
        ConstraintNetAdapter negativeConstraintNetAdapter)
        : base(objectId, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange)
    {
        this.name = name;
        this.positiveConstraintNetAdapter = positiveConstraintNetAdapter;
        this.negativeConstraintNetAdapter = negativeConstraintNetAdapter;
    }

    /// <summary>
    /// A constant per adapter kind: the net, net class, pair and pair class adapters return 1, 2, 3
    /// and 4.
    /// </summary>
    public override uint GetMatrixItemType()
    {
        return 3;
    }

    public override void RegisterObjectInConstraintsData()
    {
        var addedConstraintDifferentialPair = ConstraintsDataEditor.AddConstraintDifferentialPairIfDoesNotExist(
            ObjectId,
            name,
            GetPositiveConstraintNetId(),
            GetNegativeConstraintNetId());

        // A null result means the pair was already stored, so its nets are left alone; only a
        // newly added pair registers its nets, and a null net is skipped.
        if (addedConstraintDifferentialPair is not null)
        {
            positiveConstraintNetAdapter?.RegisterObjectInConstraintsData();
            negativeConstraintNetAdapter?.RegisterObjectInConstraintsData();
        }
    }

    public override string GetName()
    {
        return name;
    }

    /// <summary>
    /// Returns the editor's answer; on false the old name stays and no change is reported. The
    /// scope expression is built from the name, so a rename changes it too.
    /// </summary>
    public bool SetName(string newName)
    {
        if (ConstraintsDataEditor.SetDifferentialPairName(ObjectId, newName))
        {
            name = newName;
            RegisterConstraintsDataChange();

            return true;
        }

        return false;
    }

    public override string GetScopeExpression()
    {
        return AdaptersUtils.RuleScopesNamesUtils.ForDifferentialPair(name);
    }

    public ISchConstraintNet GetPositiveConstraintNet()
    {
        return positiveConstraintNetAdapter;
    }

    public ISchConstraintNet GetNegativeConstraintNet()
    {
        return negativeConstraintNetAdapter;
    }

    public void SetPositiveConstraintNet(ISchConstraintNet constraintNet)
    {
        if (constraintNet is ConstraintNetAdapter adapter)
        {
            positiveConstraintNetAdapter = adapter;
            // A pair already in the shared data takes the new net there too, registered as its
            // nets are; one not yet there takes it when it is registered.
            if (ConstraintsDataEditor.SetDifferentialPairNets(ObjectId, GetPositiveConstraintNetId(), GetNegativeConstraintNetId()))
            {
                adapter.RegisterObjectInConstraintsData();
            }
            // The change is reported in both cases, since the local net field has changed either
            // way.
            RegisterConstraintsDataChange();
        }
    }

    public void SetNegativeConstraintNet(ISchConstraintNet constraintNet)
    {
        if (constraintNet is ConstraintNetAdapter adapter)
        {
            negativeConstraintNetAdapter = adapter;
            if (ConstraintsDataEditor.SetDifferentialPairNets(ObjectId, GetPositiveConstraintNetId(), GetNegativeConstraintNetId()))
            {
                adapter.RegisterObjectInConstraintsData();
            }
            RegisterConstraintsDataChange();
        }
    }

    /// <summary>
    /// A missing net is passed as Guid.Empty, so the editor gets an id for both sides.
    /// </summary>
    private Guid GetPositiveConstraintNetId()
    {
        return positiveConstraintNetAdapter?.ObjectId ?? Guid.Empty;
    }

    private Guid GetNegativeConstraintNetId()
    {
        return negativeConstraintNetAdapter?.ObjectId ?? Guid.Empty;
    }
}
