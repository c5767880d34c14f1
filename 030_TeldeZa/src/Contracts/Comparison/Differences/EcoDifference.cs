using Differences.Interfaces;
using RT_Workspace;

namespace TeldeZa.Contracts.Comparison.Differences;

/// <summary>
/// One difference recorded by <see cref="EcoDifferenceManager"/>: its kind, the object on each
/// side (null for the side where it is missing) and, for an extra member, the parents.
/// </summary>
public class EcoDifference : IDifference
{
    private readonly TDifferenceKind kind;
    private readonly IDMObject object1;
    private readonly IDMObject object2;
    private readonly IDMObject parent1;
    private readonly IDMObject parent2;
    private TSynchronizeDecision decision;

    public EcoDifference(TDifferenceKind kind, IDMObject object1, IDMObject object2, IDMObject parent1 = null, IDMObject parent2 = null)
    {
        this.kind = kind;
        this.object1 = object1;
        this.object2 = object2;
        this.parent1 = parent1;
        this.parent2 = parent2;
    }

    public IntPtr ObjectAdress() => throw new NotImplementedException("ObjectAdress");

    public TWorkspaceObjectId GetObjectKind() => (object1 ?? object2).DM_ObjectKind();

    public TDifferenceKind GetDifferenceKind() => kind;

    /// <summary>The kind and the long descriptor of the object, from the second side when it is there.</summary>
    public string GetState_TreeDescriptorString() => $"{kind}: {(object2 ?? object1).DM_LongDescriptorString()}";

    public TSynchronizeDecision GetSynchronizeDecision() => decision;

    public void SetSynchronizeDecision(TSynchronizeDecision argValue) => decision = argValue;

    public void DoCrossProbe() => throw new NotImplementedException("DoCrossProbe");

    public int GetImageIndex() => throw new NotImplementedException("GetImageIndex");

    public IDMObject GetObject1() => object1;

    public IDMObject GetObject2() => object2;

    public IDMObject GetParentOfObject1() => parent1;

    public IDMObject GetParentOfObject2() => parent2;

    public bool DoEcoAction(TECO_Mode argMode) => throw new NotImplementedException("DoEcoAction");
}
