/*
 * Defines the byte-backed three-state setting and its First and Last iteration bounds; Last must
 * change if a member is added after tssAllOff.
 */
namespace RT_ThreeStatesSettingStorage;

public enum TThreeStatesSetting : byte
{
    tssUserDefined  = 0,
    tssAllOn        = 1,
    tssAllOff       = 2
}

public static class TThreeStatesSettingConsts
{
    public const TThreeStatesSetting First = TThreeStatesSetting.tssUserDefined;
    public const TThreeStatesSetting Last  = TThreeStatesSetting.tssAllOff;
}
