using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The macro manager as the schematic's interactive commands use it: a record with its
    /// description, and a poke that lets a macro being played back go on to its next record.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMacroManager2 : IMacroManager
    {
        void AddRecordEx([In, MarshalAs(UnmanagedType.BStr)] string argModuleName, [In, MarshalAs(UnmanagedType.BStr)] string argCommand, [In, MarshalAs(UnmanagedType.BStr)] string argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argDescription);

        void Poke();
    }
}
