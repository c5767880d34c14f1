


/*
 * Loads a PCB library document into the workspace data model. Run first makes sure the PCB server
 * is running, then opens a read on the data model, loads the document and checks that it offers
 * the PCB library interface. It then shows the document in the compiler status, imports the
 * library's components and prunes redundant parameters. Because of the finally block, any early
 * return inside the try still reaches EndRead.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    partial class ReaderPCBLIB : AbstractObject
    {
        DocumentPCBLIB document;

        public ReaderPCBLIB(DocumentPCBLIB aDocument) : base(null)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentPCBLIB;
            document = aDocument;
        }

        public void Run()
        {
            if (PCB.GlobalVars.PCBServer == null)
            {
                DXP.GlobalVars.Client.StartServer("PCB");
                if (PCB.GlobalVars.PCBServer == null)
                    return;
            }
            if (document.DataModel == null)
                return;
            document.DataModel.BeginRead();
            try
            {
                if (!document.SmartLoad())
                    return;
                if (!document.DataModel.SupportsDocumentInterface(document.DocumentID, out object interface_)
                    || !(interface_ is RT_PCB.IPCB_Library PCBLib))
                {
                    DXP.Utils.ShowError("Document not loaded:" + document.FileName);
                    return;
                }

                BasicUtils.TheWorkspace.DialogManager.CompilerStatus().ShowDocument(document.FileName);

                ReadLibrary(PCBLib);

                document.RemoveRedundantParameters(true);
            }
            finally
            {
                document.DataModel.EndRead();
            }
        }

        private void ReadLibrary(RT_PCB.IPCB_Library aPCBLib)
        {
            Import_ComponentsFromLibrary(aPCBLib);
        }
    }
}
