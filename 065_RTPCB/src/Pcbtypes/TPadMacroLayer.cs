/*
 * Byte enum of pad macro layer kinds 0 to 2, with the zero default ePMNone.
 */
namespace Pcbtypes
{
    public enum TPadMacroLayer : byte
    {
        ePMNone = 0,
        ePMThruHole = 1,
        ePMSingle = 2
    }

    public static class TPadMacroLayerConsts
    {
        public const TPadMacroLayer First = TPadMacroLayer.ePMNone;
        public const TPadMacroLayer Last = TPadMacroLayer.ePMSingle;
    }
}
