/*
 * Wraps a project document as a PCB board. The constructor runs Initialization and then
 * GetBoardByDocument, and the second depends on the path and client set by the first.
 * Initialization builds the path from the project folder and the document file name, and records
 * whether that file is open. GetBoardByDocument opens the file hidden through the client and
 * fetches its board from the PCB server. It then builds a Board from it, which reads all geometry
 * at once.
 */
using System;
using DXP;
using EDP;
using PCB;
using SpacePCB;
using System.Windows.Controls;
using System.Reflection.Emit;
using System.Windows;
using System.IO;

namespace SpacePCB
{
    internal class PcbDocument
    {
        #region Fields

        private IDocument idoc;
        private String Name;
        private Board board;
        private String filePath;
        private IServerModule server_module;
        private IClient client;
        private bool isOpen;
        private IProject project;
        #endregion

        #region Properties
        public Board Board
        {
            get { return board; }
        }

        public Boolean IsOpen
        {
            get { return isOpen; }
        }

        #endregion

        #region Methods

        #region Commands
        private void ShowDocument()
        {
            IServerDocument serverDoc = client.OpenDocument("PCB", filePath);
            client.ShowDocument(serverDoc);
        }

        private IPCB_Board GetBoardByName(IProject project, String name)
        {
            // The document is opened without being shown so the PCB server has the board loaded
            // before the lookup. The lookup uses the filePath field.
            client.OpenDocumentShowOrHide("PCB", filePath, false);
            server_module = client.GetServerModuleByName("PCB");
            IPCB_ServerInterface pcbServerInterface = (IPCB_ServerInterface)server_module;
            return pcbServerInterface.GetPCBBoardByPath(filePath);
        }

        #endregion
        private void Initialization()
        {
            this.Name = this.idoc.DM_FileName();
            server_module = DXP.GlobalVars.Server;
            client = DXP.GlobalVars.Client;
            
            // The document is looked for directly in the project's own folder, joined with a
            // backslash.
            this.filePath = (Path.GetDirectoryName(this.idoc.DM_Project().DM_ProjectFullPath())) + "\\" + Name;

            // This records whether the file was open at construction, before GetBoardByName opens
            // it.
            isOpen = client.IsDocumentOpen(this.filePath);
        }

        private void GetBoardByDocument()
        {
            var pcbServer = PCB.GlobalVars.PCBServer;
            IPCB_Board temp_board = this.GetBoardByName(this.project, filePath);
            this.board = new Board(temp_board);
        }



        #endregion



        #region Constructors

        public PcbDocument(EDP.IDocument idoc, IProject project)
        {
            this.idoc = idoc;
            this.project = project;
            Initialization();
            GetBoardByDocument();
        }

        #endregion
    }
}
