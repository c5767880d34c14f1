using System;


namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// A DocumentSCH instance used to compile a RoomSCH which is not actually in the project.
    /// </summary>
    internal class DocumentSCHTemporary : DocumentSCH
    {
        /// <summary>
        /// Has no owning project. The room name serves as both the physical room and the instance
        /// name.
        /// </summary>
        public DocumentSCHTemporary(String aFileName, String aPhysicalRoomName): base(null, aFileName)
        {
            PhysicalRoomName = aPhysicalRoomName;
            PhysicalInstanceName = aPhysicalRoomName;
        }

        /// <summary>
        /// Overriding keeps the base removal from running for a document outside the project.
        /// </summary>
        public override void RemoveViolationsForDocument()
        {
            // nothing to do here
        }
    }
}
