/*
 * Models an xNet class as an object class whose members are xNet adapters. It reports the
 * exNetClass type and kind, and it scopes rules as InxNetClass('name').
 */
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class XNetClassAdapter : ObjectClassAdapter, IxNetClass
    {
        public XNetClassAdapter(SignalCreator.Model.Layer3Id id, string name, DocumentFlattenedAdapter ownerDocument)
            : base(id, name, ownerDocument, true)
        {
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.exNetClass;
        }

        public void AddxNet(XNetAdapter xNet, string xNetName)
        {
            AddMember(xNet, xNetName);
        }

        /// <summary>
        /// Two members also match when their xNet names agree without regard to case, in addition
        /// to the base equality.
        /// </summary>
        protected override bool MemberEquals(BaseAdapter obj1, BaseAdapter obj2)
        {
            var xNet1 = obj1 as XNetAdapter;
            var xNet2 = obj2 as XNetAdapter;

            return base.MemberEquals(obj1, obj2) || string.Equals(xNet1?.DM_Name(), xNet2?.DM_Name(),
                StringComparison.OrdinalIgnoreCase);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdxNetClass;
        }

        public override string GetRuleScope() => $"InxNetClass('{Name}')";
    }
}
