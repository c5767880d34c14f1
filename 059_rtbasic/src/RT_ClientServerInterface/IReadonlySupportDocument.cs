using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Host interface IReadonlySupportDocument: a document that can be set read-only (its edits and
    /// saves refused while the flag is set).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReadonlySupportDocument
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetReadOnly();
        void SetReadOnly([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
