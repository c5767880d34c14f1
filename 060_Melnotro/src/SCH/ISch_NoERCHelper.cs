using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Calls on a no-ERC directive given as an argument.
    /// </summary>
    public static class ISch_NoERCHelper
    {
        public static TNoERCSymbol GetSymbol(ISch_NoERC noErc) => noErc.GetSymbol();

        public static TRotationBy90 GetOrientation(ISch_NoERC noErc) => noErc.GetOrientation();
    }
}
