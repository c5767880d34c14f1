namespace RT_PCB3DMovieMakerInterface;

/// <summary>
/// How the camera moves between two key frames. It crosses the COM boundary as one byte; the
/// tree only passes values through and names none of them, so no member is declared here.
/// </summary>
public enum TPCB_3DKeyFrameInterpolationMethod : byte
{
}
