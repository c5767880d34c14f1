/*
 * Two scale modes held in one byte: eLinear is 0 and the default, and eLog is 1.
 */
namespace BasicTypes
{
    public enum TScaleMode : byte
    {
        eLinear = 0,
        eLog
    }
    
    public static class TScaleModeConsts
    {
        public const TScaleMode First = TScaleMode.eLinear;
        public const TScaleMode Last = TScaleMode.eLog;
    }
}
