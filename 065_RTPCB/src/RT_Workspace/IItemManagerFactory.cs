/*
 * Declares a COM interface, identified by a fixed GUID, with a single method that takes a project,
 * a document and a BSTR parameter string and returns nothing.
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_Workspace
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1147887E-9697-426E-9CB7-CD433EA01223")]
    public interface IItemManagerFactory
    {
        void RunItemManagerSilently(
            [In, MarshalAs(UnmanagedType.Interface)] IProject argProject,
            [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
            [In, MarshalAs(UnmanagedType.BStr)] System.String argParameters);
    }
}
