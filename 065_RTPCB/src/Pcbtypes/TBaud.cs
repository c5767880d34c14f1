namespace Pcbtypes
{
    /// <summary>
    /// Interop copy of RT_PCB.TBaud. Values are indexes from 0, not rates: eBaud9600 is 7.
    /// </summary>
    public enum TBaud : byte
    {
        eBaud110 = 0,
        eBaud150 = 1,
        eBaud300 = 2,
        eBaud600 = 3,
        eBaud1200 = 4,
        eBaud2400 = 5,
        eBaud4800 = 6,
        eBaud9600 = 7,
        eBaud19200 = 8
    }
}
