/*
 * Declares a COM interface offering harness project name and designator strings fetched by index
 * alongside Get_HarnessProjectsCount, a single Get_MbsDocument string, and Get_ListPair objects
 * marshalled as untyped interface pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SystemDesign.ECO;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DC0D7A2B-DF0B-42AC-A10F-72DF9FE34E0B")]
public interface IMatchedComponentsContainer
{
    int Get_HarnessProjectsCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_HarnessProjectName(int argIndex);
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_HarnessDesignators(int argIndex);
    [return: MarshalAs(UnmanagedType.BStr)]
    string Get_MbsDocument();
    [return: MarshalAs(UnmanagedType.Interface)]
    object Get_ListPair(int argIndex);
}
