/*
 * Sets up a per-project output folder next to the project file and loads DC net settings from an
 * XML file in it. For each board it builds and memoizes net lists, component lists and an ODB++
 * export. The export is reused while a per-board cache file's MD5 checksums still match the board
 * file and the export. If net names or component designators contain invalid characters, or a
 * component has duplicate pin names, a temporary copy of the board is renamed and exported
 * instead. Those renames are then stored in the cache.
 */
using Melnotro.PCB;
using Melnotro.DXP;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using PDNA.Services;
using PDNA.DataModel;
using PDNA.Common;
using PDNAnalyzer.Common;

namespace PDNAnalyzer.Source_Code
{
    public class PdnaProject
    {
        /// <summary>
        /// Output folder created beside the project file; the DC net settings and every per-board
        /// export folder live under it.
        /// </summary>
        private static readonly string PDNAOutputFolder = "PDNAnalyzer_Output";
        private static readonly string ODBFileName = "odb.tgz";
        /// <summary>
        /// Cache file stored next to odb.tgz in each board's folder; it holds the board and export
        /// checksums plus any rename records.
        /// </summary>
        private static readonly string ODBCacheFileName = "OdbCache.cfg";

        private RT_Workspace.IProject project = default;
        private DCNetManager dcnetManager = default;        
        public RT_Workspace.IProject Project
        {
            get
            {
                return project;
            }
        }

       
        internal DCNetManager DcnetManager
        {
            get { return dcnetManager; }
            set { dcnetManager = value; }
        }


        private string workingDirectory = default;
        public string WorkingDirectory
        {
            get
            {
                return workingDirectory;
            }
        }
        /// <summary>
        /// Taken from the service provider when the object is constructed; all document, netlist,
        /// command and export calls in this class go through it.
        /// </summary>
        private IADService melnotroDesignerService = PDNAServiceProvider.ADService;
        /// <summary>
        /// Keyed by board object; GetBoardInfo fills an entry once, and later only
        /// UpdateODBIfNecessary replaces the cache on an existing entry.
        /// </summary>
        private Dictionary<IPCB_Board, BoardInformation> boardInfoMap = new Dictionary<IPCB_Board, BoardInformation>();
        
        /// <summary>
        /// The working directory must be set before loading DC nets, because the settings path is
        /// built from workingDirectory.
        /// </summary>
        public PdnaProject(RT_Workspace.IProject project)
        {
            this.project = project;
            CreateWorkingDirectory();
            dcnetManager = new DCNetManager(project);
            dcnetManager.LoadFromFile(GetDCNetsSettingsFileName());
        }

        /// <summary>
        /// A project at Proj\A.PrjPcb gives Proj\PDNAnalyzer_Output; the folder is created only if
        /// it is missing.
        /// </summary>
        private void CreateWorkingDirectory()
        {
            string rootDirectory = Path.GetDirectoryName(project.DM_ProjectFullPath());
            workingDirectory = Path.Combine(rootDirectory, PDNAOutputFolder);
            if (!Directory.Exists(workingDirectory)) Directory.CreateDirectory(workingDirectory);
        }


		#region ODB CHECKS

		/// <summary>
		/// Returns true at the first component whose pin designators repeat; a null list counts as
		/// having no duplicates.
		/// </summary>
		private bool HasDuplicatePins(IEnumerable<ComponentObject> components)
        {
            if (components != null)
            {
                foreach (var component in components)
                {
                    if (StringUtils.CheckStringsHasDuplicate(component.GetPins().Select(pin => pin.Designator)))
                    {
                        return true;
                    }
                }                
            }
            return false;
        }

        /// <summary>
        /// Stops at the first net name with invalid characters; a null list returns false.
        /// </summary>
        private bool NetsHasInvalidChars(IEnumerable<NetObject> nets)
        {
            if (nets != null)
            {
                foreach (var net in nets)
                {
                    if (StringUtils.HasInvalidChars(net.Name))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same early exit as the net check, applied to component designators.
        /// </summary>
        private bool ComponentDesignatorHasInvalidChars(IEnumerable<ComponentObject> components)
        {
            if (components != null)
            {
                foreach (var component in components)
                {
                    if (StringUtils.HasInvalidChars(component.Designator))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every net and component on all layers, renames those whose names contain invalid
        /// characters, and returns one record per rename; a null board yields an empty list.
        /// </summary>
        public IEnumerable<RenamedPrim> CorrectInvalidCharsInBoard(IPCB_Board ownerBoard)
        {
            List<RenamedPrim> ret = new List<RenamedPrim>();
            if (ownerBoard == null)
            {
                return ret;
            }

            IPCB_BoardIterator iter = ownerBoard.BoardIterator_Create();
            try
            {
                // Only nets and components are visited, so the loop below needs just those two
                // branches.
                iter.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentObject, TObjectId.eNetObject));
                PCB.IPCB_AbstractIteratorHelper.AddFilter_LayerSet(iter, PCB.PCBConstant.V6AllLayersSet);
                iter.AddFilter_Method(TIterationMethod.eProcessAll);
                IPCB_Primitive pr = iter.FirstPCBObject();

                // Separate counters for nets and components, incremented only when a rename
                // happens, so the suffix counts renamed objects of that kind.
                int netCounter = 1;
                int compCounter = 1;

                while (pr != null)
                {
                    if (pr.GetState_ObjectID() == TObjectId.eNetObject)
                    {
                        IPCB_Net? net = pr as IPCB_Net;
                        if (net != null)
                        {
                            string original = net.GetState_Name();
                            if (StringUtils.HasInvalidChars(original))
                            {
                                // The numeric suffix keeps names apart when two originals clean to
                                // the same text: two nets that both clean to X become pdna_net_X_1
                                // and pdna_net_X_2.
                                string newName = "pdna_net_" + StringUtils.ReplaceInvalidChars(original) + "_" + netCounter;
                                ++netCounter;
                                RenamedPrim renamedPrim = new RenamedPrim
                                {
                                    UniqueID = net.GetState_UniqueId(),
                                    NewName = newName,
                                    OriginalName = original
                                };
                                net.SetState_Name(newName);
                                ret.Add(renamedPrim);
                            }
                        }
                    }
                    else if (pr.GetState_ObjectID() == TObjectId.eComponentObject)
                    {
                        IPCB_Component? comp = pr as IPCB_Component;
                        if (comp != null)
                        {
                            string original = comp.GetState_Name().GetState_Text();
                            if (StringUtils.HasInvalidChars(original))
                            {
                                string newName = "pdna_comp_" + StringUtils.ReplaceInvalidChars(original) + "_" + compCounter;
                                ++compCounter;

                                // Component records also keep the position, which net records do
                                // not.
                                RenamedPrim renamedPrim = new RenamedPrim
                                {
                                    UniqueID = comp.GetState_UniqueId(),
                                    NewName = newName,
                                    X = comp.GetState_XLocation(),
                                    Y = comp.GetState_YLocation(),
                                    OriginalName = original
                                };

                                comp.GetState_Name().SetState_Text(newName);
                                ret.Add(renamedPrim);
                            }

                            // The comment text is cleaned in place but gets no record and no
                            // numbered suffix.
                            string comment = comp.GetState_Comment().GetState_Text();
                            if (StringUtils.HasInvalidChars(comment))
                            {
                                string newComment = StringUtils.ReplaceInvalidChars(comment);
                                comp.GetState_Comment().SetState_Text(newComment);
                            }
                        }
                    }
                    pr = iter.NextPCBObject();
                }
            }
            finally
            {
                // Runs even if a rename throws, so the iterator is always released.
                ownerBoard.BoardIterator_Destroy(ref iter);
            }
            return ret;
        }

        /// <summary>
        /// Renames every pad that shares its name with another pad in the same component and
        /// returns one record per renamed pad.
        /// </summary>
        public IEnumerable<RenamedPrim> CorrectDuplicatePinNumberInComponent(IPCB_Component component)
        {
            List<RenamedPrim> ret = new List<RenamedPrim>();
            IPCB_GroupIterator iter = component.GroupIterator_Create();
            try
            {
                // Pads are collected first, so the grouping below sees the names as they were
                // before any rename.
                List<IPCB_Pad> padList = new List<IPCB_Pad>();
                IPCB_Primitive pr = iter.FirstPCBObject();
                while (pr != null)
                {
                    if (pr.GetState_ObjectID() == TObjectId.ePadObject)
                    {
                        IPCB_Pad? pad = pr as IPCB_Pad;
                        if (pad != null)
                        {
                            padList.Add(pad);
                        }
                    }
                    pr = iter.NextPCBObject();
                }

                // Groups pads by name and keeps only names used more than once; pads with unique
                // names are left alone.
                var query = from p in padList group p by p.GetState_Name() into g where g.Count() > 1 select g;

                foreach (var duplicates in query)
                {
                    // Numbering restarts for each duplicate group, and every pad in the group is
                    // renamed, the first one included: three pads named 1 become pdna_pin_1_1,
                    // pdna_pin_1_2 and pdna_pin_1_3.
                    int count = 1;
                    foreach (var pad in duplicates)
                    {
                        string id = pad.GetState_UniqueId();
                        string descriptor = pad.GetState_PinDescriptorString();
                        string oldName = pad.GetState_Name();
                        string newName = "pdna_pin_" + StringUtils.ReplaceInvalidChars(oldName) + "_" + count;
                        ++count;
                        // The record reads the original name before SetState_Name below overwrites
                        // it.
                        RenamedPrim renamedPrim = new RenamedPrim
                        {
                            UniqueID = id,
                            OriginalName = pad.GetState_Name(),
                            NewName = newName,
                            X = pad.GetState_XLocation(),
                            Y = pad.GetState_YLocation(),
                        };
                        ret.Add(renamedPrim);
                        pad.SetState_Name(newName);
                    }
                }
            }
            finally
            {
                component.GroupIterator_Destroy(ref iter);
            }
            return ret;
        }

        /// <summary>
        /// Applies the per-component pin fix to every component on the board and joins all the
        /// records into one list; a null board yields an empty list.
        /// </summary>
        public IEnumerable<RenamedPrim> CorrectDuplicatePinNumberInBoard(IPCB_Board ownerBoard)
        {
            List<RenamedPrim> ret = new List<RenamedPrim>();
            if (ownerBoard == null)
            {
                return ret;
            }

            IPCB_BoardIterator iter = ownerBoard.BoardIterator_Create();
            try
            {
                iter.AddFilter_ObjectSet(new TObjectSet(TObjectId.eComponentObject));
                PCB.IPCB_AbstractIteratorHelper.AddFilter_LayerSet(iter, PCB.PCBConstant.V6AllLayersSet);
                iter.AddFilter_Method(TIterationMethod.eProcessAll);
                IPCB_Primitive pr = iter.FirstPCBObject();
                while (pr != null)
                {
                    if (pr.GetState_ObjectID() == TObjectId.eComponentObject)
                    {
                        IPCB_Component? comp = pr as IPCB_Component;
                        if (comp != null)
                        {
                            ret.AddRange(CorrectDuplicatePinNumberInComponent(comp));
                        }
                    }
                    pr = iter.NextPCBObject();
                }
            }
            finally
            {
                ownerBoard.BoardIterator_Destroy(ref iter);
            }
            return ret;
        }

        /// <summary>
        /// A missing file is a no-op, and any delete failure is ignored so cleanup never aborts the
        /// caller.
        /// </summary>
        private void SafeDeleteFile(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the cached export when it is still valid; otherwise it regenerates odb.tgz and
        /// rewrites the cache. It returns null when no export file ends up on disk.
        /// </summary>
        private ODBCache GenerateODBppFile(IPCB_Board board, IEnumerable<ComponentObject> components, IEnumerable<NetObject> nets)
        {
            string fileName = board.GetState_FileName();
            string baseName = Path.GetFileNameWithoutExtension(fileName);
            string odbDirectory = Path.Combine(this.workingDirectory, baseName);
            if (!Directory.Exists(odbDirectory)) Directory.CreateDirectory(odbDirectory);
            string odbFile = Path.Combine(this.workingDirectory, baseName, ODBFileName);
            string odbCacheFile = Path.Combine(this.workingDirectory, baseName, ODBCacheFileName);

            IServerDocument? boardDocument = melnotroDesignerService.GetDocumentByPath(fileName);
            ODBCache? odbCache = ODBCache.LoadFromFile(odbCacheFile);
            // The cache is reused only when the cache file loads, the board document is open and
            // unmodified, odb.tgz exists, and both MD5 checksums match the stored ones.
            if (odbCache != null && boardDocument != null)
            {
                if (boardDocument.GetModified() == false && File.Exists(odbFile))
                {
                    odbCache.ODBFile = odbFile;
                    if (DXP.Utils.GetFileMD5Hash(fileName) == odbCache.BoardFileCheckSum &&
                        DXP.Utils.GetFileMD5Hash(odbFile) == odbCache.ODBFileCheckSum)
                    {
                        return odbCache;
                    }
                }
            }
            // The old export is deleted first, so the File.Exists check after export reflects only
            // this run.
            odbCache = new ODBCache();
            SafeDeleteFile(odbFile);
            // The checks run on the net and component lists passed in, which
            // RetrieveBoardInformation gathered from the board.
            bool needRename = HasDuplicatePins(components) || ComponentDesignatorHasInvalidChars(components) || NetsHasInvalidChars(nets);
            if (needRename)
            {
                // copy the file to a new name
                string tempFileName = Path.Combine(odbDirectory, ConstValue.DummyFileName);
                if (File.Exists(tempFileName))
                {
                    SafeDeleteFile(tempFileName);
                }

                IServerDocument tempServerDocument;
                // A modified document is saved to the temporary path with a designer command, so
                // unsaved edits reach the copy; an unmodified board is copied straight from disk.
                if (boardDocument != null && boardDocument.GetModified())
                {
                    string processName = "WorkspaceManager:SaveObjectAsSilent";
                    string parameters = String.Format("NewPath={0}|Format=PCB Binary Files", tempFileName);                                                                                                  
                    melnotroDesignerService.RunADCommand(processName, parameters);
                }
                else
                {
                    File.Copy(fileName, tempFileName);
                }
                
                // If neither the save command nor the copy produced the file, no export is
                // attempted.
                if (!File.Exists(tempFileName))
                {
                    return null;
                }

                FileInfo fileInfo = new FileInfo(tempFileName);
                // The read-only flag is cleared so the renamed copy can be saved, even when the
                // board file itself is read-only.
                fileInfo.IsReadOnly = false;

                tempServerDocument = null;
                try
                {
                    tempServerDocument = melnotroDesignerService.OpenDocument("PCB", tempFileName);
                    if (tempServerDocument != null)
                    {
                        IPCB_Board tempBoard = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(tempFileName);
                        if (tempBoard == null)
                        {
                            // Returning here still runs the finally block, which closes the
                            // document and deletes the temporary file.
                            return null;
                        }
                        List<RenamedPrim> renamedObjects = new List<RenamedPrim>();
                        // Invalid characters are fixed before duplicate pins, so the pin renames
                        // start from the already cleaned component data.
                        renamedObjects.AddRange(CorrectInvalidCharsInBoard(tempBoard));
                        renamedObjects.AddRange(CorrectDuplicatePinNumberInBoard(tempBoard));

                        // The renamed copy is saved before export because the export is given the
                        // file path, not the in-memory board.
                        tempServerDocument.DoFileSave("");
                        melnotroDesignerService.GenerateODBpp(project, tempFileName, odbFile);
                        // Rename records are stored only when the temporary document opened;
                        // otherwise the cache keeps no rename list.
                        odbCache.RenamedPrimList = renamedObjects;
                    }
                }
                finally
                {
                    if (tempServerDocument != null)
                    {
                        melnotroDesignerService.CloseDocument(tempServerDocument);
                    }
                    // The temporary board is deleted in every case; only the export and the cache
                    // survive.
                    SafeDeleteFile(tempFileName);                    
                }
            }
            else
            {
                melnotroDesignerService.GenerateODBpp(project, fileName, odbFile);
            }

            // The board checksum is taken from the original board file, not the temporary copy, so
            // the next validity check compares against the board as stored.
            if (File.Exists(odbFile))
            {
                odbCache.ODBFile = odbFile;
                odbCache.ODBFileCheckSum = DXP.Utils.GetFileMD5Hash(odbFile);
                odbCache.BoardFileCheckSum = DXP.Utils.GetFileMD5Hash(fileName);
                ODBCache.SaveToFile(odbCache, odbCacheFile);
                return odbCache;
            }
            return null;
        }

        /// <summary>
        /// The same generator instance is passed to both list calls. The lists are built before the
        /// export because GenerateODBppFile uses them to decide whether renaming is needed.
        /// </summary>
        private BoardInformation RetrieveBoardInformation(IPCB_Board board)
        {
            IdGenereator idGenerator = new IdGenereator(0);
            BoardInformation boardInfo = new BoardInformation
            {
                Board = board,
                BoardFile = board.GetState_FileName(),
                Nets = melnotroDesignerService.GetNetList(board, idGenerator),
                Components = melnotroDesignerService.GetComponentList(board, idGenerator)
            };
            boardInfo.OdbCache = GenerateODBppFile(board, boardInfo.Components, boardInfo.Nets);
            return boardInfo;
        }
  
        /// <summary>
        /// The first call for a board runs the full retrieval, including a possible export; later
        /// calls return the stored object without re-checking the export.
        /// </summary>
        public BoardInformation GetBoardInfo(IPCB_Board board)
        {
            if (!boardInfoMap.ContainsKey(board))
            {
                boardInfoMap[board] = RetrieveBoardInformation(board);
            }
            return boardInfoMap[board];
        }

        #endregion

        /// <summary>
        /// Fixed file name in the working directory, shared by the load in the constructor and by
        /// SaveDCNetManagerToFile.
        /// </summary>
        private string GetDCNetsSettingsFileName()
        {
            string fileName = Path.Combine(workingDirectory, "DCNets.xml");
            return fileName;
        }

        public void SaveDCNetManagerToFile()
        {
            dcnetManager.SaveToFile(GetDCNetsSettingsFileName());
        }

        /// <summary>
        /// Always calls GenerateODBppFile, whose checksum test decides whether the export is reused
        /// or rebuilt; the stored net and component lists are not re-read.
        /// </summary>
        public void UpdateODBIfNecessary(BoardInformation boardInfo)
        {
            boardInfo.OdbCache = GenerateODBppFile(boardInfo.Board, boardInfo.Components, boardInfo.Nets);
        }

        /// <summary>
        /// Mirrors the reuse test in GenerateODBppFile, but uses the in-memory cache. The export
        /// counts as stale when the board is not open or has unsaved edits, when there is no cache,
        /// or when the file is missing or either checksum differs.
        /// </summary>
        public bool IsODBOutOfDate(BoardInformation boardInfo)
        {
            string boardFile = boardInfo.Board.GetState_FileName();
            IServerDocument? boardDocument = melnotroDesignerService.GetDocumentByPath(boardFile);
            if (boardDocument == null || boardDocument.GetModified())
            {
                return true;
            }

            if (boardInfo.OdbCache != null)
            {
                ODBCache cache = boardInfo.OdbCache;
                string odbFile = boardInfo.OdbFile;
                if (File.Exists(odbFile) &&
                    DXP.Utils.GetFileMD5Hash(boardFile) == cache.BoardFileCheckSum &&
                    DXP.Utils.GetFileMD5Hash(odbFile) == cache.ODBFileCheckSum)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
