namespace Rt_EDMS
{
    /// <summary>
    /// What a search of the vault's folders takes in besides the user's folders (a set of flags,
    /// passed as a number): the system folders.
    /// </summary>
    public enum TEDMS_ULBSearchFlags
    {
        EDMS_ULB_SEARCH_FLG_SYSTEM = 1,
    }
}
