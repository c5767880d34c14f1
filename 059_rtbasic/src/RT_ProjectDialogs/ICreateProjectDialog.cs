/*
 * Declares a COM contract for a project-creation dialog whose single Run call takes a parameter
 * string by reference and a 64-bit elapsed time, and hands back a description, two interface lists
 * and a duration through out parameters.
 */
using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F98FAD71-DD16-4A98-84EB-C338A7D36CAC")]
    public interface ICreateProjectDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run(
            [MarshalAs(UnmanagedType.BStr)] ref string argParameters,
            [In] long argOpenElapsedTime,
            [MarshalAs(UnmanagedType.BStr)] out string argDescription,
            [MarshalAs(UnmanagedType.Interface)] out IInterfaces argParameterList,
            [MarshalAs(UnmanagedType.Interface)] out IInterfaces argProjectAclList,
            out long argValidateDuration);
    }
}
