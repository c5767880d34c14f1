/*
 * Names the inclusive range of TGEAttributes_Fill as two constants: First is eMLLocation and Last
 * is eFillRotation.
 */
namespace xPCBTypes;

public static class TGEAttributes_FillConsts
{
    public const TGEAttributes_Fill First = TGEAttributes_Fill.eMLLocation;
    public const TGEAttributes_Fill Last = TGEAttributes_Fill.eFillRotation;
}
