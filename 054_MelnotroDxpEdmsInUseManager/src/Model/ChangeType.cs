using System;

namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// Information about what may be changed on document or project after push notification.
    /// Used by HandleProjectPushNotification
    /// </summary>
    [Flags]
    public enum ChangeType : int
    {
        /// <summary>
        /// Flags; combine with bitwise OR and test each bit separately. Bit value 1 is unused.
        /// </summary>
        None = 0,

        ConflictEditorAppeared = 0b_0000000000000000_00000000_00000010,
        UsersChanged = 0b_0000000000000000_00000000_00000100,
        ProjectVcsRevisionChanged = 0b_0000000000000000_00000000_00001000,
    }
}
