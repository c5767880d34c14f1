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
    }
}
