/*
 * String constants naming recorded actions: move, align to grid, rotate.
 */
namespace Melnotro.Sch.Core.Debug.Recorder;

public static class ActionNames
{
    public const string Move = "MOVE";
    public const string AlignToGrid = "ALIGNGRID";
    public const string Rotate = "ROTATE";
}
