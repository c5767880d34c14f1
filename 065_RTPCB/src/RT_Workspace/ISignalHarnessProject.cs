using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A project that holds signal harness definitions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISignalHarnessProject : IProject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IHarnessDefinitionList DM_GetHarnessDefinitionList();
    }
}
