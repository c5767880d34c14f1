/*
 * Groups nets under a class name, built on the directive-owned class base. Nets are added with
 * AddNet, and two members count as equal when the base says so or when their full net names match
 * ignoring case. The class name is turned into an InNetClass rule scope.
 */
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public sealed class NetClassAdapter : DirectiveOwnedObjectClassAdapter, INetClass
{
    /// <summary>
    /// True when at least one directive owns this class.
    /// </summary>
    public bool ComesFromDirective => OwnerDirectives.Count > 0;

    public NetClassAdapter(Layer3Id id, string name, DocumentFlattenedAdapter ownerDocument, bool isSchematicLessAdapter)
        : base(id, name, ownerDocument, isSchematicLessAdapter)
    {
    }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eNetClass;
    }

    public void AddNet(NetAdapter net, string netName)
    {
        AddMember(net, netName);
    }

    /// <summary>
    /// Example: nets named "VCC" and "vcc" count as the same member.
    /// </summary>
    protected override bool MemberEquals(BaseAdapter? obj1, BaseAdapter? obj2)
    {
        var net1 = obj1 as NetAdapter;
        var net2 = obj2 as NetAdapter;

        return base.MemberEquals(obj1, obj2) || string.Equals(net1?.DM_FullNetName(), net2?.DM_FullNetName(),
            StringComparison.OrdinalIgnoreCase);
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdNetClass;
    }

    /// <summary>
    /// Example: a class named Power yields InNetClass('Power').
    /// </summary>
    public override string GetRuleScope()
    {
        return $"InNetClass('{Name}')";
    }
}
