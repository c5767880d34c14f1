/*
 * Three section view states with explicit values from svOn at 0 to svOff at 2, bounded by First
 * and Last.
 */
namespace RT_MBA.Types;

public enum TMBASectionViewState : byte {
    svOn = 0,
    svFixed = 1,
    svOff = 2
};

public static class TMBASectionViewStateConsts {
    public const TMBASectionViewState First = TMBASectionViewState.svOn;
    public const TMBASectionViewState Last = TMBASectionViewState.svOff;
};
