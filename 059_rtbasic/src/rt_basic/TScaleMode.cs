/*
 * Six scaling modes as byte values, from smNormal (0) to smOptimalScaled (5), bounded by First and
 * Last.
 */
namespace rt_basic
{
    public enum TScaleMode : byte
    {
        smNormal,
        smStretch,
        smScale,
        smResize,
        smOptimal,
        smOptimalScaled,
    }
    public static class TScaleModeConsts
    {
        public const TScaleMode First = TScaleMode.smNormal;
        public const TScaleMode Last = TScaleMode.smOptimalScaled;
    }
}
