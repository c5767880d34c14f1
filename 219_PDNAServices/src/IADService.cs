/*
 * Declares the operations the PDN Analyzer services use against the host designer. These cover
 * reading the view configuration and extensions paths, finding the current board and project, and
 * listing a project's board documents. They also cover building net and component lists whose ids
 * come from an IdGenereator, opening and closing documents, running commands, correcting board
 * names and pin numbers, generating ODB++ output and highlighting primitives.
 * PDNAServiceProvider.ADService returns a lazily created ADService as the implementation.
 */
#region using

using Melnotro.SDK;
using DXP;
using EDP;
using PCB;
using PDNA.DataModel;
using PDNA.Common;
using System.Collections.Generic;

#endregion

namespace PDNA.Services
{
    /// <summary>
    ///     Provide the interface of controlling Melnotro Designer.
    /// </summary>
    public interface IADService
    {
        string GetViewConfigFile();

        string GetExtensionsFolder();

        RT_PCB.IPCB_Board GetCurrentBoard();

        RT_Workspace.IProject GetCurrentProject();

        RT_Workspace.IProject GetProjectByDocumentName(string documentName);

        List<string> GetProjectBoardFileNames(RT_Workspace.IProject project);

        IEnumerable<RT_Workspace.IDocument> GetProjectBoardDocuments(RT_Workspace.IProject project);

        bool IsFreeDocumentProject(RT_Workspace.IProject project);

        List<NetObject> GetNetList(RT_PCB.IPCB_Board pcbBoard, IdGenereator idGenerator);

        List<ComponentObject> GetComponentList(RT_PCB.IPCB_Board pcbBoard, IdGenereator idGenerator);

        RT_ClientServerInterface.IServerDocument OpenDocument(string kind, string path);

        RT_ClientServerInterface.IServerDocument GetDocumentByPath(string path);

        void CloseDocument(RT_ClientServerInterface.IServerDocument serverDocument);

        void ShowMessagePanel();

        void RunADCommand(string command, string args);

        Dictionary<string, string> CorrectInvalidCharsInBoard(RT_PCB.IPCB_Board ownerBoard);

        Dictionary<string, string> CorrectDuplicatePinNumberInBoard(RT_PCB.IPCB_Board ownerBoard);

        RT_PCB.IPCB_Board GetPCBBoardFromFile(string boardFile);

        void GenerateODBpp(RT_Workspace.IProject project, string boardFile, string outputFile);

        void HighlightPrimitive(RT_PCB.IPCB_Primitive prim);

        void ClearHighlightFilter(RT_PCB.IPCB_Board board);

        string GetLayerObjectODBNameByLayerPartition(PCB.V7_Layer layer);

    }
}
