using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A harness project: a project whose flattened design is its harness document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessProject
    {
        /// <summary>
        /// Null when the project has no compiled harness design.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_HarnessDocumentFlattened();
    }
}
