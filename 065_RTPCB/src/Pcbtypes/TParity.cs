/*
 * Byte enum of five serial parity settings with values 0 to 4; it types TSerialParameters.Parity.
 */
namespace Pcbtypes
{
    public enum TParity : byte
    {
        eParityNone = 0,
        eParityEven = 1,
        eParityOdd = 2,
        eParityMark = 3,
        eParitySpace = 4
    }

    public static class TParityConsts
    {
        public const TParity First = TParity.eParityNone;
        public const TParity Last = TParity.eParitySpace;
    }
}
