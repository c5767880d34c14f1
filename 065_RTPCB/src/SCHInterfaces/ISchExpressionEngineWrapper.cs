/*
 * Wraps a script expression engine behind a COM interface. Scripts are registered by name, an
 * object is set for checking, and a named function is called to get a one-byte boolean result.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchExpressionEngineWrapper: the schematic editor's script expression engine
    /// that filters test objects against.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchExpressionEngineWrapper
    {
        void AddScriptFunction([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argScript);
        void SetObjectToCheck(IGraphicalObject argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CallFunction([MarshalAs(UnmanagedType.BStr)] string argFuncName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseGlobalProjects(IServerDocument argResponsibleDocument);
        void ReleaseGlobalProjects();
        void Clear();
    }
}
