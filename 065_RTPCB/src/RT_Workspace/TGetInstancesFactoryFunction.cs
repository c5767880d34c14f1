/*
 * Parameterless delegate returning an IInstancesFactory as a COM interface pointer.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace;

[return: MarshalAs(UnmanagedType.Interface)]
public delegate IInstancesFactory TGetInstancesFactoryFunction();
