/*
 * Iteration depths numbered 0 to 4, with First and Last as bounds.
 */
namespace Rt_Schematic;

public enum TIterationDepth : int
{
    eIterateFirstLevel = 0,

    eIterateFilteredLevels = 1,

    eIterateAllLevels = 2,
    iteratorDepthFirstOnly = 3,
    // Part 146's painter: no iteration depth given.
    __None = 4
}

public static class TIterationDepthConsts
{
    public const TIterationDepth First = TIterationDepth.eIterateFirstLevel;

    /// <summary>
    /// Last is __None (4), so a bounds check accepts the no-depth value as valid; the default is
    /// still eIterateFirstLevel.
    /// </summary>
    public const TIterationDepth Last = TIterationDepth.__None;

}
