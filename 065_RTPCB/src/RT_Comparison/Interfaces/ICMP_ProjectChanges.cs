/*
 * Gives COM callers a base project path, a project path and one ICMP_DocumentChanges per index up
 * to GetDocumentsChangesCount. It exposes only getters.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("EC3489F1-F4F2-497F-BA72-8400B46777D4")]
public interface ICMP_ProjectChanges
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetBaseProjectPath();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProjectPath();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_DocumentChanges GetDocumentsChanges(int argIndex);
    int GetDocumentsChangesCount();
}
