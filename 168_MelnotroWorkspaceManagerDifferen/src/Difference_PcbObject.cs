/*
 * Changed-object difference for PCB objects that takes its icon and both side descriptors from
 * each object's PCB entity. The icon comes only from side 1's entity and otherwise falls back to
 * the base icon. Each descriptor is the state string of that side's PCB object id. The entity
 * identifier follows after a space when it is non-empty. A side without an object or entity yields
 * an empty descriptor.
 */
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences
{
    internal class Difference_PcbObject : ChangedObjectDifference
    {
        public Difference_PcbObject(IDocument aOwnerDocument, TDifferenceKind aDifferenceKind, IDocument aDocument1, IDocument aDocument2, IDMObject aObjectInDocument1, IDMObject aObjectInDocument2) : base(aOwnerDocument, aDifferenceKind, aDocument1, aDocument2, aObjectInDocument1, aObjectInDocument2)
        {
        }

        public override int GetImageIndex_Impl()
        {
            // The base image index is computed only when side 1 has no PCB entity; side 2 is never
            // consulted for the icon.
            if (!(ObjectInDocument1 is null) && ObjectInDocument1.HasPcbEntity())
            {
                return ObjectInDocument1.PcbEntity_ObjectId().GetImageIndexFromPcbObject();
            }

            return base.GetImageIndex_Impl();
        }

        protected override string ObjectDescriptor1()
        {
            // Starts empty so that a missing object or entity returns "" rather than the base
            // descriptor.
            var lDescriptor = string.Empty;

            if (!(ObjectInDocument1 is null) && ObjectInDocument1.HasPcbEntity())
            {
                lDescriptor = EDP.RtPcbUtils.GetStateString_PcbObjectId(ObjectInDocument1.PcbEntity_ObjectId());
                var lIdentifier = ObjectInDocument1.PcbEntity_Identifier();
                // Null and empty identifiers both leave the bare state string; for example, state
                // string S and identifier "U1" give "S U1".
                if (!string.IsNullOrEmpty(lIdentifier))
                {
                    lDescriptor += " " + lIdentifier;
                }
            }

            return lDescriptor;
        }

        protected override string ObjectDescriptor2()
        {
            var lDescriptor = string.Empty;

            // Side 2 follows the same rule independently, so one side may have text while the
            // other is empty.
            if (!(ObjectInDocument2 is null) && ObjectInDocument2.HasPcbEntity())
            {
                lDescriptor = EDP.RtPcbUtils.GetStateString_PcbObjectId(ObjectInDocument2.PcbEntity_ObjectId());
                var lIdentifier = ObjectInDocument2.PcbEntity_Identifier();
                if (!string.IsNullOrEmpty(lIdentifier))
                {
                    lDescriptor += " " + lIdentifier;
                }
            }

            return lDescriptor;
        }
    }
}
