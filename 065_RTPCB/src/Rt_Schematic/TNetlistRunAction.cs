/*
 * Netlist run actions numbered 0 to 3, bounded by First and Last.
 */
namespace Rt_Schematic;

/// <summary>
///     Used in IProject.RunNetlistWithSpecifiedSimulator.
///     <seealso cref="IProject" />
/// </summary>
public enum TNetlistRunAction : int
{
    /// <summary>
    /// None is 0, so a default or zeroed value reads as None rather than as one of the three
    /// simulators.
    /// </summary>
    eNetlistRunActionNone = 0,

    eNetlistRunActionAnalogSimulator = 1,

    eNetlistRunActionDigitalSimulator = 2,

    eNetlistRunActionMixedSignalSimulator = 3

}

public static class TNetlistRunActionConsts
{
    public const TNetlistRunAction First = TNetlistRunAction.eNetlistRunActionNone;

    public const TNetlistRunAction Last = TNetlistRunAction.eNetlistRunActionMixedSignalSimulator;

}
