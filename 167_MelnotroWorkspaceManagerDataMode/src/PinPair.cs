using System;
using RT_Workspace;


namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// A named pair of pins whose member primitives are held in PinPairPrimitives.
/// </summary>
internal class PinPair : Connective
{
    public PinPair(Connective aDocument) : base(aDocument)
    {
        ObjectKind = TWorkspaceObjectId.eIdPinPair;
        PinPairName = string.Empty;
        // The list is owned by this pin pair and starts with the capacity and growth values 10 and
        // 50.
        PinPairPrimitives = new(this, 10, 50);
    }

    protected override WS_Interfaces.IAdapter DoCreateAdapter()
    {
        return new PinPairAdapter(this);
    }

    protected override AbstractObject CreateThis(Connective aDocument)
    {
        return new PinPair(aDocument);
    }

    public override string GetState_TreeDescriptorString()
    {
        return GetState_ObjectKindString() + " " + PinPairName;
    }

    /// <summary>
    /// Retrieve the member Connective which corresponds to the specified index.
    /// </summary>
    /// <param name="index">
    /// Index of the member to retrieve.
    /// </param>
    /// <returns>
    /// ObjectInstance object, the member Connective.
    /// </returns>
    public override Connective GetMemberObject(int index)
    {
        // No range check here; an index outside 0..MemberCount()-1 fails in the list.
        return (Connective)PinPairPrimitives[index];
    }

    /// <summary>
    /// Retrieve the number of members belonging to this entity or component.
    /// </summary>
    /// <returns>
    /// Cardinal, the number of members.
    /// </returns>
    public override int MemberCount()
    {
        return PinPairPrimitives.Count;
    }

    /// <summary>
    /// Retrieve the list of primitive objects that form part of the pin pair.
    /// </summary>
    /// <returns>
    /// PrimitiveList, the list of primitive objects.
    /// </returns>
    public override ConnectiveList GetMemberList()
    {
        return PinPairPrimitives;
    }

    public string PinPairName { get; set; }

    public ConnectiveList PinPairPrimitives { get; private set; }

    /// <summary>
    /// Marks which end of the pair this is; nothing shown here reads it.
    /// </summary>
    public bool IsSource { get; set; }
}
