/*
 * Six grid presets numbered 0 to 5 and bounded by First and Last; default(TGridPreset) is 0, the
 * preset eDXPPreset.
 */
namespace Rt_Schematic;

/// <summary>
///     <seealso cref="T_Schematic.IPreferences.GetDefaultGridPreset()" />
///     <seealso cref="T_Schematic.IPreferences.SetDefaultGridPreset()" />
/// </summary>
public enum TGridPreset : int
{
    eDXPPreset = 0,

    eCoarse2 = 1,

    eCoarse3 = 2,

    eFine2 = 3,

    eFine3 = 4,

    eElectrical = 5

}

public static class TGridPresetConsts
{
    public const TGridPreset First = TGridPreset.eDXPPreset;

    public const TGridPreset Last = TGridPreset.eElectrical;

}
