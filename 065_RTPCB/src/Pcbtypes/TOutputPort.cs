/*
 * Byte enum of output targets: the four COM ports take 0 to 3 and eOutputPortFile takes 4, the
 * Last value.
 */
namespace Pcbtypes
{
    public enum TOutputPort : byte
    {
        eOutputPortCom1 = 0,
        eOutputPortCom2 = 1,
        eOutputPortCom3 = 2,
        eOutputPortCom4 = 3,
        eOutputPortFile = 4
    }

    public static class TOutputPortConsts
    {
        public const TOutputPort First = TOutputPort.eOutputPortCom1;
        public const TOutputPort Last = TOutputPort.eOutputPortFile;
    }
}
