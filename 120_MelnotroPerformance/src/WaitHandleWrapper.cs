/*
 * Lets an existing OS handle be waited on; a raw handle is wrapped without ownership, so disposing
 * the wrapper does not close it.
 */
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Melnotro.Performance
{
    /// <summary>
    /// WaitHandle public constructor
    /// </summary>
    public sealed class WaitHandleWrapper : WaitHandle
    {
        public WaitHandleWrapper(nint handle)
        {
            SafeWaitHandle = new SafeWaitHandle(handle, false);
        }

        public WaitHandleWrapper(SafeWaitHandle handle)
        {
            SafeWaitHandle = handle;
        }
    }
}
