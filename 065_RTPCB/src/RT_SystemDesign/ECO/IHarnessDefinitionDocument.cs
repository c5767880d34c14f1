/*
 * Declares a COM interface listing harness definitions by count and index, with
 * DM_HarnessDefinitions returning each as an IDM_SystemDesignHarnessDefinition interface pointer.
 */
using RT_Workspace;
using System;
using System.Runtime.InteropServices;

namespace RT_SystemDesign.ECO;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("CB7A2339-1734-49B2-8EAC-2FF0AFEB48BB")]
public interface IHarnessDefinitionDocument
{
    int DM_HarnessDefinitionCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDM_SystemDesignHarnessDefinition DM_HarnessDefinitions(int argIndex);
}
