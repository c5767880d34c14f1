using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on an asynchronous file result given as an argument.
    /// </summary>
    public static class IEDM_AsyncFileResultHelper
    {
        public static IEDM_FileResult GetResult(IEDM_AsyncFileResult result) => result.GetResult();
    }
}
