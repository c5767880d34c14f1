using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.SystemOptions
{
    /// <summary>
    ///  [obsolete interface] represents system options
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("711880F5-B9CE-4A7D-8781-7067FAF14325")]
    public interface IPCBDM_SystemOptions
    {
        /// <summary>
        ///  [obsolete function] returns Directory where the mesh is saved.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string? GetProperty_MeshDirectory();

        /// <summary>
        ///  [obsolete function] returns Number of meshes preserved. Default 1. - 0 will always delete
        /// </summary>
        int GetProperty_KeepMeshUntil();
        /// <summary>
        /// The flag tells whether the folder value was empty, not only wrong.
        /// </summary>
        void DisplayInvalidMeshDirWarning([MarshalAs(UnmanagedType.I1)] bool argFolderValueIsEmpty);
    }
}
