/*
 * Records that several top-level documents exist and that one of them was chosen. The constructor
 * registers every document from the given list, does not register the chosen one separately, and
 * sets no location. The message casts ChosenDocument to SourceDocument to print its FileName, so
 * it must be a source document.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
using Melnotro.WorkspaceManager.Core;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MultipleTopLevelDocuments : Violation
{
    public Connective ChosenDocument { get; private set; }
//---------------------------------------------------------------------------
public Violation_MultipleTopLevelDocuments (Connective aDocument, Connective aChosenDocument, ConnectiveList aDocumentList)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MultipleTopLevelDocuments)
{
    this.ChosenDocument = aChosenDocument;

    AddRelatedObjectsFromAnotherList(aDocumentList);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Multiple top level documents: " + ((SourceDocument)ChosenDocument).FileName + " has been used";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
