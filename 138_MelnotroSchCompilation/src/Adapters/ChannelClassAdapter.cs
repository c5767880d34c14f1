/*
 * Represents a channel class whose members are physical document adapters, each added through the
 * base class's AddMember with a given name. The long descriptor wraps the base descriptor in
 * "Channel Class [...]", so a class named X yields the base text for X inside those brackets.
 */
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class ChannelClassAdapter : ObjectClassAdapter, IChannelClass, IObjectClass, IDMObject
    {
        public ChannelClassAdapter(Layer3Id id,string name, DocumentFlattenedAdapter ownerDocument)
            : base(id,name, ownerDocument)
        {
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.eChannelClass;
        }

        public void AddDocumentPhysical(DocumentPhysicalAdapter docPhysical, string docPhysicalName)
        {
            AddMember(docPhysical, docPhysicalName);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdChannelClass;
        }

        public override string DM_LongDescriptorString()
        {
            return "Channel Class [" + base.DM_LongDescriptorString() + "]";
        }
    }
}
