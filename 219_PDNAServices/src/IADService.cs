#region using

using Melnotro.SDK;
using DXP = Melnotro.SDK.DXP;
using EDP = Melnotro.SDK.EDP;
using PCB = Melnotro.SDK.PCB;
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
        /// <summary>
        /// Implemented by ADService. The provider exposes it as a single shared instance.
        /// </summary>
        string GetViewConfigFile();

        string GetExtensionsFolder();

        PCB.IPCB_Board GetCurrentBoard();

        EDP.IProject GetCurrentProject();

        EDP.IProject GetProjectByDocumentName(string documentName);

        List<string> GetProjectBoardFileNames(EDP.IProject project);

        IEnumerable<EDP.IDocument> GetProjectBoardDocuments(EDP.IProject project);

        bool IsFreeDocumentProject(EDP.IProject project);

        /// <summary>
        /// The same idGenerator is passed to both list methods, so nets and components can draw
        /// their ids from one sequence.
        /// </summary>
        List<NetObject> GetNetList(PCB.IPCB_Board pcbBoard, IdGenereator idGenerator);

        List<ComponentObject> GetComponentList(PCB.IPCB_Board pcbBoard, IdGenereator idGenerator);

        DXP.IServerDocument OpenDocument(string kind, string path);

        DXP.IServerDocument GetDocumentByPath(string path);

        void CloseDocument(DXP.IServerDocument serverDocument);

        void ShowMessagePanel();

        void RunADCommand(string command, string args);

        /// <summary>
        /// Returns a dictionary of string pairs. The method name indicates the board is changed in
        /// place.
        /// </summary>
        Dictionary<string, string> CorrectInvalidCharsInBoard(PCB.IPCB_Board ownerBoard);

        /// <summary>
        /// Returns a dictionary of string pairs, in the same way as CorrectInvalidCharsInBoard.
        /// </summary>
        Dictionary<string, string> CorrectDuplicatePinNumberInBoard(PCB.IPCB_Board ownerBoard);

        PCB.IPCB_Board GetPCBBoardFromFile(string boardFile);

        void GenerateODBpp(EDP.IProject project, string boardFile, string outputFile);

        void HighlightPrimitive(PCB.IPCB_Primitive prim);

        void ClearHighlightFilter(PCB.IPCB_Board board);

        string GetLayerObjectODBNameByLayerPartition(PCB.V7_Layer layer);

    }
}
