namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPinReportDialogRunMode type.
/// </summary>
/// <remarks>
/// For internal use only
/// </remarks>
public enum TPinReportDialogRunMode
{
	/// <summary>
	/// These modes are for internal use only. A form is created, strings are added to it, and then
	/// the dialog runs.
	/// </summary>
	eCreateForm = 0,
	eAddString = 1,
	eRunDialog = 2
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPinReportDialogRunModeConsts {
	public const TPinReportDialogRunMode First = TPinReportDialogRunMode.eCreateForm;
	public const TPinReportDialogRunMode Last = TPinReportDialogRunMode.eRunDialog;
}
