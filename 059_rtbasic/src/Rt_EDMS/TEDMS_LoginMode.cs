using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// How IEDMS_UnifiedLoginFactory.UnifiedLogin signs in: with user name and password, or through
    /// the authentication service.
    /// </summary>
    public enum TEDMS_LoginMode
    {
        eEDMS_LoginMode_Legacy,
        eEDMS_LoginMode_Secure,
    }
}
