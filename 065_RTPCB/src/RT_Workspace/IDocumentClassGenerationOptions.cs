using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDocumentClassGenerationOptions: the class generation options of one
    /// document of a project (component classes and rooms, its net class scope, class clusters).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentClassGenerationOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCompClassAutoEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCompClassAutoRoomEnabled();
        TDocAutoNetClassScope GetNetClassAutoScope();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGenerateClassCluster();
    }
}
