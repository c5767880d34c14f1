/*
 * Converts an Expedition central library and the files it references into PCB library documents.
 * BuildFromMEFiles reads the central file's partition table into fLibFileInfoList. It then builds
 * mappable layers, padstacks and cell partition databases from the referenced files, and sizes the
 * signal layers from the largest layer count of any cell. ImportToAD runs afterwards: it logs the
 * referenced files, optionally loads CSV footprint-rename tables, and writes one binary PCB
 * library per cell partition database into the project. fLibFileInfoList is the shared state every
 * later step filters by file type, so BuildFromMEFiles must come first.
 */
namespace Melnotro.Importers.Expedition;

using DXP;
using RT_ClientServerInterface;
using RT_Importer;
using RT_PCB;
using RT_Workspace;
using System;
using Melnotro.Importers.Common;

/*=============================================================================*\

Expedition Central-library handler (1)

[Expedition Database Format] Central Library is the project thereafter

HEADER "OI_5.3"
PROJECT "lmc-filename"
%Schematic (invariably none)
%PcbNetClassType (PcbNetClass ? fnets)
%PcbRelativePadstkRot
%OnSolderTopType (OnSolderTop ? fcells)
[NetHideReferenceReferenceList (invariably none)]
GRE	type:NetHideReferenceReferenceList, {currentRow=100001, totalRows=0}"

"LIBFILES"
"Layout\\Jobprefdb.jpf" (various)
"Padstacks.pdx" (various)	(1 + number of unique padstacks)
"Cells.cdb"	(number of partitions)
EOF

The Expedition LMC (central file) file "Cells.cdb" (Expedition 2012) contains "
1") libfiles:
Jobprefdb.jpf (see below)
Padstacks.pdx
Cells.cdb

2) OI header: (3) identifies the project name

3) PcbNetClassTypes: (fnets)

4) OnSolderTopType: (fcells)

Expedition Database Format for the Central file Cells.cdb (below the Partition level)
(2) Cell (Footprint) [the partition]

Part/Symbol is not automatically 'associated'

There are three elements to an associated Expedition 'part' (which may have more than one form factor - i.e. footprint)
   part instance (refdes)
   electrical physical symbol instance
   part dbase

\*============================================================================*/

public static class MELibrary
{

/*---------------------------------------------------------------------------*/
public struct TMECentLibPrtnFileInfo
{

    /// <summary>
    /// Index of the partition entry in the central file; it pairs a PartitionType item with the
    /// PartitionName item carrying the same index.
    /// </summary>
    public int FCentralLibDbId;
    /// <summary>
    /// Integer read from PartitionType, compared against TMELibraryFileType values cast to int.
    /// </summary>
    public int FLibFileType;
    /// <summary>
    /// Library directory combined with the PartitionName value, with forward slashes turned to
    /// backslashes; stays empty when no PartitionName item has the same id.
    /// </summary>
    public string FLibFilePath;
}

/// <summary>
/// Each member's integer value comes from its position and is compared with the partition types
/// read from the file, so members must not be reordered; CellDb (0), Padstack (6) and PartDb (7)
/// are the values this file tests.
/// </summary>
public enum TMELibraryFileType
{
    eMELibFileTypeCellDb,
    eMELibFileTypeUnknown01,
    eMELibFileTypeUnknown02,
    eMELibFileTypeUnknown03,
    eMELibFileTypeUnknown04,
    eMELibFileTypeUnknown05,
    eMELibFileTypePadstack,
    eMELibFileTypePartDb,
    eMELibFileTypeUnknown08,
    eMELibFileTypeUnknown09,
    eMELibFileTypeUnknown10,
    eMELibFileTypeUnknown11,
    eMELibFileTypeUnknown12,
    eMELibFileTypeSymbol
}

/// <summary>
/// Reads the LMC file and builds up internal structures with other libfiles
/// which are required to translate directly to PcbLibFiles
/// </summary>
/// 
public class TMELibrary
{
    /// <summary>
    /// Forward slashes in the path become backslashes. fCSVDictionary stays null until
    /// BuildCSVDictionary runs, so cell import receives null when no CSV path was set.
    /// </summary>
    public TMELibrary(string aFilePath)
    {
        fFilePath = aFilePath.Replace("/", "\\");
        Array.Resize(ref fLibFileInfoList, 0);
        fLibCellInfoDefs = new MECentLibCellInfo.TMECentLibCellInfoDefs();
        fMappableLayers = new MELibMappableLayerDefs.TMELibMappableLayerDefs();
        fPadstackDefs = new MEPadstack.TMEPadstackDefs();
        Array.Resize(ref fCellDbList, 0);
        fCSVFileList = [];
        fCSVDictionary = null;
        fCSVPath = "";
    }

    /*==============================================*\
    Read the primary LMC file and all the referenced
    libfiles, building the internals structures
    \*==============================================*/
    public void BuildFromMEFiles(IHandler_Status aHandler)
    {
        // Sets the folder MEReader prints sections to, a subfolder beside the central file; Unnull
        // guards the null that GetDirectoryName can return.
        MEReader.Gv_PrintSectionsFolder = System.IO.Path.Combine(StringUtils.Unnull(System.IO.Path.GetDirectoryName(FilePath)), "ExtratedData");
        // Order matters: every later step filters fLibFileInfoList, padstacks must exist before
        // cells are built against them, and signal layers are sized only after every cell reports
        // its layer count.
        PopulateCentLibInfos();
        CreateMappableLayerDefs(aHandler);
        CreatePadstacks (aHandler);
        CreateCells(aHandler);
        UpdateSignalLayerDefs();
    }

    /// <summary>
    /// Top-level routine to import the PcbLibFiles into Melnotro2004
    /// </summary>
    /// <param name="aHandler"></param>
    /// <param name="aLogSection"></param>
    /// <param name="aDProject"></param>
    /// <param name="aOutputDirPath"></param>
    public void ImportToAD(
        IHandler_Status aHandler,
        ILogSection aLogSection,
        RT_Workspace.IProject aDProject,
        string aOutputDirPath
    )
    {
        // Publishes this library's layer definitions globally again for the cell import, and
        // zeroes the offsets so footprint coordinates are not shifted.
        MELibGlobals.Gv_MappableUserLayerDefs = fMappableLayers;
        TranslateUtils.OffsetX = 0;
        TranslateUtils.OffsetY = 0;
        TranslateUtils.SetLogSection(aLogSection);
        OutputLogFileMessages();
        fMappableLayers.OutputLogFileMessages();
        fPadstackDefs.OutputLogFileMessages();
        // The CSV dictionary is built only when a CSV path was assigned; otherwise null is passed
        // to each cell import.
        if (!string.IsNullOrEmpty(CSVPath))
        {
            BuildCSVDictionary();
        }
        for (var i = 0; i <= fCellDbList.Length - 1; i++)
        {
            // Output name keeps the partition file's base name, e.g. "Cells.cdb" becomes
            // "Cells.PcbLib" if the client reports "PcbLib" as the PCBLIB extension.
            var fileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(fCellDbList[i].FilePath), "." + GlobalVars.Client.GetDefaultExtensionForDocumentKind("PCBLIB"));
            // Each partition logs into its own subsection; the parent section is restored after
            // the loop.
            TranslateUtils.SetLogSection(aLogSection.AddSubSection("Translate cell partition database " + System.IO.Path.GetFileName(fCellDbList[i].FilePath) + " to PCB library file " + fileName + "."));
            if (aHandler != null)
            {
                // The progress range is the number of cells in this partition.
                aHandler.PercentBegin(fCellDbList[i].Cells.Length);
                aHandler.Set_StatusText1("Create PCB Library: " + fileName);
            }

            var docName = System.IO.Path.Combine(aOutputDirPath, fileName);
            // The document is created, added to the project, then looked up by path; if the lookup
            // returns null, this partition is neither imported nor saved.
            var doc = Common.Utils.ImporterUtil.CreateDocument(docName, "PCBLIB", "Binary", true);
            aDProject.DM_AddSourceDocument(docName);
                    
            var pcbLibrary = PCB.GlobalVars.PCBServer.GetPCBLibraryByPath(docName);
            if (pcbLibrary != null)
            {
                // Remove the default footprint of the new library
                var footprint = pcbLibrary.GetState_CurrentComponent();
                if (footprint != null)
                {
                    pcbLibrary.RemoveComponent(ref footprint);
                }

                // Collects fixup lines produced by the cell import; they are written in the
                // finally block, so lines gathered before an exception still reach
                // "<name>.Fixup.CSV".
                var csvFixups = new List<string>();
                try
                {
                    // Layers are mapped onto the new library's board before the cells are imported
                    // into it.
                    fMappableLayers.ImportToAD(pcbLibrary.GetState_Board());
                    fCellDbList[i].ImportToAD(pcbLibrary, aHandler, csvFixups, fCSVDictionary);
                }
                finally
                {
                    if (csvFixups.Count != 0)
                    {
                        File.WriteAllLines(System.IO.Path.ChangeExtension(docName, ".Fixup.CSV"), csvFixups);
                    }
                }
                if (aHandler != null)
                {
                    aHandler.PercentEnd();
                    aHandler.Set_StatusText1("Save PCB Library: " + fileName);
                }

                // Saves as binary and closes the document; DoEvents lets the UI process messages
                // between partitions.
                Common.Utils.ImporterUtil.SaveDocument(doc, true, "Binary");
                GlobalVars.Client.CloseDocument(doc);
                Melnotro.Controls.Wpf.ApplicationEvents.DoEvents();
            }
        }
        TranslateUtils.SetLogSection(aLogSection);
    }

    /// <summary>
    /// Path to the central LMC file; its directory is the base for every referenced file and for
    /// the job preferences file.
    /// </summary>
    private string fFilePath;

    public string FilePath
    {
        get { return fFilePath; }
        set { fFilePath = value; }
    }



    /// <summary>
    /// One entry per PartitionType item, filled by PopulateCentLibInfos.
    /// </summary>
    private TMECentLibPrtnFileInfo[] fLibFileInfoList = Array.Empty<TMECentLibPrtnFileInfo>();

    /// <summary>
    /// Cell info from the central file plus every readable part database; its cell count sets the
    /// progress range in CreateCells.
    /// </summary>
    private MECentLibCellInfo.TMECentLibCellInfoDefs fLibCellInfoDefs;

    private MELibMappableLayerDefs.TMELibMappableLayerDefs fMappableLayers;

    private MEPadstack.TMEPadstackDefs fPadstackDefs;

    /// <summary>
    /// One database per existing, non-empty cell partition file, in partition-table order.
    /// </summary>
    private MECell.TMECellPartitionDatabase[] fCellDbList = Array.Empty<MECell.TMECellPartitionDatabase>();


    /// <summary>
    /// Populate CentLibPartitionInfos from the CentralPartitionDatabase
    /// file (Central-Partition-Database.CDB)
    /// </summary>
    private void PopulateCentLibInfos()
    {
        // Reset first so a rebuild does not keep old entries; if the read fails the list stays
        // empty and every later step finds no files.
        Array.Resize(ref fLibFileInfoList, 0);

        var mEReader = new MEReader.TMEReader(FilePath);
        // Skip this if reading the CDB file fails
        if (!mEReader.Read())
        {
            return;
        }

        // Two passes: PartitionType gives id and type, then PartitionName is matched by id. For
        // example, type item 3 and name item 3 with "Cells/Part.cdb" give
        // "<libdir>\Cells\Part.cdb".
        var section = mEReader.FindSection("PartitionType");
        if (section != null)
        {
            Array.Resize(ref fLibFileInfoList, section.Data.Count);
            for (var i = 0; i <= section.Data.Count - 1; i++)
            {
                fLibFileInfoList[i].FCentralLibDbId = section.Items[i].FIndex;
                fLibFileInfoList[i].FLibFileType = section.Items[i].AsInteger();
                fLibFileInfoList[i].FLibFilePath = "";
            }
        }
        // Populate library relative path & names
        var libraryDir = StringUtils.Unnull(System.IO.Path.GetDirectoryName(FilePath));
        // Names whose id has no type entry are dropped; the first matching entry takes the path.
        section = mEReader.FindSection("PartitionName");
        if (section != null)
        {
            for (var i = 0; i <= section.Data.Count - 1; i++)
            {
                for (var j = 0; j <= fLibFileInfoList.Length - 1; j++)
                {
                    if (fLibFileInfoList[j].FCentralLibDbId == section.Items[i].FIndex)
                    {
                        fLibFileInfoList[j].FLibFilePath = System.IO.Path.Combine(libraryDir, section.Items[i].AsString().Replace("/", "\\"));
                        break;
                    }
                }
            }
        }
        // Cell info is read from the central reader before the variable is reused for part
        // database readers.
        fLibCellInfoDefs.CreateCellInfo(mEReader);

        // Add the info of the referenced part databases
        for (var i = 0; i <= fLibFileInfoList.Length - 1; i++)
        {
            // Each readable part database adds its info; unreadable ones are skipped without a log
            // entry.
            if (fLibFileInfoList[i].FLibFileType == (int)TMELibraryFileType.eMELibFileTypePartDb)
            {
                mEReader = new MEReader.TMEReader(fLibFileInfoList[i].FLibFilePath);
                if (mEReader.Read())
                {
                    fLibCellInfoDefs.AddPartDBInfo(mEReader);
                }
            }
        }
    }

    /// <summary>
    /// Builds layers in a fixed order: defaults, the job preferences file, every cell database,
    /// then every padstack file; SetupLayers runs after all of them.
    /// </summary>
    private void CreateMappableLayerDefs(IHandler_Status aHandler)
    {
        // The global is cleared while the layers are rebuilt; CreateCells and ImportToAD set it
        // again.
        MELibGlobals.Gv_MappableUserLayerDefs = null;
        fMappableLayers.InitDefaultLayers();
        // The job preferences file sits at a fixed relative path beside the central file, whether
        // or not the partition table lists it.
        AppendLayersFromMEFile(System.IO.Path.Combine(StringUtils.Unnull(System.IO.Path.GetDirectoryName(FilePath)), "Layout\\JobPrefsDB.jpf"));
        for (var i = 0; i <= fLibFileInfoList.Length - 1; i++)
        {
            if (fLibFileInfoList[i].FLibFileType == (int)TMELibraryFileType.eMELibFileTypeCellDb)
            {
                AppendLayersFromMEFile(fLibFileInfoList[i].FLibFilePath);
            }
        }
        for (var i = 0;i <= fLibFileInfoList.Length - 1; i++)
        {
            if (fLibFileInfoList[i].FLibFileType == (int)TMELibraryFileType.eMELibFileTypePadstack)
            {
                AppendLayersFromMEPadstackFile(fLibFileInfoList[i].FLibFilePath);
            }
        }

        // (Do as late as possible)
        fMappableLayers.SetupLayers();

        // Missing or zero-length files and files the reader cannot read add no layers.
        void AppendLayersFromMEFile(string aMEFileName)
        {
            // Skip empty cell db files
            if (!File.Exists(aMEFileName))
            {
                return;
            }
            if (Common.Utils.CommonUtils.GetFileSizeByName(aMEFileName) <= 0L)
            {
                return;
            }
            var mEReader = new MEReader.TMEReader(aMEFileName);
            if (mEReader.Read())
            {
                fMappableLayers.AppendLayers(mEReader);
            }
        }

        /*--------------------------------------------------------*/
        void AppendLayersFromMEPadstackFile(string aMEFileName)
        {
            // Skip empty padstack files
            if (!File.Exists(aMEFileName))
            {
                return;
            }
            if (Common.Utils.CommonUtils.GetFileSizeByName(aMEFileName) <= 0L)
            {
                return;
            }
            var mEReader = new MEReader.TMEReader(aMEFileName);
            if (mEReader.Read())
            {
                // Padstack files go through AppendPadstackLayers, not AppendLayers.
                fMappableLayers.AppendPadstackLayers(mEReader);
            }
        }
    }



    /// <summary>
    /// Log the libfiles referenced from the central library file
    /// </summary>
    private void OutputLogFileMessages()
    {
        // Logs one of three states for each padstack and cell database entry (not found,
        // zero-length and ignored, or found); entries of other types are not logged.
        var logSubSection = TranslateUtils.GetLogSection().AddSubSection("Files referenced from " + System.IO.Path.GetFileName(FilePath) + ".");
        for (var i = 0; i <= fLibFileInfoList.Length - 1; i++)
        {
            if (fLibFileInfoList[i].FLibFileType == (int)TMELibraryFileType.eMELibFileTypePadstack)
            {
                if (!File.Exists(fLibFileInfoList[i].FLibFilePath))
                {
                    logSubSection.AddLogMessage("Lmc-referenced padstack file not found: " + fLibFileInfoList[i].FLibFilePath);
                }
                else if (Common.Utils.CommonUtils.GetFileSizeByName(fLibFileInfoList[i].FLibFilePath) == 0L)
                {
                    logSubSection.AddLogMessage("Lmc-referenced padstack file is ignored (zero-length): " + fLibFileInfoList[i].FLibFilePath);
                }
                else
                {
                    logSubSection.AddLogMessage("Found lmc-referenced padstack file: " + fLibFileInfoList[i].FLibFilePath);
                }
            }
            else if (fLibFileInfoList[i].FLibFileType == (int)TMELibraryFileType.eMELibFileTypeCellDb)
            {
                if (!File.Exists(fLibFileInfoList[i].FLibFilePath))
                {
                    logSubSection.AddLogMessage("Lmc-referenced cell partition database not found: " + fLibFileInfoList[i].FLibFilePath);
                }
                else if (Common.Utils.CommonUtils.GetFileSizeByName(fLibFileInfoList[i].FLibFilePath) == 0L)
                {
                    logSubSection.AddLogMessage("Lmc-referenced cell partition database is ignored (zero-length): " + fLibFileInfoList[i].FLibFilePath);
                }
                else
                {
                    logSubSection.AddLogMessage("Found cell partition database: " + fLibFileInfoList[i].FLibFilePath);
                }
            }
        }
    }



    /// <summary>
    /// Every padstack file feeds the same fPadstackDefs; missing, empty or unreadable files are
    /// skipped.
    /// </summary>
    private void CreatePadstacks(IHandler_Status aHandler)
    {
        for (var i = 0; i <= fLibFileInfoList.Length - 1; i++)
        {
            if (fLibFileInfoList[i].FLibFileType == (int)TMELibraryFileType.eMELibFileTypePadstack)
            {
                var sFileName = fLibFileInfoList[i].FLibFilePath;
                if (File.Exists(sFileName) && Common.Utils.CommonUtils.GetFileSizeByName(sFileName) > 0L)
                {
                    var mEReader = new MEReader.TMEReader(sFileName);
                    if (mEReader.Read())
                    {
                        fPadstackDefs.CreatePadstackDefs(mEReader, aHandler);
                    }
                }
            }
        }
    }



    private void CreateCells(IHandler_Status aHandler)
    {
        // Layer definitions are made global before any partition database is built.
        MELibGlobals.Gv_MappableUserLayerDefs = fMappableLayers;
        // Existing, non-empty cell files are gathered first so fCellDbList is sized exactly to
        // them.
        var list = new List<string>();
        for (var i = 0; i <= fLibFileInfoList.Length - 1; i++)
        {
            if (fLibFileInfoList[i].FLibFileType == (int)TMELibraryFileType.eMELibFileTypeCellDb)
            {
                var sFileName = fLibFileInfoList[i].FLibFilePath;
                if (File.Exists(sFileName) && Common.Utils.CommonUtils.GetFileSizeByName(sFileName) > 0L)
                {
                    list.Add(sFileName);
                }
            }
        }
        Array.Resize(ref fCellDbList, list.Count);
        if (aHandler != null)
        {
            // The progress range is the total cell count from fLibCellInfoDefs, not the number of
            // files.
            aHandler.PercentBegin(fLibCellInfoDefs.GetCellCount());
        }
        var fileCount = list.Count;
        for (var j = 0; j < fileCount; j++)
        {
            if (aHandler != null)
            {
                aHandler.Set_StatusText1("Analyzing Cell Partition Database File : ...\\" + System.IO.Path.GetFileName(list[j]));
            }
            // Each partition is built against the shared cell info and padstack definitions.
            fCellDbList[j] = new MECell.TMECellPartitionDatabase(list[j]);
            fCellDbList[j].CreateCells(fLibCellInfoDefs, fPadstackDefs, aHandler);
        }
        if (aHandler != null)
        {
            aHandler.PercentEnd();
        }
    }

    /// <summary>
    /// Returns the internal array itself, so element changes by callers affect this library.
    /// </summary>
    public MECell.TMECellPartitionDatabase[] CellDbArray
    {
        get
        {
            return fCellDbList;
        }
    }

    public MELibMappableLayerDefs.TMELibMappableLayerDefs MappableLayers
    {
        get
        {
            return fMappableLayers;
        }
    }

    #region Signal layers
    /// <summary>
    /// Creates as many signal layers as the largest NumSignalLayers of any cell, e.g. cells with 2,
    /// 4 and 6 give 6; with no cells, 0 is passed.
    /// </summary>
    private void UpdateSignalLayerDefs()
    {
        var maxSignalLayers = 0;
        for (var i = 0; i <= fCellDbList.Length - 1; i++)
        {
            for (var j = 0;j <= fCellDbList[i].Cells.Length - 1; j++)
            {
                if (maxSignalLayers < fCellDbList[i].Cells[j].NumSignalLayers)
                {
                    maxSignalLayers = fCellDbList[i].Cells[j].NumSignalLayers;
                }
            }
        }
        fMappableLayers.CreateSignalLayers(maxSignalLayers);
    }
    #endregion

    private string fCSVPath;

    /// <summary>
    /// Every .csv file in the CSV path's folder, not only the file the path names.
    /// </summary>
    private List<string> fCSVFileList;

    /// <summary>
    /// Maps an old footprint name to a list of height → new footprint name pairs.
    /// </summary>
    private Dictionary<string, Common.Collections.NamedStringList> fCSVDictionary;

    public string CSVPath
    {
        get
        {
            return fCSVPath;
        }
        set
        {
            SetCSVPath(value);
        }
    }

    /// <summary>
    /// Only the folder part of the path is used; when the path has no folder, the file list stays
    /// empty.
    /// </summary>
    private void SetCSVPath(string value)
    {
        fCSVPath = value;
        fCSVFileList.Clear();
        var csvFolder = StringUtils.Unnull(System.IO.Path.GetDirectoryName(fCSVPath));
        if (!string.IsNullOrEmpty(csvFolder))
        {
            csvFolder = Common.Utils.CommonUtils.IncludeTrailingPathDelimiter(csvFolder);
            fCSVFileList.AddRange(Directory.GetFiles(csvFolder, "*.csv"));
        }
    }

    /// <summary>
    /// The first line of each file is the header; each later non-blank line is paired field by
    /// field with it. For example, header "FootprintNameTop,Height,FootprintNameTop$New" and row
    /// "SO8,1.2,SO8_NEW" give key "SO8" the pair "1.2" → "SO8_NEW".
    /// </summary>
    private void BuildCSVDictionary()
    {
        string name = string.Empty;
        fCSVDictionary = new Dictionary<string, Common.Collections.NamedStringList>();
        // Name-height pairs are deduplicated ignoring case across all files, so the first
        // occurrence wins; fCSVDictionary keys use the default exact comparison.
        var namedIdDistinct = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        for (var i = 0; i < fCSVFileList.Count; i++)
        {
            // The using declaration disposes each reader at the end of its iteration.
            using var streamReader = new StreamReader(fCSVFileList[i]);
            // A file with an empty first line is skipped entirely.
            name = StringUtils.Unnull(streamReader.ReadLine());
            if (!string.IsNullOrEmpty(name))
            {
                // Build the property field name list from the first line.
                var headerFieldNames = Common.Utils.StringExtension.SplitDelimetedText(name, ',', '"', true);

                while (!streamReader.EndOfStream)
                {
                    name = StringUtils.Unnull(streamReader.ReadLine());
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    var fieldValues = Common.Utils.StringExtension.SplitDelimetedText(name, ',', '"', true);
                    var fieldItem = new Common.Collections.NamedStringList();
                    // A count, not a name: the shorter of header and row, so extra values are
                    // dropped and missing trailing fields are absent.
                    var fieldName = Math.Min(headerFieldNames.Count, fieldValues.Count);
                    for (var z= 0; z < fieldName; z++)
                    {
                        fieldItem.Add(headerFieldNames[z], fieldValues[z]);
                    }

                    // "FootprintNameTop" and "Height" must between footprint name and "FootprintNameTop$New" footprint name
                    Common.Collections.NamedStringList sItem;
                    string item = fieldItem.GetValue("FootprintNameTop");
                    var heightStr = fieldItem.GetValue("Height");
                    if (string.IsNullOrEmpty(heightStr))
                    {
                        // Default height to 0
                        heightStr = "0";
                    }
                    // Key such as "SO8-1.2"; a missing Height makes it "SO8-0".
                    var b = item + "-" + heightStr;
                    // HashSet.Add returns false for a repeat, so a later row with the same
                    // footprint and height adds nothing.
                    if (namedIdDistinct.Add(b))
                    {
                        if (fCSVDictionary.ContainsKey(item))
                        {
                            sItem = fCSVDictionary[item];
                            sItem.Add(heightStr, fieldItem.GetValue("FootprintNameTop$New"));
                        }
                        else
                        {
                            sItem = new Common.Collections.NamedStringList();
                            fCSVDictionary.Add(item, sItem);
                            sItem.Add(heightStr, fieldItem.GetValue("FootprintNameTop$New"));
                        }
                    }

                    // Up to 256 alternates are supported, since the property can be FootprintNameAlternative, or FootprintNameAlternative1 ... 255.
                    for (var z = 0; z <= 255; z++)
                    {
                        // Reads "FootprintNameAlternative", then "FootprintNameAlternative1" and
                        // so on up to 255, stopping at the first absent column, so with columns
                        // "…Alternative" and "…Alternative2" only the first is read; each new name
                        // comes from the column with "$New" appended.
                        var altName = "FootprintNameAlternative";
                        if (z > 0)
                        {
                            altName += z.ToString();
                        }
                        if (!fieldItem.ContainsName(altName))
                        {
                            break;
                        }
                        item = fieldItem.GetValue(altName);
                        // An empty alternate value is skipped, but the scan goes on to the next
                        // number.
                        if (!string.IsNullOrEmpty(item))
                        {
                            b = item + "-" + heightStr;
                            if (namedIdDistinct.Add(b))
                            {
                                namedIdDistinct.Add(b);
                                if (fCSVDictionary.ContainsKey(item))
                                {
                                    sItem = fCSVDictionary[item];
                                    sItem.Add(heightStr, fieldItem.GetValue(altName + "$New"));
                                }
                                else
                                {
                                    sItem = new Common.Collections.NamedStringList();
                                    fCSVDictionary.Add(item, sItem);
                                    sItem.Add(heightStr, fieldItem.GetValue(altName + "$New"));
                                }
                            }
                        }
                    }
                }
            }
        }
    }


} /* TMELibrary */

/*---------------------------------------------------------------------------*/
}
