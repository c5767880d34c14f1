/*
 * Five byte-sized parity settings, 0 to 4: none, even, odd, mark and space.
 */
namespace RT_PCB
{
    public enum TParity : byte
    {
        eParityNone,
        eParityEven, 
        eParityOdd,
        eParityMark,
        eParitySpace
    }
    public static class TParityConsts
    {
        public const TParity First = TParity.eParityNone;
        public const TParity Last = TParity.eParitySpace;
    }
}
