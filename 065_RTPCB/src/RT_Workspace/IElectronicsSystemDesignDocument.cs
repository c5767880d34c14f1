using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IElectronicsSystemDesignDocument: a project's electronics system design
    /// document.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IElectronicsSystemDesignDocument : IDocument
    {
        int DM_FunctionsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IFunction DM_Function(int argIndex);
        int DM_InterfacesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDMInterface DM_Interface(int argIndex);
        /// <summary>The system design document this document belongs to.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_EdbParent();
        int DM_ImplementationDocumentsCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument DM_ImplementationDocument(int argIndex);
        /// <summary>The editor object associated under the tag with the design object the query finds; null for none.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ClientServerInterface.RT_EDPMultiGraphicalObject EDP_GetAssociatedObject([MarshalAs(UnmanagedType.BStr)] string argTag, SCIObjectQuery argQuery);
        /// <summary>The functions directly connected to the editor object of the handle, as shown.</summary>
        string[] Functions_FindConnectedObjectDisplayStrings([MarshalAs(UnmanagedType.BStr)] string argHandle);
        /// <summary>All functions connected to the editor object of the handle, as shown.</summary>
        string[] Functions_FindAllConnectedObjectDisplayStrings([MarshalAs(UnmanagedType.BStr)] string argHandle);
    }
}
