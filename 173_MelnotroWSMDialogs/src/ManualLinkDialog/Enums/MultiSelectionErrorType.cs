/*
 * Reasons a multi-selection is rejected in the manual link dialog, with None meaning no error.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.Enums
{
	public enum MultiSelectionErrorType
	{
		None,
		MixedSelectionError,
		DesignatorError,
		RevisionIdError,
		CrimpWireError,
		ConnectorError,
		WireError,
		NoConnectError
	}
}
