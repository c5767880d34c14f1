using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on an asynchronous vault result given as an argument.
    /// </summary>
    public static class IEDM_AsyncResultHelper
    {
        public static IEDM_AsyncContext GetContext(IEDM_AsyncResult result) => result.GetContext();

        public static IEDM_Result GetOutput(IEDM_AsyncResult result) => result.GetOutput();
    }
}
