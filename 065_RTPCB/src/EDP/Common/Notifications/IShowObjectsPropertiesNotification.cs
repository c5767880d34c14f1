/*
 * Declares a COM notification, derived from INotification, whose one added method returns view
 * parameters as a string.
 */
using System;
using System.Runtime.InteropServices;

namespace EDP.Common.Notifications
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("0E7AF13A-0D43-4DEE-BB44-5B4051169250")]
    public interface IShowObjectsPropertiesNotification : RT_ClientServerInterface.INotification
    {
        /// <summary>
        /// The string comes back as a BSTR, which the interop marshaler converts and frees.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_ViewParameters();
    }
}
