using System.Runtime.InteropServices;
using Rt_Schematic;
using RT_Workspace;

namespace WS_Interfaces
{
    /// <summary>
    /// The workspace manager's own view of a project: the project interface plus what only the
    /// workspace manager and its clients call on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_Project : IProject, IDMObject
    {
        /// <summary>
        /// The human-readable id of the vault the project is released to.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VaultHRID();
        /// <summary>
        /// The schematic library that holds the project's variant components.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Lib VariantSchLibrary();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ActivateOnlineSynchronization([MarshalAs(UnmanagedType.BStr)] string argSubjectGUID);
    }
}
