/*
 * Helpers for creating, saving and inspecting documents in the host design client during an
 * import. CreateDocument and CreatePcbDocument build a fresh document and pass it to SaveDocument,
 * and SaveProject saves a project. Both save paths branch on whether the product reports the
 * "NoGUI" UI feature: they save directly when it does, and otherwise send a WorkspaceManager
 * command. CreatePcbDocument can give the board an eight-letter unique ID hashed from the
 * reference path, so the same input path yields the same ID.
 */
using System;
using System.Linq;
using Basic;
using RT_ClientServerInterface;
using RT_PCB;
using Melnotro.Importers.Allegro.WIP.AllegroFileStubs.Utils;
using Melnotro.Controls.Wpf;
using System.IO;

namespace Melnotro.Importers.Allegro.Utils
{
    /// <summary>
    /// Utility functions used in an Melnotro Designer context.
    /// </summary>
    public static class ImporterUtil
    {
        public const string cProductName_CircuitMaker = "CircuitMaker";

        /// <summary>
        /// Save Melnotro Designer Project File
        /// </summary>
        public static void SaveProject(RT_Workspace.IProject aProject, bool aModified, bool forceCompile = true)
        {
            // A null project, or one with no open server document at its path, is left unsaved
            // without any error.
            if (aProject is null)
            {
                return;
            }
            
            IServerDocument lServerDocument = DXP.GlobalVars.Client.GetDocumentByPath(aProject.DM_ProjectFullPath());
            if (lServerDocument is null)
            {
                return;
            }
            
            lServerDocument.SetModified(aModified);
            // Without a GUI the document saves itself directly, and here DoFileSave receives the
            // document kind looked up from the project path.
            if (DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
            {
                string lDocumentKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(aProject.DM_ProjectFullPath());
                lServerDocument.DoFileSave(lDocumentKind);
            }
            else
            {
                // Made current first because neither command names the project in its parameters,
                // and the compile targets FocusedProject.
                aProject.DM_SetAsCurrentProject();
                
                DXP.ParameterList lParameters = new DXP.ParameterList();
                lParameters.AddParameter("SaveMode", "Standard");
                lParameters.AddParameter("ObjectKind", "Project");
                lParameters.AddParameter("FileFormat", "BINARY");
                
                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject", lParameters.ToString(), null);

                // The compile only runs in the GUI branch, so forceCompile has no effect when
                // NoGUI is supported.
                if (forceCompile)
                {
                    string lProjCompParameters = "Action=Compile|ObjectKind=FocusedProject";
                    DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:Compile", lProjCompParameters, null);
                }
            }
        }

        /// <summary>
        /// Create a new document with given path.
        /// </summary>
        public static IServerDocument CreateDocument(string aFilePath, string aDocKind, string aSaveFormat, bool aOverWrite)
        {
            IServerDocument lServerDocument;
            // A new document is built when overwriting is requested or no file exists at the path;
            // otherwise the existing file is opened as it is.
            if (aOverWrite || !DXP.Utils.FileExists(aFilePath))
            {
                lServerDocument = DXP.GlobalVars.Client?.GetDocumentByPath(aFilePath);
                if (lServerDocument != null)
                {
                    DXP.GlobalVars.Client?.CloseDocument(lServerDocument);
                }
                string fileName = Path.GetFileName(aFilePath);
                // The new document is titled with the bare file name and only gets the full path
                // through SetFileName below.
                lServerDocument = DXP.GlobalVars.Client?.OpenNewDocument(aDocKind, fileName, fileName, false);
                if (lServerDocument != null)
                {
                    DXP.GlobalVars.Client?.ShowDocument(lServerDocument);
                    lServerDocument.SetFileName(aFilePath);
                    // File.Create creates the file or truncates an existing one to zero length,
                    // and Close releases the handle before the save writes to it.
                    File.Create(aFilePath).Close();
                    ImporterUtil.SaveDocument(lServerDocument, true, aSaveFormat);
                }
                else
                {
                    MessageBox.ShowError("Cannot create document from file " + aFilePath, "Error");
                }
            }
            else
            {
                lServerDocument = DXP.GlobalVars.Client?.OpenDocument(aDocKind, aFilePath);
            }

            // With no client every Client?. call yields null, so callers must handle a null
            // document.
            return lServerDocument;
        }

        /// <summary>
        /// Save AD document
        /// </summary>
        public static void SaveDocument(RT_ClientServerInterface.IServerDocument aDocument, bool aModified, string aFileFormat)
        {
            if (aDocument is null)
            {
                return;
            }
            
            aDocument.SetModified(aModified);
            // Without a GUI the document saves itself in aFileFormat; the GUI branch shows and
            // focuses it before sending SaveObject, whose parameters name no document.
            if (DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
            {
                aDocument.DoFileSave(aFileFormat);
            }
            else
            {
                DXP.GlobalVars.Client?.ShowDocument(aDocument);
                aDocument.Focus();
                
                // Chain into the WorkspaceManager since it has extra RegisterDocument logic in mixed mode for OutJob
                DXP.ParameterList lParameters = new DXP.ParameterList();
                lParameters.AddParameter("SaveMode", "Standard");
                lParameters.AddParameter("ObjectKind", "Document");
                // Cannot be ASCII for OutJob to work, otherwise it's treated as a "File Already Exist." error
                lParameters.AddParameter("FileFormat", aFileFormat);

                DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject", lParameters.ToString(), null);
            }
        }
        
        /// <summary>
        /// Retrieve an unique ID from the file path.
        /// </summary>
        private static bool GetConstUniqueIdFromPath(string aBasePath, string aRefPath, string aRefPart1, string aRefPart2, out string aUniqueId)
        {
            // Returns false with an empty ID when aRefPath is empty or the product does not
            // support NoGUI, so IDs are only derived in that mode.
            aUniqueId = "";
            bool result = false;
            // Contrary to static UniqueIDs we need this code also for unit tests
            if (string.IsNullOrEmpty(aRefPath) ||
                !DXP.GlobalVars.Client.ProductInfo().SupportsUIFeature("NoGUI", false))
            {
                return result;
            }

            string lPath;
            // Without a base path only the file name is used; with one, the path relative to the
            // base is used, e.g. base C:\Proj and ref C:\Proj\Boards\a.brd give Boards\a.brd.
            if (string.IsNullOrEmpty(aBasePath))
            {
                lPath = Path.GetFileName(aRefPath);
            }
            else
            {
                lPath = Path.GetRelativePath(AllegroUtils.IncludeTrailingPathDelimiter(aBasePath), aRefPath);
            }
            
            // Each non-empty part is appended after AllegroUtils.IncludeTrailingPathDelimiter, so
            // extra parts yield different IDs for the same file.
            if (!string.IsNullOrEmpty(aRefPart1))
            {
                lPath = AllegroUtils.IncludeTrailingPathDelimiter(lPath) + aRefPart1;
            }
            
            if (!string.IsNullOrEmpty(aRefPart2))
            {
                lPath = AllegroUtils.IncludeTrailingPathDelimiter(lPath) + aRefPart2;
            }
            
            // The key is upper-cased invariantly, so paths that differ only in letter case give
            // the same ID.
            if (!string.IsNullOrEmpty(lPath))
            {
                aUniqueId = GetUniqueIdFromString(lPath.ToUpperInvariant());
                result = true;
            }

            return result;
        }
        
        /// <summary>
        /// Sixteen letters, one for each nibble value from 0 to 15.
        /// </summary>
        private const string uniqIdDigits = "ABCDEFGHIJKLMNOP";

        /// <summary>
        /// Generate an UniqueId from a string
        /// </summary>
        private static string GetUniqueIdFromString(string aValue)
        {
            int lUHash;
            var lDigits = new char[8];

            lUHash = GetHashCodeFromString(aValue);

            // Takes the eight 4-bit nibbles of the hash from lowest to highest and fills the array
            // from the end, so the top nibble becomes the first letter; e.g. hash 0x1F gives
            // AAAAAABP.
            for (int i = 8; i >= 1; i--)
            {
                lDigits[i - 1] = uniqIdDigits[(lUHash & 15) + 1 - 1];
                lUHash >>= 4;
            }

            return new string(lDigits);;
        }

        /// <summary>
        /// Generate an integer from a string.
        /// </summary>
        private static int GetHashCodeFromString(string aValue)
        {
            // Two hashes start at 5381, and each step multiplies by 33 (shift by 5 plus self) and
            // XORs in a character; lHash1 takes even positions and lHash2 odd ones.
            int lHash1 = 5381;
            int lHash2 = lHash1;
            {
                int lStrLen = aValue.Length - 1;
                int lI = 0;
                while (lI <= lStrLen)
                {
                    lHash1 = ((lHash1 << 5) + lHash1) ^ aValue[lI];
                    // Guards the odd slot when the length is odd: for "ABC", lI reaches 2 with
                    // lStrLen 2, so only lHash1 takes 'C'.
                    if (lI < lStrLen)
                    {
                        lHash2 = ((lHash2 << 5) + lHash2) ^ aValue[lI + 1];
                    }

                    lI += 2;
                }
            }

            // The two hashes are combined by multiplying lHash2 by a fixed constant; an empty
            // string leaves both at 5381.
            return lHash1 + (lHash2 * 1566083941);
        }
        
        /// <summary>
        /// Create a PCB document.
        /// </summary>
        public static IServerDocument CreatePcbDocument(string aPath, string aBasePath, string aRefPath)
        {
            // Always overwrites: any existing file at aPath is replaced by a new PCB document
            // saved in binary form.
            IServerDocument lServerDocument = CreateDocument(aPath, "PCB", "Binary", true);
            RT_PCB.IPCB_Board lBoard = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(aPath);
            // The document is returned even when no board is found for the path, and no unique ID
            // is set in that case.
            if (lBoard is null)
            {
                return lServerDocument;
            }
            
            string lUniqueId;
            if (GetConstUniqueIdFromPath(aBasePath, aRefPath, "", "", out lUniqueId))
            {
                lBoard.SetState_UniqueID(lUniqueId);
            }

            return lServerDocument;
        }

        /// <summary>
        /// Retrieve a view from the PCB document.
        /// </summary>
        public static IServerDocumentView GetPCBViewFromDocument(IServerDocument aDocument)
        {
            IServerDocumentView lResult = null;
            if (aDocument != null && aDocument is not null)
            {
                var lServerDocument = aDocument;
                IServerDocumentView lView = null;
                // Returns the first non-panel view whose name matches PCBEditor by SameText, or
                // null when the document is null or has no such view.
                int lViewCount = lServerDocument.GetCount();
                for (int i = 0; i < lViewCount; i++)
                {
                    lView = lServerDocument.GetView(i);
                    if (!lView.GetIsPanel())
                    {
                        if (DXP.StringUtils.SameText(lView.GetViewName(), "PCBEditor"))
                        {
                            break;
                        }
                    }

                    // Cleared so a view that does not match, or a panel view, is not returned
                    // when the loop ends.
                    lView = null;
                }

                lResult = lView;
            }

            return lResult;
        }
        
        public static bool IsAllegroViewer()
        {
            // True whenever ARK_USE_NATIVE_ALLEGRO_IMPORT is set; its value is not inspected.
            return Environment.GetEnvironmentVariable("ARK_USE_NATIVE_ALLEGRO_IMPORT") != null;
        }
        /// <summary>
        /// Sort two PCBPrims.
        /// </summary>
        private static int PolyCompare(object item1, object item2)
        {
            // Both items must be TPcbPrimWrapper instances, or the casts throw
            // InvalidCastException.
            TPcbPrimWrapper lREFirst = (TPcbPrimWrapper) item1;
            TPcbPrimWrapper lRESecond = (TPcbPrimWrapper) item2;
            // Orders by ascending Rank, then ascending Area; e.g. two rank-2 wrappers with areas
            // 5.0 and 3.0 give 1, so the first sorts after the second.
            int lRank = lREFirst.Rank - lRESecond.Rank;
            if (lRank == 0 )
            {
                if (lRESecond.Area > lREFirst.Area)
                {
                    lRank = -1;
                }
                else if (lRESecond.Area < lREFirst.Area)
                {
                    lRank = 1;
                }
                else
                {
                    lRank = 0;
                }
            }

            return lRank;
        }
        
        /// <summary>
        /// Helper class for sorting.
        /// </summary>
        class TPcbPrimWrapper
        {
            /// <summary>
            /// Pairs a primitive with a sort Rank and Area, both starting at zero, for PolyCompare.
            /// </summary>
            public IPCB_Primitive PCBPrim;
            public int Rank;
            public double Area;
            public TPcbPrimWrapper(IPCB_Primitive pcbPrim)
            {
                Rank = 0;
                Area = 0;
                PCBPrim = pcbPrim;
            }

        }
        
        private struct BoardContext
        {
            public IPCB_Board board;
        }

        private static int CountBoardObjects(TObjectSet objSet, ref BoardContext context)
        {
            IPCB_Primitive lPrim;
            IPCB_BoardIterator lBrdIter;
            int lCount = 0;
            // The iterator is destroyed in finally, so it is released even if iteration throws; an
            // empty board counts 0.
            lBrdIter = context.board.BoardIterator_Create();
            try
            {
                lBrdIter.AddFilter_AllLayers();
                lBrdIter.AddFilter_ObjectSet(objSet);
                for (lPrim = lBrdIter.FirstPCBObject(); lPrim != null; lPrim = lBrdIter.NextPCBObject())
                {
                    lCount++;
                }
            }
            finally
            {
                context.board.BoardIterator_Destroy(ref lBrdIter);
            }
            return lCount;
        }
    }
}
