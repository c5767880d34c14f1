/*
 * Declares a COM factory interface whose single method hands out an IDifferenceService as a COM
 * interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Differences.Interfaces
{
    /// <summary>
    /// The Guid is the IID callers query for, so changing it breaks lookup of this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("00B080D4-1816-4CC7-B0D2-CCD872BB8C8C")]
    public interface IDifferenceServiceFactory
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDifferenceService GetDifferenceService();
    }
}
