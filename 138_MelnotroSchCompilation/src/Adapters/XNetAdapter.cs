/*
 * Models an xNet as an object class whose members are net adapters. It reports the exNet object
 * type and the xNet workspace kind, and it builds rule scopes in the form InxNet('name').
 */
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class XNetAdapter : ObjectClassAdapter, Sch.Interfaces.Compilation.DDM.IDDMxNet
    {
        public XNetAdapter(SignalCreator.Model.Layer3Id id, string name, DocumentFlattenedAdapter ownerDocument)
            : base(id, name, ownerDocument, true)
        {
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.exNet;
        }

        public void AddNet(NetAdapter net, string netName)
        {
            AddMember(net, netName);
        }

        /// <summary>
        /// Widens the base member equality so that two nets also match when their full net names
        /// agree without regard to case: "VCC" and "vcc" count as the same member.
        /// </summary>
        protected override bool MemberEquals(BaseAdapter obj1, BaseAdapter obj2)
        {
            var net1 = obj1 as NetAdapter;
            var net2 = obj2 as NetAdapter;

            return base.MemberEquals(obj1, obj2) || string.Equals(net1?.DM_FullNetName(), net2?.DM_FullNetName(),
                StringComparison.OrdinalIgnoreCase);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdxNet;
        }

        public override string GetRuleScope() => $"InxNet('{Name}')";
    }
}
