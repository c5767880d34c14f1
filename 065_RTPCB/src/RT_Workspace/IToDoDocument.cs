using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The host's interface of the document that shows a project's to-do list (written from 167, which implements it).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IToDoDocument
    {
        void ToDo_ScanBegin();

        void ToDo_ScanEnd();

        int ToDo_GetCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string ToDo_GetItem(int argIndex);
    }
}
