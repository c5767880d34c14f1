using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The client's detection of documents changed outside the program: while ignored, files the
    /// program itself rewrites are not reported as changed outside.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClientAPI_OutsideChangesDetection
    {
        void BeginIgnoreOutsideChanges();

        void EndIgnoreOutsideChanges();
    }
}
