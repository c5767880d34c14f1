/*
 * Builds an in-memory index of an extracted design database folder. TMDx_Database loads a map of
 * port kinds from an ini file or from the built-in defaults, reads the block catalog, and uses the
 * catalog's block UIDs to create the sheet, configuration, variant and component readers for
 * subfolders of its folder path. Each file-backed class pairs a catalog reader with a data reader
 * and reads them once, guarded by fIsRead; the multi-file classes hold one pair per block plus
 * selectors that switch the current pair. The database constructor reads the catalog itself
 * because the sheet list is built from its columns, and TMDx_Database.Read reads everything else.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro;
using Melnotro.Dxp.Classes;
using Melnotro.Importers.Allegro.Utils;
using Melnotro.Importers.Common;
using Melnotro.Importers.Common.Collections;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Common.XCore;
using Melnotro.Importers.Expedition.Utils;
using MDx_Reader = global::Melnotro.Importer.Expedition.Ces.MDx_Reader;

namespace Melnotro.Importer.Expedition.Ces
{
public static class MDX_Structure
{
    #region array defaultSpecComp

    /// <summary>
    /// Default port table, used when no speccomp ini exists. The first entry is the header that the
    /// database constructor checks for. Each later entry has the form kind=library:symbol, and its
    /// kind text matches one of the names GetBuiltInPortType recognizes.
    /// </summary>
    static readonly string[] defaultSpecComp = new string[]{ "[PINCOMPONENTS]", "PORT_IN=builtin:in.1", "PORT_IN=builtin:con_hier_i.1", "PORT_OUT=builtin:out.1", "PORT_OUT=builtin:con_hier_o.1", "PORT_BI=builtin:bi.1", "PORT_BI=builtin:con_hier_bi.1", "SHEET_PINS=builtin:onsheet.1", "SHEET_PINS=builtin:offsheet.1", "POWER_PINS=Globals:vcc.1", "POWER_PINS=Globals:-15v.1", "GROUND_PINS=Globals:agnd.1", "GROUND_PINS=Globals:gnd.1", "RWTERM=builtin:term.1", "NET_RIPPER=builtin:ripper.1" };
    #endregion


    /// <summary>
    /// Catalog of the whole database. It adds a group reader for grpobj.txt to the usual catalog
    /// and data reader pair.
    /// </summary>
    public class TMDx_CatalogList : TMDx_DataFileEntity
    {
        /// <summary>
        /// Built in the constructor but only read by Read, so its contents are valid only after
        /// Read.
        /// </summary>
        protected MDx_Reader.TMDx_GroupReader fGroupObj;
        const string CatalogFileName = "catlgatl.v.txt";
        const string DataFileName = "grpatl.v.txt";

    #region constructor

        /// <summary>
        /// filePath is the catalog folder. All three files are expected directly inside it.
        /// </summary>
        public TMDx_CatalogList(string filePath)
            : base(filePath, CatalogFileName, DataFileName)
        {
            string grpobjFilename = Path.Combine(filePath, "grpobj.txt");
            fGroupObj = new MDx_Reader.TMDx_GroupReader(grpobjFilename);
        }
    #endregion


    #region public methods

        /// <summary>
        /// Reads the group file before the base class reads the catalog and data files. The base
        /// Read sets fIsRead, so repeated calls read nothing again.
        /// </summary>
        public override void Read()
        {
            if (!fIsRead)
            {
                fGroupObj.Read();
            }

            base.Read();
        }
    #endregion


        public MDx_Reader.TMDx_GroupReader GroupObj => fGroupObj;
    }

    /// <summary>
    /// Base for one catalog reader and one data reader that live in the same folder. Subclasses
    /// supply only the two file names.
    /// </summary>
    public abstract class TMDx_DataFileEntity
    {
        protected bool fIsRead;
        protected string fFilePath;
        public MDx_Reader.TMDx_FileReader FCatalog;
        protected MDx_Reader.TMDx_FileReader fDataLog;

    #region constructor

        /// <summary>
        /// The readers are only constructed here, not read, so their contents stay unavailable
        /// until Read runs.
        /// </summary>
        public TMDx_DataFileEntity(string filePath, string catalogFileName, string dataFileName)
        {
            fFilePath = filePath;

            // Catalog

            string f = Path.Combine(filePath, catalogFileName);
            FCatalog = new MDx_Reader.TMDx_FileReader(f);

            // Data Log

            f = Path.Combine(filePath, dataFileName);
            fDataLog = new MDx_Reader.TMDx_FileReader(f);
            fIsRead = false;
        }
    #endregion


    #region public methods

        /// <summary>
        /// Reads both files on the first call only. Later calls are no-ops because fIsRead is set.
        /// </summary>
        public virtual void Read()
        {
            if (!fIsRead)
            {
                FCatalog.Read();
                fDataLog.Read();

                fIsRead = true;
            }
        }
    #endregion
    
    
        public MDx_Reader.TMDx_FileReader Catalog => FCatalog;

        public MDx_Reader.TMDx_FileReader DataLog => fDataLog;

        public string FilePath => fFilePath;
    }

    /// <summary>
    /// Keeps one catalog and data reader pair per block, and FCatalog and fDataLog point at
    /// whichever pair was last selected.
    /// </summary>
    public abstract class TMDx_MultiFileEntity : TMDx_DataFileEntity
    {
        protected StringList<MDx_Reader.TMDx_FileReader> fCatalogFileList;
        protected StringList<MDx_Reader.TMDx_FileReader> fDatalogFileList;

    #region constructor

        /// <summary>
        /// The base constructor still builds a default pair directly inside filePath. The block
        /// pairs go under filePath, in a subfolder named after each list entry with ".BLK"
        /// appended. For example, entry "A1" with catalog "cesatl.v.txt" gives filePath combined
        /// with "A1.BLK\cesatl.v.txt".
        /// </summary>
        public TMDx_MultiFileEntity(string filePath, string catalogFileName, string dataFileName, List<string> list)
        : base(filePath, catalogFileName, dataFileName)
        {
            fCatalogFileList = new StringList<MDx_Reader.TMDx_FileReader>();
            fDatalogFileList = new StringList<MDx_Reader.TMDx_FileReader>();

            string filename;
            MDx_Reader.TMDx_FileReader file;

            for (int i = 0, iu = list.Count; i < iu; i++)
            {
                // Empty or null entries get no pair, so list positions and reader indices can
                // differ when the list contains blanks.
                if (!string.IsNullOrEmpty(list[i]))
                {
                    // Catalog

                    filename = Path.Combine(filePath, list[i] + ".BLK\\" + catalogFileName);
                    file = new MDx_Reader.TMDx_FileReader(filename);
                    // Each reader is keyed by its full file name. That name is what the Selector
                    // substring search looks at.
                    fCatalogFileList.Add(filename, file);

                    // Datalog

                    filename = Path.Combine(filePath, list[i] + ".BLK\\" + dataFileName);
                    file = new MDx_Reader.TMDx_FileReader(filename);
                    fDatalogFileList.Add(filename, file);
                }
            }
        }
    #endregion


    #region private methods

        /// <summary>
        /// Selects the first catalog reader and the first data reader whose file name contains
        /// value, so passing a block UID such as "A1" picks that block's pair. If no name matches,
        /// the previous reader stays current. An empty value matches the first entry.
        /// </summary>
        void SetSelector(string value)
        {
            int i;

            int iu = fCatalogFileList.Count;

            for (i = 0; i < iu; i++)
            {
                // IndexOf returns -1 when value is absent, so the +1 > 0 test is true for any
                // match position, including 0.
                if ((fCatalogFileList.GetObject(i).FileName.IndexOf(value) + 1) > 0)
                {
                    FCatalog = fCatalogFileList.GetObject(i);
                    break;
                }
            }

            int ju = fDatalogFileList.Count;

            for (i = 0; i < ju; i++)
            {
                if ((fDatalogFileList.GetObject(i).FileName.IndexOf(value) + 1) > 0)
                {
                    fDataLog = fDatalogFileList.GetObject(i);
                    break;
                }
            }
        }

        int GetCount() => fCatalogFileList.Count;

        #endregion

        /// <summary>
        /// Selects both lists at the same index. This assumes the two lists hold the same blocks in
        /// the same order, which the constructor keeps by always adding to both lists together.
        /// </summary>
        void ISetSelector(int value)
        {
            FCatalog = fCatalogFileList.GetObject(value);
            fDataLog = fDatalogFileList.GetObject(value);
        }

    #region public methods

        /// <summary>
        /// Reads every per-block reader, but not the default pair made by the base constructor.
        /// That default pair is replaced as soon as either selector is set.
        /// </summary>
        public override void Read()
        {
            if (!fIsRead)
            {
                int i;


                int iu = fCatalogFileList.Count;

                for (i = 0; i < iu; i++)
                {
                    fCatalogFileList.GetObject(i).Read();
                }

                int ju = fDatalogFileList.Count;

                for (i = 0; i < ju; i++)
                {
                    fDatalogFileList.GetObject(i).Read();
                }

                fIsRead = true;
            }
        }
        #endregion


        /// <summary>
        /// Write-only. Assigning a block name fragment switches the current catalog and data
        /// readers.
        /// </summary>
        public string Selector
        {
            set => SetSelector(value);
        }

        public int ISelector
        {
            set => ISetSelector(value);
        }

        public int Count => GetCount();
    }

    /// <summary>
    /// One group of a sheet, taken from a catalog row. Index is that row's 1-based position, and
    /// UID is the row's hex GroupUID parsed into a number.
    /// </summary>
    public class TMdx_SheetGroup
    {
        public long FUID;
        protected string fName;
        public int FIndex;
        protected string fTemplateName;

    #region constructor

        public TMdx_SheetGroup(int index, long id, string name)
        {
            FIndex = index;
            FUID = id;
            // The name passes through FSUtils.ConvertToCorrectPath because it becomes part of an
            // output file name in CreateDocument.
            fName = FSUtils.ConvertToCorrectPath(name);

            fTemplateName = "";
        }
    #endregion


    #region public methods

        /// <summary>
        /// Turns a path that already includes the sheet and group name into the schematic file
        /// path. Path.ChangeExtension appends "." plus the extension when the last segment has no
        /// dot, and otherwise replaces the text after the last dot. For example, "out\CPU_A"
        /// becomes "out\CPU_A." followed by GetSCHExt().
        /// </summary>
        public string CreateDocument(string outputDirPath) =>
            Path.ChangeExtension(outputDirPath, '.' + ImporterUtils_Mentor_DX.GetSCHExt());

        #endregion


        public long UID => FUID;

        public int Index => FIndex;

        public string Name => fName;
    }

    /// <summary>
    /// One design block, read from its own ".BLK" folder, with one or more groups that each produce
    /// a separate schematic document.
    /// </summary>
    public class TMDx_Sheet : TMDx_DataFileEntity
    {
        const string CatalogFileName = "blkatl.v.txt";
        const string DataFileName = "dxdatl.v.txt";

        protected int fMvu;
        protected string fSheetName;
        protected int fCurrentGroupIndex;
        /// <summary>
        /// Holds TMdx_SheetGroup instances only, because AddGroup is the only place that adds to it
        /// and GetGroup casts back.
        /// </summary>
        protected List<object> fGroups;
        protected long fUID;
        protected TMDx_Sheet fParentSheet;

        public int Id;
        public int Index;
        public bool HasSheetSymbols;
        public bool IsBlock;
        public string SUID;
        public TMDx_Sheet NestedGroup;

        /// <summary>
        /// Indexer wrapper over fGroups. It must be created by TMDx_SheetInitInit before Groups is
        /// used.
        /// </summary>
        private _Groups groups;

    #region constructor

        public TMDx_Sheet(string name, string filePath)
        : base(filePath, CatalogFileName, DataFileName)
        {
            // Runs first so that the Groups indexer has its back-reference to this sheet before
            // anything can call it.
            TMDx_SheetInitInit();

            fSheetName = name;
            fGroups = new List<object>();
            HasSheetSymbols = false;
            IsBlock = false;
            ParentSheet = null;
            SUID = "";
            NestedGroup = null;
            fParentSheet = null;
        }
    #endregion


    #region public methods

        /// <summary>
        /// Groups are appended in call order, and CurrentGroupIndex refers to a position in that
        /// order.
        /// </summary>
        public void AddGroup(int index, long id, string name)
        {
            TMdx_SheetGroup group = new TMdx_SheetGroup(index, id, name);
            fGroups.Add(group);
        }


        /// <summary>
        /// Needs at least one group and a valid CurrentGroupIndex. For example, a sheet "CPU" with
        /// groups "A" and "B" and current index 1 gives outputDirPath combined with "CPU_B", plus
        /// the schematic extension.
        /// </summary>
        public string CreateDocument(string outputDirPath)
        {
            outputDirPath = Path.Combine(outputDirPath, FullName);
            return Groups[fCurrentGroupIndex].CreateDocument(outputDirPath);
        }


        /// <summary>
        /// After clearing, GroupCount is 0, and GroupID, FullName and CreateDocument can no longer
        /// index a current group.
        /// </summary>
        public void CloseDocuments()
        {
            fGroups.Clear();
        }


        /// <summary>
        /// Copies the name, folder, both UIDs, Id, Index and the groups, with each group rebuilt
        /// through AddGroup. The copy keeps its defaults for Mvu (0), CurrentGroupIndex (0),
        /// ParentSheet, NestedGroup, HasSheetSymbols and IsBlock.
        /// </summary>
        public TMDx_Sheet Duplicate()
        {
            TMDx_Sheet result = new TMDx_Sheet(fSheetName, fFilePath);

            result.fUID = fUID;
            result.SUID = SUID;
            result.Id = Id;
            result.Index = Index;


            int i;
            int ju = fGroups.Count;

            for (i = 0; i < ju; i++)
            {
                result.AddGroup(Groups[i].Index, Groups[i].FUID, Groups[i].Name);
            }


            // Reads the copy's readers directly instead of calling Read, so the copy's fIsRead
            // stays false and a later Read on it reads both files again.
            result.FCatalog.Read();
            result.fDataLog.Read();

            return result;
        }
    #endregion


    #region private methods

        /// <summary>
        /// Returns the catalog-row position stored for the current group, not the list position and
        /// not the UID.
        /// </summary>
        int GetGroupID()
        {
            return Groups[fCurrentGroupIndex].FIndex;
        }

        /// <summary>
        /// Returns this sheet's Mvu, except that a positive value becomes -1 when the parent's Mvu
        /// is -1. Because the parent's getter applies the same rule, -1 spreads down the whole
        /// parent chain. For example, own 3 with parent -1 gives -1, own 3 with parent 2 gives 3,
        /// and own 0 stays 0.
        /// </summary>
        int GetMvu()
        {
            int result = fMvu;

            // The if without braces makes the inner parent check its only body, so both conditions
            // must hold before -1 is returned.
            if ((result > 0) && (ParentSheet != null))

                if (ParentSheet.Mvu == -1)
                {
                    result = -1;
                }

            return result;
        }

        TMDx_Sheet GetParentSheet()
        {
            return fParentSheet;
        }

        /// <summary>
        /// The group name is added only when there is more than one group, so a single-group sheet
        /// keeps its plain name in file names.
        /// </summary>
        protected string GetFullName()
        {
            string result;

            if (fGroups.Count > 1)
            {
                result = fSheetName + '_' + Groups[fCurrentGroupIndex].Name;
            }
            else
            {
                result = fSheetName;
            }

            return result;
        }

        /// <summary>
        /// Throws for an index outside 0 to GroupCount - 1, as List indexing does.
        /// </summary>
        protected TMdx_SheetGroup GetGroup(int index) => (TMdx_SheetGroup)fGroups[index];

        protected int GetGroupCount() =>fGroups.Count;

        protected void SetName(string value)
        {
            fSheetName = value;
        }

        protected void SetShortName(string value)
        {
            fSheetName = value;
        }
    #endregion


        public int GroupCount => GetGroupCount();

        /// <summary>
        /// Indexer view that lets callers write sheet.Groups[i] while the storage stays an untyped
        /// list.
        /// </summary>
        public struct _Groups
        {
            private readonly TMDx_Sheet outer;

            public _Groups(TMDx_Sheet outer)
            {
                 this.outer = outer;
            }

            public TMdx_SheetGroup this[int index] => outer.GetGroup(index);
       }

        /// <summary>
        /// Returned by ref, so callers work on this sheet's own wrapper instead of a copy of the
        /// struct.
        /// </summary>
        public ref _Groups Groups => ref groups;

        public int GroupID => GetGroupID();

        public int CurrentGroupIndex 
        {
            get => fCurrentGroupIndex;
            set => fCurrentGroupIndex = value;
        }

        public string ShortName 
        {
            get => fSheetName;
            set => SetShortName(value);
        }

        public string FullName => GetFullName();

        public int Mvu
        {
            get => GetMvu();
            set => fMvu = value;
        }

        public TMDx_Sheet ParentSheet
        {
            get => GetParentSheet();
            set => fParentSheet = value;
        }

        /// <summary>
        /// Binds the Groups indexer to this instance. Only the constructor calls it.
        /// </summary>
        protected void TMDx_SheetInitInit()
        {
            groups = new _Groups(this);
        }
    }

    /// <summary>
    /// Ordered, name-keyed list of the sheets built from the catalog's block columns.
    /// </summary>
    public class TMDx_SheetList
    {
        protected StringList<TMDx_Sheet> fSheets;
        private _Sheets sheets;

    #region constructor

        /// <summary>
        /// The catalog columns are parallel arrays indexed by row. MdlNam and BlkUID describe
        /// blocks, while GroupOwnerUID, GroupName and GroupUID describe groups and point back to a
        /// block through its UID.
        /// </summary>
        public TMDx_SheetList(string filePath, TMDx_CatalogList catalog)
        {
            sheets = new _Sheets(this);
            UInt64 id;

            fSheets = new StringList<TMDx_Sheet>();

            string name;
            string systemname;
            string groupname;

            string sUID;
            // These lookups read the catalog's parsed columns, so the catalog must have been read
            // before this constructor runs, as TMDx_Database does.
            MDx_Reader.TMDx_BaseProperty propBlkName = catalog.FCatalog.PropByName["MdlNam"];
            MDx_Reader.TMDx_BaseProperty propBlkID = catalog.FCatalog.PropByName["BlkUID"];
            MDx_Reader.TMDx_BaseProperty propSheetGroup = catalog.FCatalog.PropByName["GroupOwnerUID"];
            MDx_Reader.TMDx_BaseProperty propGroup = catalog.FCatalog.PropByName["GroupName"];
            MDx_Reader.TMDx_BaseProperty propGID = catalog.FCatalog.PropByName["GroupUID"];

            TMDx_Sheet sheet = null;
            // Rows with an empty BlkUID are skipped, but Id still uses the raw row number, so ids
            // can have gaps.
            for (int i = 0, iu = propBlkID.StringsCount; i < iu; i++)
            {
                if(!String.IsNullOrEmpty(propBlkID.Strings[i]))
                {
                    name = propBlkName.Strings[i];
                    sUID = propBlkID.Strings[i];
                    systemname = Path.Combine(filePath,  sUID + ".BLK\\");

                    // A repeated model name falls back to the block UID as both key and sheet
                    // name. For example, a second "TOP" with UID "1B" is stored as "1B".
                    if (fSheets.IndexOfKey(name) >= 0)
                    {
                        name = sUID;
                    }

                    sheet = new TMDx_Sheet(name, systemname);

                    // Id is the 1-based catalog row of the block.
                    sheet.Id = i + 1;
                    sheet.SUID = sUID;
                    fSheets.Add(name, sheet);

                    // Scans every group row for each block, so building the list costs blocks
                    // times group rows.
                    for (int j = 0, ju = propSheetGroup.StringsCount; j < ju; j++)
                    {
                        // The owner UID comparison ignores case, so "1a" matches block "1B"-style
                        // UIDs written in either case.
                        if (DXP.StringUtils.SameText(propSheetGroup.Strings[j], sUID))
                        {
                            groupname = propGroup.Strings[j];
                            // The hex GroupUID is parsed as unsigned and then cast to Int64. In
                            // the default unchecked context, values above Int64.MaxValue wrap to
                            // negative numbers. For example, "FF" gives 255, and a group row at
                            // index 0 gets group index 1.
                            CommonUtils.HexToUInt64(propGID.Strings[j], out id);
                            sheet.AddGroup(j + 1, (Int64)id, groupname);
                        }
                    }
                }
            }
        }
    #endregion


    #region public methods

        /// <summary>
        /// Reads every sheet's catalog and data files in list order. Each sheet skips files it has
        /// already read.
        /// </summary>
        public void Read()
        {
            int iu = fSheets.Count;

            for (int i = 0; i < iu; i++)
            {
                fSheets.GetObject(i).Read();
            }
        }

        public void AddSheet(string name, TMDx_Sheet sheet)
        {
            fSheets.Add(name, sheet);
        }
    #endregion


        public int GetSheetCount()
        {
            return fSheets.Count;
        }

        TMDx_Sheet GetSheets(int index)
        {
            return fSheets.GetObject(index);
        }

        public int SheetCount => GetSheetCount();
   
        #region type _Sheets

        public struct _Sheets
        {
            private readonly TMDx_SheetList outer;

            public _Sheets(TMDx_SheetList outer)
            {
                 this.outer = outer;
            }

            public TMDx_Sheet this[int index] => outer.GetSheets(index);
       }
        #endregion
        
        
        public ref _Sheets Sheets => ref sheets;
    }

    /// <summary>
    /// Configuration readers, one pair per block under the cnfgs folder.
    /// </summary>
    public class TMDx_ConfigList : TMDx_MultiFileEntity
    {
        const string CatalogFileName = "cesatl.v.txt";
        const string DataFileName = "cnfgatl.v.txt";

        public TMDx_ConfigList(string filePath, List<string> list)
            : base(filePath, CatalogFileName, DataFileName, list)
        {

        }
    }

    /// <summary>
    /// Shares its data file name with TMDx_ConfigList and its folder in TMDx_Database. Only the
    /// catalog file name differs.
    /// </summary>
    public class TMDx_VariantList : TMDx_MultiFileEntity
    {
        const string CatalogFileName = "varatl.v.txt";
        const string DataFileName = "cnfgatl.v.txt";

        public TMDx_VariantList(string filePath, List<string> list)
             : base(filePath, CatalogFileName, DataFileName, list)
        {

        }
    }

    /// <summary>
    /// Uses the same file names as TMDx_CompsCacheList. The two differ only in the folder
    /// TMDx_Database gives them.
    /// </summary>
    public class TMDx_CompsList : TMDx_DataFileEntity
    {
        const string CatalogFileName = "cmpatl.v.txt";
        const string DataFileName = "dxdatl.v.txt";

    #region constructor

        public TMDx_CompsList(string filePath)
             : base(filePath, CatalogFileName, DataFileName)
        {

        }
    #endregion
    }

    public class TMDx_CompsCacheList : TMDx_DataFileEntity
    {
        const string CatalogFileName = "cmpatl.v.txt";
        const string DataFileName = "dxdatl.v.txt";

    #region constructor

        public TMDx_CompsCacheList(string filePath)
             : base(filePath, CatalogFileName, DataFileName)
        {

        }
    #endregion
    }

    /// <summary>
    /// Values match the kind names in the port table, with port_NO_SPEC meaning the symbol has no
    /// entry.
    /// </summary>
    public enum TBuiltInPortType : int { port_NO_SPEC = 0, port_PORT_IN = 1, port_PORT_OUT = 2, port_PORT_BI = 3, port_SHEET_PINS = 4, port_POWER_PINS = 5, port_GROUND_PINS = 6, port_RWTERM = 7, port_NET_RIPPER = 8 }

    /// <summary>
    /// Root of the imported data. It owns every list reader plus the port-kind map, and exposes
    /// read-only accessors for them.
    /// </summary>
    public class TMDx_Database
    {
        #region private fields

        string fFolderPath;
        protected TMDx_SheetList fSheets;
        protected TMDx_ConfigList fConfigs;
        protected TMDx_VariantList fVariants;
        protected TMDx_CompsCacheList fCompCache;
        protected TMDx_CompsList fComps;
        protected TMDx_CatalogList fCatalog;
        protected MDX_CesDefReader.TMDx_CesDefData fCesDef;
        /// <summary>
        /// After construction, this maps each stripped symbol name to its kind. It is empty when
        /// the loaded file lacked the header.
        /// </summary>
        protected NamedStringList fPortList;

        public bool SchPowerPorts;
        public bool SchPorts;
        public bool TemplateIgnored;
        public bool HidetitleBlock;
        public bool ForceCompile;
        public bool RemoveHiddenNets;
        public bool CombineSameRefDes;
        public bool ForcePassive;
        public string FootprintName;

        private _PortType portType;
        #endregion


    #region constructor

        /// <summary>
        /// rootPath holds the optional ini files, folderPath holds the database subfolders, and
        /// extractedPath holds the consdef data.
        /// </summary>
        public TMDx_Database(string rootPath, string extractedPath, string folderPath)
        {
            portType = new _PortType(this);

            fFolderPath = folderPath;

            fPortList = new NamedStringList();

            // speccomp.ini takes priority over SL_speccomp.ini, and the built-in table is used
            // only when neither file exists.
            if (File.Exists(Path.Combine(rootPath, "speccomp.ini")))
            {
                fPortList.LoadFromFile(Path.Combine(rootPath, "speccomp.ini"));
            }
            else if (File.Exists(Path.Combine(rootPath, "SL_speccomp.ini")))
            {
                fPortList.LoadFromFile(Path.Combine(rootPath, "SL_speccomp.ini"));
            }
            else
            {
                for (int i = 0; i <= defaultSpecComp.Length - 1; i++)
                {
                    fPortList.ParseAndAdd(defaultSpecComp[i]);
                }
            }

            // Only data that begins with the "[PINCOMPONENTS]" header is used. Anything else is
            // discarded, so every later port lookup yields port_NO_SPEC.
            if (fPortList.Count > 0)
            {
                if (DXP.StringUtils.SameText(fPortList.GetRawValue(0), defaultSpecComp[0]))
                {
                    fPortList.RemoveAt(0);

                    string s;
                    // iu is taken before appending, so the loop visits only the original entries
                    // and not the reverse entries it adds.
                    for (int i = 0, iu = fPortList.Count; i < iu; i++)
                    {
                        s = fPortList.GetValue(i);
                        // Removes characters from the front while any colon remains, which keeps
                        // only the text after the last colon. For example, "builtin:in.1" becomes
                        // "in.1".
                        while ((s.IndexOf(":") + 1) > 0)
                        {
                            s = s.Remove(0, 1);
                        }
                        // Appends a reverse entry that pairs the stripped symbol with its kind
                        // name, so that GetBuiltInPortType can look up "in.1" and get "PORT_IN".
                        fPortList.Add(s, fPortList.GetName(i));
                    }
                }
                else
                {
                    fPortList.Clear();
                }
            }


            List<string> list = new List<string>();

            string folder;

            folder = Path.Combine(fFolderPath, "cdbcatlg");
            fCatalog = new TMDx_CatalogList(folder);
            // Read here rather than in Read, because the BlkUID column and the sheet list below
            // need the parsed catalog.
            fCatalog.Read();

            MDx_Reader.TMDx_BaseProperty prop;
            // When the catalog has no BlkUID column, the sheet, config, variant and component
            // lists are not created and stay null.
            prop = fCatalog.FCatalog.PropByName["BlkUID"];
            if (prop != null)
            {
                // The block UIDs become the per-block subfolder names for the config and variant
                // readers.
                prop.AssignTo(list);

                folder = Path.Combine(fFolderPath, "cdbblks");
                fSheets = new TMDx_SheetList(folder, fCatalog);

                folder = Path.Combine(fFolderPath, "cdbcnfgs");
                fConfigs = new TMDx_ConfigList(folder, list);

                // Uses the same cdbcnfgs folder as the configs. The two read different catalog
                // files there.
                fVariants = new TMDx_VariantList(folder, list);

                folder = Path.Combine(fFolderPath, "cdbcmpcache");
                fCompCache = new TMDx_CompsCacheList(folder);

                folder = Path.Combine(fFolderPath, "cdbcmps");
                fComps = new TMDx_CompsList(folder);
            }

            // The constraint definition data comes from the extracted path, not from the database
            // folder.
            folder = Path.Combine(extractedPath, "consdef");
            fCesDef = new MDX_CesDefReader.TMDx_CesDefData(folder);
            FootprintName = "";
        }
        #endregion


    #region private methods

        MDX_CesDefReader.TMDx_CesDefData GetCesDef()
        {
            return fCesDef;
        }

        TMDx_SheetList GetSheets() => fSheets;

        TMDx_ConfigList GetConfigs() => fConfigs;

        TMDx_VariantList GetVariants() => fVariants;

        TMDx_CatalogList Getcatalog() => fCatalog;

        TMDx_CompsCacheList GetCompCache() => fCompCache;

        TMDx_CompsList GetComps() => fComps;

        #endregion

        /// <summary>
        /// Looks up a symbol name such as "in.1" in the port map and converts the stored kind name,
        /// ignoring case. A missing symbol, an empty value or an unknown kind gives port_NO_SPEC.
        /// </summary>
        TBuiltInPortType GetBuiltInPortType(string index)
        {
            TBuiltInPortType result = TBuiltInPortType.port_NO_SPEC;

            string portKind;

            // An empty map skips the lookup entirely.
            if (fPortList.Count > 0)
            {
                portKind = fPortList.GetValue(index);

                if (!String.IsNullOrEmpty(portKind))
                {
                    if (DXP.StringUtils.SameText(portKind, "PORT_IN"))
                    {
                        result = TBuiltInPortType.port_PORT_IN;
                    }
                    else if (DXP.StringUtils.SameText(portKind, "PORT_OUT"))
                    {
                        result = TBuiltInPortType.port_PORT_OUT;
                    }
                    else if (DXP.StringUtils.SameText(portKind, "PORT_BI"))
                    {
                        result = TBuiltInPortType.port_PORT_BI;
                    }
                    else if (DXP.StringUtils.SameText(portKind, "SHEET_PINS"))
                    {
                        result = TBuiltInPortType.port_SHEET_PINS;
                    }
                    else if (DXP.StringUtils.SameText(portKind, "POWER_PINS"))
                    {
                        result = TBuiltInPortType.port_POWER_PINS;
                    }
                    else if (DXP.StringUtils.SameText(portKind, "GROUND_PINS"))
                    {
                        result = TBuiltInPortType.port_GROUND_PINS;
                    }
                    else if (DXP.StringUtils.SameText(portKind, "RWTERM"))
                    {
                        result = TBuiltInPortType.port_RWTERM;
                    }
                    else if (DXP.StringUtils.SameText(portKind, "NET_RIPPER"))
                    {
                        result = TBuiltInPortType.port_NET_RIPPER;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The catalog was already read in the constructor, and its fIsRead guard makes this second
        /// call a no-op.
        /// </summary>
        public void Read()
        {
            fCatalog.Read();
            fSheets.Read();
            fConfigs.Read();
            fVariants.Read();
            fCompCache.Read();
            fComps.Read();
            fCesDef.Read();
        }

        /// <summary>
        /// Counts schematic documents rather than blocks, because each group of a sheet produces
        /// its own document. For example, sheets with 2 and 1 groups give 3.
        /// </summary>
        public int TotalNumberOfSheets()
        {
            int total = 0;
            for (int i = 0, iu = SheetList.GetSheetCount(); i < iu; i++)
            {
                total = total + SheetList.Sheets[i].GroupCount;
            }

            return total;
        }

        public TMDx_SheetList SheetList => GetSheets();

        public TMDx_ConfigList Configs => GetConfigs();

        public TMDx_VariantList Variants => GetVariants();

        public MDX_CesDefReader.TMDx_CesDefData CesDef => GetCesDef();

        public TMDx_CompsCacheList CompCache => GetCompCache();

        public TMDx_CompsList Comps => GetComps();

        public TMDx_CatalogList Catalog => Getcatalog();

        /// <summary>
        /// By-ref indexer access, so PortType["in.1"] goes through GetBuiltInPortType.
        /// </summary>
        public ref _PortType PortType => ref portType;

        public struct _PortType
        {
            private readonly TMDx_Database outer;

            public _PortType(TMDx_Database outer)
            {
                this.outer = outer;
            }

            public TBuiltInPortType this[string index] => outer.GetBuiltInPortType(index);
        }
    }
}
}
