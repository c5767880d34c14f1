/*
 * Two byte-backed generation kinds: eSine is 0 and so the default, and ePulse is 1.
 */
namespace BasicTypes
{
    public enum TGenerationType : byte
    {
        eSine = 0,
        ePulse
    }
    
    public static class TGenerationTypeConsts
    {
        public const TGenerationType First = TGenerationType.eSine;
        public const TGenerationType Last = TGenerationType.ePulse;
    }
}
