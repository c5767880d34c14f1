using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDocumentKeyComponents: a function's key component in one implementation
    /// document: the parts assigned to it (of any project) and its index in the document's logical
    /// objects.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentKeyComponents
    {
        int DM_KeyComponentCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IProjectKeyComponent DM_GetKeyComponentAtIndex(int argIndex);
        int EDP_SubObjectsListIndex();
    }
}
