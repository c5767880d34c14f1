using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// Host interface IMemoryMappedFile (implemented by the schematic data model's MemoryFileWrapper).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMemoryMappedFile
    {
        void Close();
        void Dispose();
        string GetName();
    }
}
