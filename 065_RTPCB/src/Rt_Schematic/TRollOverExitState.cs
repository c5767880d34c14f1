namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TRollOverExitState type.
/// </summary>
public enum TRollOverExitState
{
	/// <summary>
	/// Success is 3 and Started is 4, so the values are not ordered by outcome.
	/// </summary>
	eExitState_UserAbort = 0,
	eExitState_RolledOut = 1,
	eExitState_CtrlRolledOut = 2,
	eExitState_Success = 3,
	eExitState_Started = 4
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TRollOverExitStateConsts {
	public const TRollOverExitState First = TRollOverExitState.eExitState_UserAbort;
	public const TRollOverExitState Last = TRollOverExitState.eExitState_Started;
}
