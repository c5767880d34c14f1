/*
 * Numbers three transition shapes 0 to 2, with First and Last bounding the range an int must fall
 * in.
 */
namespace Rt_Schematic;

public enum TFSMTransitionShape : int
{
    tsBezier = 0,

    tsLine = 1,

    tsPolyline = 2

}

public static class TFSMTransitionShapeConsts
{
    public const TFSMTransitionShape First = TFSMTransitionShape.tsBezier;

    public const TFSMTransitionShape Last = TFSMTransitionShape.tsPolyline;

}
