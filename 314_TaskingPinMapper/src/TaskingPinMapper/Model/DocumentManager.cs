/*
 * Opens the schematic document at a path, or creates one there when the client has none, and
 * returns the loaded schematic interface. A newly created sheet also gets its units, grids and
 * sheet style set, followed by one properties update.
 */
using Melnotro.DocumentBase.Client;
using DXP;
using SCH;
using static TaskingPinMapper.Source_Code.Common.SchConst;

namespace TaskingPinMapper.Model
{
    internal class DocumentManager
    {
        /// <summary>
        /// If the client already knows a document at this path, it is brought into view and
        /// reloaded through the schematic server; otherwise creation takes over.
        /// </summary>
        public ISch_Document OpenOrCreateDocument(string path)
        {
            var server = SCH.GlobalVars.SchServer;
            var untyped = IClientHelper.GetDocumentByPath(DXP.GlobalVars.Client, path);
            if (untyped == null)
            {
                return CreateDocument(server, path);
            }
            DXP.GlobalVars.Client.ShowDocument(untyped);
            return server.LoadSchDocumentByPath(path);
        }

        private ISch_Document CreateDocument(ISch_ServerInterface server, string path)
        {
            string newDoc = DXP.GlobalVars.DXPWorkSpace.DM_CreateNewDocument("SCH");
            // The file name is set before the next line, because that line looks the document up
            // by this same path.
            IClientHelper.OpenDocument(DXP.GlobalVars.Client, "SCH", newDoc).SetFileName(path);
            var schForm = server.LoadSchDocumentByPath(path);
            // Units and the visible grid come from the imperial entries of the shared default
            // tables.
            schForm.SetState_Unit(CDefaultUnit[TUnitSystem.eImperial]);
            schForm.SetState_SnapGridSize(1000000);
            schForm.SetState_SnapGridOn(true);
            schForm.SetState_VisibleGridSize(CDefaultVisibleGridSize[TUnitSystem.eImperial]);
            schForm.SetState_VisibleGridOn(true);
            schForm.SetState_HotspotGridOn(true);
            schForm.SetState_HotspotGridSize(40000);
            schForm.SetState_SheetStyle(TSheetStyle.eSheet_A3);
            schForm.UpdateDocumentProperties();
            return schForm;
        }
    }
}
