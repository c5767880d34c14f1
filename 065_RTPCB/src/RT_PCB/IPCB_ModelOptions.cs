/*
 * Exposes the model search path query and a mesh directory string with its getter and setter over
 * an IUnknown COM interface.
 */
namespace RT_PCB
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("8C9524A8-7F4B-4ED6-84E9-4EBE33B3B3EA")]
    public interface IPCB_ModelOptions
    {
        /// <summary>
        /// The IProject and both IPCB_WideStrings arguments are interface pointers with no [In]
        /// attribute.
        /// </summary>
        void GetSearchPaths([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_Workspace.IProject argProject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WideStrings argbsoluteSearchPaths, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WideStrings argUnusedPaths);
        /// <summary>
        /// No MarshalAs is given, so default interop string marshalling applies to this return and
        /// to the setter's argument.
        /// </summary>
        string GetState_MeshDirectory();
        void SetState_MeshDirectory([System.Runtime.InteropServices.In] string argValue);
    }
}
