/*
 * IUnknown-based COM contract that takes IOutputer configurations and runs them for a
 * TOutputResult. It reports the last result, and writes the last output file names into a
 * caller-supplied IStrings.
 */
using RT_CommonInterfaces;
using System.Runtime.InteropServices;
namespace RT_Workspace
{
    [Guid("34D3CBA5-1DEF-4BD3-8A56-06F6FD9682C4"), ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOutputRunner
    {
        void AddOutputConfiguration([MarshalAs(UnmanagedType.Interface)] IOutputer argOutputConfiguration);

        TOutputResult GetLastRunResult();

        TOutputResult Run();

        void GetLastOutputFileNames([MarshalAs(UnmanagedType.Interface)] IStrings argStrings);
    }
}
