/*
 * Gives read-only access to a wrapped DesignatorRecord: its logical and physical designators, part
 * ID, channel, document name, unique ID and physical-lock flag. Nothing in this adapter changes
 * the record.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DesignatorRecordAdapter : BaseAdapter, IDesignatorRecord
    {
        public DesignatorRecordAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private DesignatorRecord AdaptedObject => GetAdaptedObject<DesignatorRecord>();

        /// <summary>
        /// The wrapped record's hash code serves as the object address, widened to nint.
        /// </summary>
        public nint DM_ObjectAddress() => AdaptedObject.GetHashCode();
        public string GetChannelName() => AdaptedObject.ChannelName;
        public string GetDocumentName() => AdaptedObject.DocumentName;
        public string GetLogicalDesignator() => AdaptedObject.LogicalDesignator;
        public int GetLogicalPartID() => AdaptedObject.LogicalPartID;
        public string GetPhysicalDesignator() => AdaptedObject.PhysicalDesignator;
        public bool GetPhysicalDesignatorLocked() => AdaptedObject.PhysicalDesignatorLocked;
        public string GetUniqueID() => AdaptedObject.UniqueID;
    }
}
