using System.Runtime.InteropServices;
using rt_basic;

namespace RT_IntegratedLibrary;

/// <summary>
/// The sub-libraries of a library file (ISubLibraryData items).
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ISubLibraryDataList : IInterfaceList
{
   [return: MarshalAs(UnmanagedType.Interface)]
   ISubLibraryData GetSubLibraryData(int argIndex);
}
