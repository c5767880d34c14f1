using System.Runtime.InteropServices;

namespace Rt_ConstraintsManager.Interfaces
{
    /// <summary>
    /// Host interface IConstraintsManagerServerDocumentBaseHelper: a constraints manager document
    /// (kinds CstrSCH, CstrPCB) telling the project it belongs to.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IConstraintsManagerServerDocumentBaseHelper
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOwnerProjectFullPath();
    }
}
