/*
 * Builds display text for the two compared items when they are documents, as a kind description
 * followed by the file name in brackets.
 */
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Differences
{
	internal class DocumentDifferenceManager : DifferenceManager
	{
		public DocumentDifferenceManager()
		{
		}

		protected override string Connective1Description()
		{
			IDocument document = (Connective1 as IDocument);
			// A connective that is null or not an IDocument makes the as-cast yield null, so an
			// empty string is returned instead of throwing.
			if (document != null)
			{
				return WMBasicUtils.GetDescriptionForDocumentKind(document.DM_DocumentKind()) + " [" + document.DM_FileName() + "]";
			}
			return string.Empty;
		}

		protected override string Connective2Description()
		{
			// Same format and fallback as the first description, applied to the second item.
			IDocument document = (Connective2 as IDocument);
			if (document != null)
			{
				return WMBasicUtils.GetDescriptionForDocumentKind(document.DM_DocumentKind()) + " [" + document.DM_FileName() + "]";
			}
			return string.Empty;
		}
	}
}
