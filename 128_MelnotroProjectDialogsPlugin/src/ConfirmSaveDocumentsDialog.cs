/*
 * Runs the confirm-save dialog over the caller's document list, read as ISaveDocumentInfo items,
 * and returns the runner's result unchanged; the container lives only for this call.
 */
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.UI;
using RT_CommonInterfaces;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.Plugin
{
	internal class ConfirmSaveDocumentsDialog : IConfirmSaveDocumentsDialog
	{
		public bool Run(
			IInterfaces argDocumentInfoList,
			bool argProposeSaveToServer)
		{
			using var container = ContainerHelper.Build();
			var runner = new ConfirmSaveDocumentsDialogRunner(container);

			return runner.Run(argDocumentInfoList
					.GetEnumerable<ISaveDocumentInfo>(),
					argProposeSaveToServer);
		}
	}
}
