/*
 * An object class whose members are differential pair adapters, with directive ownership inherited
 * from its base and a rule scope that names the class.
 */
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public sealed class DifferentialPairClassAdapter : DirectiveOwnedObjectClassAdapter, IDifferentialPairClass
{
    public DifferentialPairClassAdapter(Layer3Id id, string name, DocumentFlattenedAdapter ownerDocument, bool isSchematicLessAdapter)
        : base(id, name, ownerDocument, isSchematicLessAdapter)
    {
    }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eDifferentialPairClass;
    }

    public void AddDifferentialPair(DifferentialPairAdapter differentialPair, string differentialPairName)
    {
        // The result of AddMember is ignored, so a refused pair is dropped silently.
        AddMember(differentialPair, differentialPairName);
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdDifferentialPairClass;
    }

    /// <summary>
    /// A class named DP1 gives InDifferentialPairClass('DP1'). The name is inserted as it stands.
    /// </summary>
    public override string GetRuleScope()
    {
        return $"InDifferentialPairClass('{Name}')";
    }
}
