/*
 * Manages a list of ICustomPage objects through a count, indexed access, clearing, adding and a
 * factory for new pages. It writes the list to options storage, and reads it back, under a section
 * name given by the caller.
 */
using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [Guid("e6fed4d2-c7cf-4395-bdc0-c63e36ee027b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomPageList
    {
        int GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomPage GetItem(int argIndex);

        void Clear();

        int Add([In][MarshalAs(UnmanagedType.Interface)] ICustomPage argItem);

        void ExportToOptions(
            [In][MarshalAs(UnmanagedType.Interface)] IOptionsWriter argWriter,
            [In][MarshalAs(UnmanagedType.BStr)] string argSection);

        void ImportFromOptions(
            [In][MarshalAs(UnmanagedType.Interface)] IOptionsReader argReader,
            [In][MarshalAs(UnmanagedType.BStr)] string argSection);

        [return: MarshalAs(UnmanagedType.Interface)]
        ICustomPage CreatePage();
    }
}
