/*
 * Six flow states, numbered 0 to 5, where the last value is none.
 */
namespace RT_Workspace;

public enum TFlowState
{
    eState_UpToDate = 0,
    eState_OutOfDate = 1,
    eState_Failed = 2,
    eState_Missing = 3,
    eState_Running = 4,
    eState_None = 5
}

/// <summary>
/// First and Last bound the range 0..5.
/// </summary>
public static class TFlowStateConsts
{
    public const TFlowState First = TFlowState.eState_UpToDate;
    public const TFlowState Last = TFlowState.eState_None;
}
