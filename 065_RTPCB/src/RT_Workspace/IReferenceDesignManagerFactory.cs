using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IReferenceDesignManagerFactory: what the reference design manager's assembly
    /// makes (its Melnotro.ReferenceDesignManager.Factory, created by name): the reference design manager.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceDesignManagerFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IReferenceDesignManager CreateReferenceDesignManager();
    }
}
