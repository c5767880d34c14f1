using System.Runtime.InteropServices;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data's preview frame: the host hands it a released file of a vault's revision, or a
    /// file and the model in it, to preview.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEDesignData_PreviewFrame
    {
        [DispId(1980)]
        void SetState_PreviewForReleasedFile([In, MarshalAs(UnmanagedType.IDispatch)] object argVault, [In, MarshalAs(UnmanagedType.BStr)] string argDItemRevisionGUID, [In, MarshalAs(UnmanagedType.BStr)] string argFilePath, int argFileType);

        [DispId(2882)]
        void SetState_Preview([In, MarshalAs(UnmanagedType.BStr)] string argFilePath, [In, MarshalAs(UnmanagedType.BStr)] string argModelName);
    }
}
