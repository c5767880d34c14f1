/*
 * Three byte-sized net line modes: off (0), pad to pad (1) and reconnection (2).
 */
namespace RT_PCB
{
    public enum TNetLineMode : byte
    {
        NetLineMode_Off,
        NetLineMode_PadToPad,
        NetLineMode_Reconnection
    }
    public static class TNetLineModeConsts
    {
        public const TNetLineMode First = TNetLineMode.NetLineMode_Off;
        public const TNetLineMode Last = TNetLineMode.NetLineMode_Reconnection;
    }
}
