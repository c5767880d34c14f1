/*
 * Models an xSignal class as an object class whose members are pin pairs. It reports the
 * exSignalClass type and kind, and it scopes rules as InxSignalClass('name').
 */
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class XSignalClassAdapter : ObjectClassAdapter, IxSignalClass
    {
        public XSignalClassAdapter(SignalCreator.Model.Layer3Id id, string name, DocumentFlattenedAdapter ownerDocument)
            : base(id, name, ownerDocument, true)
        {
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.exSignalClass;
        }

        public void AddPinPair(PinPairAdapter pinPair, string pinPairName)
        {
            AddMember(pinPair, pinPairName);
        }

        /// <summary>
        /// Besides the base equality, two pin pairs match when their names agree without regard to
        /// case, so adding one under a differently cased name counts as the same member.
        /// </summary>
        protected override bool MemberEquals(BaseAdapter obj1, BaseAdapter obj2)
        {
            var pin1 = obj1 as PinPairAdapter;
            var pin2 = obj2 as PinPairAdapter;

            return base.MemberEquals(obj1, obj2) || string.Equals(pin1?.DM_Name(), pin2?.DM_Name(),
                StringComparison.OrdinalIgnoreCase);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdxSignalClass;
        }

        public override string GetRuleScope() => $"InxSignalClass('{Name}')";
    }
}
