using System.Runtime.InteropServices;

namespace RT_PCB3DMovieMakerInterface;

/// <summary>
/// A named 3D movie: its key frames are played at FrameRate frames per second, with the camera moved between them by the interpolation method.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_3DMovie
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();
    void SetState_Name([In, MarshalAs(UnmanagedType.BStr)] string argName);
    int GetState_MovieId();
    double GetState_Duration();
    TPCB_3DKeyFrameInterpolationMethod GetState_FrameInterpolationMethod();
    void SetState_FrameInterpolationMethod([In] TPCB_3DKeyFrameInterpolationMethod argMethod);
    int GetState_FrameRate();
    void SetState_FrameRate([In] int argRate);
}
