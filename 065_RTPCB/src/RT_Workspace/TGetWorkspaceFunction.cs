/*
 * Parameterless delegate returning an IWorkspace as a COM interface pointer.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace;

[return: MarshalAs(UnmanagedType.Interface)]
public delegate IWorkspace TGetWorkspaceFunction();
