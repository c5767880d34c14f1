/*
 * Numeric codes for document, project and workspace notifications. The codes are grouped into
 * numbered blocks that start at 0, 101, 200, 300, 400 and 500.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra
{
	public enum DocumentNotificationCodeEnum
	{
		/// <summary>
		/// A member without a value is one more than the member before it, so inserting a member
		/// shifts every implicit value after it, up to the next explicit one.
		/// </summary>
		DocumentLoading = 0,
		DocumentOpening,
		DocumentClosing,
		DocumentActivating,
		DocumentNameChanging,
		/// <summary>
		/// 5 is left unused; this run continues up to DocumentHidden at 12.
		/// </summary>
		DocumentCompiled = 6,
		DocumentCompiling,  // begin compile
		DocumentBeforeClose,
		DocumentProjectChanged,
		DocumentSaved,
		DocumentModifiedChanged,
		DocumentHidden,
		/// <summary>
		/// 13 and 14 are skipped; this run ends with DocumentClosed at 19.
		/// </summary>
		DocumentProjectActivating = 15,
		DocumentScrapCompiling,	//scrap (active template) compiling
		DocumentScrapCompiled,	//scrap (active template) compiled
		ProjectClosing,
		DocumentClosed,
		/// <summary>
		/// 20 is skipped; this run ends at 27 with DocumentProjectPreviewGenerationFinished.
		/// </summary>
		ProjectVariantChanged = 21,
		ProjectDeviceSheetsChanged,
		DocumentGenerated,
		DocumentRemoved,
		DocumentPreviewUpdated,
		DocumentProjectPreviewGenerationStarted,
		DocumentProjectPreviewGenerationFinished,

		DocumentWorkspaceLoadBegin = 101,
		DocumentWorkspaceLoadEnd,
		DocumentWorkspaceSaveBegin,
		DocumentWorkspaceSaveEnd,
		DocumentRouterStarted = 200,
		DocumentRouterStopped,
		DocumentOwnershipChanged = 300,
		DocumentChangedOutsideEditor,
		DocumentSwPlatformOpened = 400,
		DocumentSwPlatformChanged,
		DocumentSwPlatformOptionChanged,
		DocumentSwPlatformCompiled,
		DocumentHDLWaveSignalDeleting = 500
	}
}
