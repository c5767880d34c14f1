namespace Rt_EDMS
{
    /// <summary>
    /// What a user does with a document (part 054's RemoteUserAction keeps the same numbers).
    /// </summary>
    public enum TEDMS_InUseUserAction
    {
        View = 0,
        Edit = 1,
    }
}
