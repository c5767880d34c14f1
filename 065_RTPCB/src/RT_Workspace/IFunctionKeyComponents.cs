using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IFunctionKeyComponents: a function's key components, per implementation
    /// document.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFunctionKeyComponents
    {
        /// <summary>Null when the document holds none of the function's key components.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocumentKeyComponents DM_GetKeyComponentByDocumentPath([MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
    }
}
