/*
 * Lists the modes a workspace document can be in, each stored in one byte.
 */
namespace Melnotro.Edp.Interfaces.WorkspaceManager
{
	public enum TDocumentMode : byte
	{
		/// <summary>
		/// First member, so it is zero and the default value.
		/// </summary>
		eDocumentMode_Unknown,
		eDocumentMode_Library,
		eDocumentMode_SourceDocument,
		eDocumentMode_Output,
		eDocumentMode_PrimaryImplementationDocument,
		eDocumentMode_ControlPanel,
	}
}
