/*
 * Thread choices: the calling thread, the main thread, or only if on the main thread.
 */
namespace Melnotro.Sch.Base.Utils
{
    #region Namespace enums

    public enum ExecutionContext
    {
        OnCallingThread,
        OnMainThread,
        OnlyIfOnMainThread,
    }

    #endregion
}
