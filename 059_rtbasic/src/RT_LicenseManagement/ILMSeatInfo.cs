using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// One seat of a license.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILMSeatInfo
    {
    }
}
