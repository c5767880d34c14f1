/*
 * Shield styles numbered 0 to 4, bounded by First and Last.
 */
namespace Rt_Schematic;

/// <summary>
///     Used by WireHarnessShield.ShieldStyle and WireHarnessShield.SetState_ShieldStyle()
/// </summary>
public enum THarnessShieldStyle : int
{
    eShield = 0,

    eShieldWithConnection = 1,
    /// <summary>
    /// The three later styles, 2 to 4, extend the range, and Last is 4, so range checks accept
    /// them.
    /// </summary>
    eHarnessShieldStyleConnectToNoNet = 2,
    eRound = 3,
    eUnrounded = 4

}

public static class THarnessShieldStyleConsts
{
    public const THarnessShieldStyle First = THarnessShieldStyle.eShield;

    public const THarnessShieldStyle Last = THarnessShieldStyle.eUnrounded;

}
