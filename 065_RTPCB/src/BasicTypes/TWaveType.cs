/*
 * Four wave kinds held in one byte, from eSim at 0 (the default) to eImported at 3.
 */
namespace BasicTypes
{
    public enum TWaveType : byte
    {
        eSim = 0,
        eGenerated,
        eDatapoints,
        eImported
    }
    
    public static class TWaveTypeConsts
    {
        public const TWaveType First = TWaveType.eSim;
        public const TWaveType Last = TWaveType.eImported;
    }
}
