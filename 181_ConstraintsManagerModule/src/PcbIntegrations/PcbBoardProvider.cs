/*
 * Keeps a base PCB board and an optional override board loaded from a document path, and hands out
 * whichever applies. GetBoard returns the override when one is set, reloading it from
 * BoardDocumentPath when PcbHelper reports it unavailable, and otherwise returns the base board.
 */
using System;
using System.IO;
using Infrastructure.Common;
using ConstraintsManager.Contracts.Services;
using Melnotro.Controls.Wpf.Dialogs;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.Module.PcbIntegrations
{
    public class PcbBoardProvider : IPcbBoardProvider
    {
        /// <summary>
        /// Set from outside through SetBaseBoard and returned whenever no override board is held.
        /// </summary>
        private RT_PCB.IPCB_Board baseBoard;
        private RT_PCB.IPCB_Board overrideBoard;

        public string BoardDocumentName { get; set; }

        public string BoardDocumentPath { get; set; }

        public RT_PCB.IPCB_Board GetBoard(bool skipVerification = false)
        {
            // A failed load leaves the override null even though BoardDocumentPath is set, so
            // callers then get the base board.
            if (overrideBoard== null)
                return baseBoard;

            if (!skipVerification)
                EnsureOverrideBoardAvailable();

            return overrideBoard;
        }

        public void SetBaseBoard(RT_PCB.IPCB_Board board)
        {
            baseBoard = board;
        }

        public bool SetOverrideBoard(string documentPath)
        {
            // A path equal to the current one, ignoring case, means no change and returns false;
            // two nulls also compare equal here.
            if (string.Equals(documentPath, BoardDocumentPath, StringComparison.OrdinalIgnoreCase))
                return false;

            // Reached for an empty string, or for null while a path is set; clearing counts as a
            // change.
            if (string.IsNullOrEmpty(documentPath))
            {
                ClearOverrideBoard();
                return true;
            }

            overrideBoard= LoadBoard(documentPath);
            return true;
        }

        private void ClearOverrideBoard()
        {
            overrideBoard = null;
            BoardDocumentName = null;
            BoardDocumentPath = null;
        }

        private void EnsureOverrideBoardAvailable()
        {
            if (PcbHelper.IsBoardAvailable(overrideBoard))
                return;

            overrideBoard= LoadBoard(BoardDocumentPath);
        }

        private RT_PCB.IPCB_Board LoadBoard(string pathToPcb)
        {
            RT_PCB.IPCB_Board board = null;
            // Path and name are recorded before loading, so they stay set even when no board comes
            // back; a later SetOverrideBoard with the same path then returns false.
            BoardDocumentPath = pathToPcb;
            BoardDocumentName = Path.GetFileName(BoardDocumentPath);

            if (pathToPcb != null)
            {
                RT_ClientServerInterface.IClient client = DXP.GlobalVars.Client;
                RT_ClientServerInterface.IServerDocument pcbDoc = client.GetDocumentByPath(pathToPcb);
                if (pcbDoc == null)
                {
                    // The dialog is shown only when the document has to be opened, and the finally
                    // block hides it even if OpenDocument throws.
                    DialogService.ShowLoadingProgressDialog(Resources.LoadingText, BoardDocumentName, 0);
                    try
                    {
                        pcbDoc = client.OpenDocument("PCB", BoardDocumentPath);
                    }
                    finally
                    {
                        DialogService.HideLoadingProgressDialog();
                    }
                }
                if (pcbDoc != null)
                {
                    PCBInterfaces.IPCBDocumentInterface pcbDocInterface = pcbDoc as PCBInterfaces.IPCBDocumentInterface;
                    if (pcbDocInterface != null)
                        board= pcbDocInterface.GetIBoard();
                }
            }
            return board;
        }
    }
}
