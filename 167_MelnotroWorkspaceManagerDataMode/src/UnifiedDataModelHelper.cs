/*
 * Links the workspace's unified data model to the editor servers by document path and by document
 * interface. GetDocumentInterface asks the client for a path's document kind and fetches the
 * matching schematic, PCB, PCB library, multi-board assembly or system design object from its
 * server; any other kind returns null. GetUniqueID and SetUniqueID test the interface against the
 * same families in a fixed order and read or write the unique id of the first family that matches.
 */
using Rt_SystemDesign.Interfaces;
using RT_Melnotro = Melnotro.Edp.Classes;
using RT_Schematic = Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
    public class UnifiedDataModelHelper : WS_Interfaces.IWSM_UnifiedDataModelHelper
    {
        public object GetDocumentInterface(string argFullPath)
        {
            // Kind strings are matched with SameText, and schematic-family kinds are tested first
            // through IsSchDocumentKind.
            string kind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(argFullPath);

            if (IsSchDocumentKind(kind))
            {
                return SCH.GlobalVars.SchServer.GetSchDocumentByPath(argFullPath);
            }
            else
            {
                if (DXP.StringUtils.SameText(kind, "PCB"))
                { return PCB.GlobalVars.PCBServer.GetPCBBoardByPath(argFullPath); }
                else
                {
                    if (DXP.StringUtils.SameText(kind, "PCBLIB"))
                    { return PCB.GlobalVars.PCBServer.GetPCBLibraryByPath(argFullPath); }
                    else
                    {
                        if (DXP.StringUtils.SameText(kind, "MultiBoardAssembly"))
                        { return MBA.GlobalVars.MBAServer.GetAssemblyByPath(argFullPath); }
                        else
                        {
                            if (DXP.StringUtils.SameText(kind, "SdDoc"))
                            { return SystemDesign.GlobalVars.SystemDesignServer.GetDocumentDataByPath(argFullPath); }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Null or an unrecognized interface yields an empty string. A PCB library reports the
        /// unique id of its board; when it has no board, the remaining checks run, and if they also
        /// fail the result is empty.
        /// </summary>
        public string GetUniqueID(object argDocIntf)
        {
            if (argDocIntf == null)
                return string.Empty;
            RT_Schematic.ISch_Document schDoc = argDocIntf as RT_Schematic.ISch_Document;
            if (schDoc != null)
            {
                return schDoc.GetState_UniqueId();
            }
            RT_PCB.IPCB_Board pcbBoard = argDocIntf as RT_PCB.IPCB_Board;
            if (pcbBoard != null)
            {
                return pcbBoard.GetState_UniqueId();
            }
            RT_PCB.IPCB_Library pcbLib = argDocIntf as RT_PCB.IPCB_Library;
            if (pcbLib != null && pcbLib.GetState_Board() != null)
            {
                return pcbLib.GetState_Board().GetState_UniqueId();
            }
            RT_MBA.IMBA_ServerDocument mbaDocument = argDocIntf as RT_MBA.IMBA_ServerDocument;
            if (mbaDocument != null)
            {
                return mbaDocument.GetState_UniqueID();
            }
            ISdDocument sdDocument = argDocIntf as ISdDocument;
            if(sdDocument!= null)
            {
                return sdDocument.GetUniqueId();
            }
            return string.Empty;
        }

        /// <summary>
        /// Mirrors GetUniqueID: the first matching interface receives the value, and a PCB
        /// library's value goes to its board. Null or an unrecognized interface changes nothing.
        /// </summary>
        public void SetUniqueID(object argDocIntf, string argValue)
        {
            if (argDocIntf == null)
                return;
            RT_Schematic.ISch_Document schDoc = argDocIntf as RT_Schematic.ISch_Document;
            if (schDoc != null)
            {
                schDoc.SetState_UniqueId(argValue);
                return;
            }
            RT_PCB.IPCB_Board pcbBoard = argDocIntf as RT_PCB.IPCB_Board;
            if (pcbBoard != null)
            {
                pcbBoard.SetState_UniqueID(argValue);
                return;
            }
            RT_PCB.IPCB_Library pcbLib = argDocIntf as RT_PCB.IPCB_Library;
            if (pcbLib != null && pcbLib.GetState_Board() != null)
            {
                pcbLib.GetState_Board().SetState_UniqueID(argValue);
                return;
            }
            RT_MBA.IMBA_ServerDocument mbaDocument = argDocIntf as RT_MBA.IMBA_ServerDocument;
            if (mbaDocument != null)
            {
                mbaDocument.SetState_UniqueID(argValue);
                return;
            }
            ISdDocument sdDocument = argDocIntf as ISdDocument;
            if(sdDocument != null)
            {
                sdDocument.SetUniqueId(argValue);
                return;
            }
        }
        /// <summary>
        /// Every kind listed here is opened through the schematic server rather than through a
        /// separate branch.
        /// </summary>
        protected static bool IsSchDocumentKind(string aDocumentKind)
        {
            return DXP.StringUtils.SameText(aDocumentKind, "SCH") ||
                   DXP.StringUtils.SameText(aDocumentKind, "SCHLIB") ||
                   DXP.StringUtils.SameText(aDocumentKind, "HarnessWiringDiagram") ||
                   DXP.StringUtils.SameText(aDocumentKind, "HarnessLayoutDrawing") ||
                   DXP.StringUtils.SameText(aDocumentKind, "OPENBUS") ||
                   DXP.StringUtils.SameText(aDocumentKind, "FSM") ||
                   DXP.StringUtils.SameText(aDocumentKind, "ESD");
        }
    }
}
