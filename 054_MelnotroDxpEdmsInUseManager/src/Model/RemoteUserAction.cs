namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// Action performed by one of the users. Needed for document edit warning level
    /// the warning is triggered only when documentRemoteUser.RemoteUserAction == Edit
    /// </summary>
    public enum RemoteUserAction : int
    {
        /// <summary>
        /// Numbers are implicit (View 0, Edit 1); EdmsInUseUserState casts them to the host enum,
        /// so do not reorder.
        /// </summary>
        View,
        Edit,
    }
}
