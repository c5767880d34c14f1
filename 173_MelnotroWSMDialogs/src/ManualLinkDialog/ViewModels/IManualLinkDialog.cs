/*
 * Manual link dialog operations that attempt to match or unmatch items.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
	public interface IManualLinkDialog
	{
		void TryMatch();
		void TryUnMatch();
	}
}
