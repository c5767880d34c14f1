/*
 * Gives five state shapes the ints 0 to 4, with First and Last in the Consts class bounding any
 * valid stored int.
 */
namespace Rt_Schematic;

public enum TFSMStateShape : int
{
    fsmEllipse = 0,

    fsmRectangle = 1,

    fsmRoundRect = 2,

    fsmParallelogram = 3,

    fsmDiamond = 4

}

public static class TFSMStateShapeConsts
{
    public const TFSMStateShape First = TFSMStateShape.fsmEllipse;

    public const TFSMStateShape Last = TFSMStateShape.fsmDiamond;

}
