/*
 * Five byte-sized output targets: ports COM1 to COM4 as 0 to 3, and a file as 4.
 */
namespace RT_PCB
{
    public enum TOutputPort : byte
    {
        eOutputPortCom1,
        eOutputPortCom2,
        eOutputPortCom3,
        eOutputPortCom4,
        eOutputPortFile
    }

    public static class TOutputPortConsts
    {
        public const TOutputPort First = TOutputPort.eOutputPortCom1;
        public const TOutputPort Last = TOutputPort.eOutputPortFile;
    }
}
