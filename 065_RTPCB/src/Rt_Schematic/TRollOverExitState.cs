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
	eExitState_Started = 4,
	// Another version's names (part 137's editors), read as the state of the same meaning: a cancel or
	// no roll-over at all the user's abort, a roll-out (with Ctrl) the roll-outs, a chosen or accepted
	// object (left click, select, an entry's accepted move, a symbol taken silently) the success, a
	// modeless or asynchronous run the started state.
	REGULAR = eExitState_UserAbort,
	eROExitByEscape = eExitState_UserAbort,
	reNotRollOvered = eExitState_UserAbort,
	REJECTED = eExitState_RolledOut,
	SUCCESS = eExitState_CtrlRolledOut,
	STARTED = eExitState_Success,
	eROExitByLeftClick = eExitState_Success,
	ESuccess = eExitState_Success,
	ESuccess_AcceptObject = eExitState_Success,
	eExitStateSelect = eExitState_Success,
	SILENTLY_FILL_EXISTING_HITLIST = eExitState_Success,
	PENDING = eExitState_Started,
	eROExitModeless = eExitState_Started,
	ESuccess_Async = eExitState_Started
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TRollOverExitStateConsts {
	public const TRollOverExitState First = TRollOverExitState.eExitState_UserAbort;
	public const TRollOverExitState Last = TRollOverExitState.eExitState_Started;
}
