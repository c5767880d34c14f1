using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A step of a login to the enterprise server, passed to IEDMS_LoginToServerProgressHandler.
    /// </summary>
    public enum TDXPServerLoginEventType
    {
        edprLoggingIn,
    }
}
