/*
 * Reports that several documents in one project share a file name. The first document in the list
 * owns the violation and supplies the project and document names, so the list must not be empty.
 */
using System.Collections.Generic;
using System.IO;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SheetNamesClash : Violation
{
	public string PrjName;

	public string DocName;

	public Violation_SheetNamesClash(List<SourceDocument> aDocuments)
		: base(aDocuments[0], TErrorKind.SheetNamesClash)
	{
		SourceDocument sourceDocument = aDocuments[0];
		PrjName = ((Project)sourceDocument.Project).ProjectFileName();
		DocName = sourceDocument.FileName;
		int i = 0;
		// Every clashing document, including the first, becomes a related object.
		for (int count = aDocuments.Count; i < count; i++)
		{
			AddRelatedObject(aDocuments[i]);
		}
	}

	public override string GetState_ErrorDetails()
	{
		// The extension is stripped for display: "Power.SchDoc" shows as "Power".
		return "Project " + PrjName + " contains several documents named " + Path.ChangeExtension(DocName, null);
	}
}
