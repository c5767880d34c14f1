/*
 * Declares two IUnknown-based COM interfaces. One is a factory that takes a logger and creates
 * stack walkers. The other is a list of stack-walker parameters that can only be appended to and
 * is read by count and index.
 */
using System.Runtime.InteropServices;
//===============================================================
namespace RT_ExceptionHandlingInterfaces;
//===============================================================

[ComVisible(true)]
[Guid("9AFBD6CE-B2F1-47DD-91A8-F0E2EC44EB18")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IExceptionHandlingFactory {

/// <summary>
/// The logger is passed as an interface pointer, and the factory declaration sets no order between
/// SetLogger and CreateStackWalker.
/// </summary>
void SetLogger([In, MarshalAs(UnmanagedType.Interface)] RT_LoggerInterfaces.ILogger argLogger);

[return: MarshalAs(UnmanagedType.Interface)]
    IStackWalker CreateStackWalker();

} // IExceptionHandlingFactory
//===============================================================

[ComVisible(true)]
[Guid("7C8AD11B-67E4-4993-A483-91B5099B145F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IStackWalkerParameterList {

int GetCount();
[return: MarshalAs(UnmanagedType.Interface)]
    IStackWalkerParameter GetParameter(int argIndex);
void AddParameter([In, MarshalAs(UnmanagedType.Interface)] IStackWalkerParameter argParameter);

} // IStackWalkerParameterList
//===============================================================
