using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace DMObjectInteraction.Interfaces
{
    /// <summary>
    /// One parameter change of a component, as an engineering change order carries it: the
    /// parameter on the component to change and the one it takes its value from (either may be
    /// null when the parameter is added or removed).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentParametersChange
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter GetTargetParameter();
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter GetReferenceParameter();
    }
}
