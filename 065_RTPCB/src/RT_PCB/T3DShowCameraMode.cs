/*
 * Defines the two-value byte enum taken by SetGroup on the 3D view, plus its range bounds.
 */
namespace RT_PCB
{
    public enum T3DShowCameraMode : byte
    {
        scmComponent = 0,
        scmPad = 1
    }

    public static class T3DShowCameraModeConsts
    {
        public const T3DShowCameraMode First = T3DShowCameraMode.scmComponent;
        public const T3DShowCameraMode Last = T3DShowCameraMode.scmPad;
    }
}
