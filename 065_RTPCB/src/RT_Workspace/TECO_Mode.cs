namespace RT_Workspace;

/// <summary>
/// Value 0 performs the action, and the other values only validate it or query support.
/// </summary>
public enum TECO_Mode
{
    eECO_PerformAction = 0,
    eECO_ValidateAction = 1,
    eECO_CheckSupportForAction = 2,
    eECOMode_Apply_Default = 3,
    eECOMode_Undo,
    // Another version's modes (part 168) with no declared mode of the same meaning.
    eModeReport,
    eECOCreateReporting,
    DiffDlg_ECOModeFinished,
    // Another version's mode (part 046, adding objects through IECO.DM_AddObject).
    eECO_DM_AddObject,
    // Another version's names (part 085's harness ECOs), read as the mode of the same meaning.
    TECO_PERFORM = eECO_PerformAction,
    TECO_VALIDATE = eECO_ValidateAction,
    TECO_CHECK_SUPPORT = eECO_CheckSupportForAction,
    eECO_Mode_Perform = eECO_PerformAction,
    eECO_Mode_Validate = eECO_ValidateAction,
    eECO_Mode_Support = eECO_CheckSupportForAction,
    eCO_Perform = eECO_PerformAction,
    eCO_Validate = eECO_ValidateAction,
    eCO_CheckSupport = eECO_CheckSupportForAction,
    // Another version's names (part 138's constraint ECOs), read as the mode of the same meaning.
    eTM_Perform = eECO_PerformAction,
    eTM_Validate = eECO_ValidateAction,
    eTM_Preswap = eECO_CheckSupportForAction,
}

public static class TECO_ModeConsts
{
    public const TECO_Mode First = TECO_Mode.eECO_PerformAction;
    public const TECO_Mode Last = TECO_Mode.eECO_DM_AddObject;
}
