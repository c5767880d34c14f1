/*
 * Holds the documents of one imported project and drives their import. The output directory
 * defaults to the folder of the first added source file. Import creates that directory and the
 * project file, opens the project in the workspace, runs a type-specific importer for each
 * importable document, adds a log per document and saves the project. Layer maps are built from
 * the Zuken layers found in the documents, adjusted to the available layers and then overridden by
 * options. Padstack, pad and footprint lookups search footprint libraries, starting with the ones
 * whose paths are closest to the board's.
 */
using CRLib;
using CRLib.PCB;
using CRLib.SCH;
using PCB;
using SDKImporter.Common;
using SDKImporter.Importer.SCH;

namespace SDKImporter.Zuken.CR5000
{
  internal class Project
  {
    /// <summary>
    /// Supplies the Options passed to every importer and read while building the layer maps.
    /// </summary>
    private ProjectManager owner;
    // Project generic properties
    public string Name { get; set; }
    public string NameWithExtension => string.Format("{0}.{1}", Name, defaultExtension);
    public string OutputDir { get; set; }
    /// <summary>
    /// Valid only after OutputDir has been set, because Path.Combine throws on a null path.
    /// </summary>
    public string ProjectFileName => Path.Combine(OutputDir, NameWithExtension);
    public List<Document> Documents { get { return documents; } }
    private readonly string defaultExtension = GlobalVars.DocumentKindExtension("PCBPROJECT");
    private List<Document> documents = new List<Document>();

    // Project special properties and methods. Layer mapping.
    public PCB.LayerMappingDataSource BoardLayerMap { get { return boardLayerMap; } }
    public bool AllBoardLayersMapped { get; protected set; }
    public PCB.LayerMappingDataSource BoardLayerMapOriginal { get { return boardLayerMapOriginal; } }
    public PCB.LayerMappingDataSource FootprintLayerMap { get { return footprintLayerMap; } }
    public bool AllFootprintLayersMapped { get; protected set; }
    public PCB.LayerMappingDataSource FootprintLayerMapOriginal { get { return footprintLayerMapOriginal; } }
    private PCB.LayerMappingDataSource boardLayerMap = new PCB.LayerMappingDataSource();
    private PCB.LayerMappingDataSource boardLayerMapOriginal = new PCB.LayerMappingDataSource();
    private PCB.LayerMappingDataSource footprintLayerMap = new PCB.LayerMappingDataSource();
    private PCB.LayerMappingDataSource footprintLayerMapOriginal = new PCB.LayerMappingDataSource();

    // WSM project
    public RT_Workspace.IProject WSMProject { get; private set; }

    public Project(ProjectManager owner)
    {
      this.owner = owner;
      this.OutputDir = null;
    }

    public void AddDocument(Document document)
    {
      Documents.Add(document);
      // Only the first added document sets OutputDir, and only while it is still null; later
      // documents do not change it.
      if (this.OutputDir == null) this.OutputDir = Path.GetDirectoryName(document.SrcFileName);
    }
    public Document FindDocument(string destinationFileName, Type docType)
    {
      // Requires an exact runtime type match, so an instance of a derived type does not match its
      // base type.
      return Documents.FirstOrDefault(document => StrUtils.SameText(document.DstFileName, destinationFileName) && document.GetType() == docType);
    }

    public DocumentImporter CreateDocumentImporter(Document document)
    {
      if (document is PCBBoard)
        return new PCB.BoardImporter(this, (PCBBoard)document, owner.Options);
      else if (document is PCBFootprintLibrary)
        return new PCB.FootprintLibraryImporter(this, (PCBFootprintLibrary)document, owner.Options);
      else if (document is SCHDocument)
        return new SCH.SchematicsImporter(this, (SCHDocument)document, owner.Options);
      else if (document is SCHLibraryDocument)
      {
        // The extension is compared without its dot and in upper case, so .smb and .SMB both
        // select the SMB importer. PRF and CDF share one importer, and any other extension falls
        // through to the exception below.
        if ((Path.GetExtension(((SCHLibraryDocument)document).SrcFileName).Replace(".", "").ToUpper()).Equals("SMB"))
          return new Importer.SCH.SchematicsLibraryImporterSMB(this, (SCHLibraryDocument)document, owner.Options);
        else if ((Path.GetExtension(((SCHLibraryDocument)document).SrcFileName).Replace(".", "").ToUpper()).Equals("LAF"))
          return new Importer.SCH.SchematicsLibraryImporterLAF(this, (SCHLibraryDocument)document, owner.Options);
        else if ((Path.GetExtension(((SCHLibraryDocument)document).SrcFileName).Replace(".", "").ToUpper()).Equals("PRF"))
          return new Importer.SCH.SchematicsLibraryImporterLCDB(this, (SCHLibraryDocument)document, owner.Options);
        else if ((Path.GetExtension(((SCHLibraryDocument)document).SrcFileName).Replace(".", "").ToUpper()).Equals("CDF"))
          return new Importer.SCH.SchematicsLibraryImporterLCDB(this, (SCHLibraryDocument)document, owner.Options);
      }
      throw new ZukenException("Unknown Document Type: " + document.GetType()?.ToString());
    }
    public void Import(IHandler_Status fullImportStatus, IHandler_Status importStatus)
    {
      Handler_StatusHelper.Set_StatusText1Safe(fullImportStatus, "Full importing progress:");
      // The progress range is the full document count, although only documents whose CanImport
      // returns true advance it.
      Handler_StatusHelper.PercentBeginSafe(fullImportStatus, this.Documents.Count);
      try
      {
        // With no documents the method returns before any directory or project file is created;
        // the finally block still ends the progress.
        if (this.Documents.Count == 0) return;
        if (!Directory.Exists(OutputDir))
        {
          Directory.CreateDirectory(OutputDir);
        }
        // The project file is created on disk before DM_OpenProject opens it, and a null result
        // stops the import.
        ImporterUtils.CreateDocumentFile(this.ProjectFileName);
        WSMProject = GlobalVars.Workspace.DM_OpenProject(ProjectFileName, true);
        if (WSMProject == null)
          throw new ZukenException(String.Format("Cannot open project: '{0}.'", ProjectFileName));
        foreach (Document document in this.Documents.Where(doc => doc.CanImport()))
        {
          // Each schematic receives the FileData of every schematic library in the project,
          // including libraries that are not importable themselves.
          if (document is SCHDocument)
            foreach (Document document2 in this.Documents)
              if (document2 is SCHLibraryDocument)
                (document as SCHDocument).SmbList.Add((document2 as SCHLibraryDocument).FileData);
          this.ImportDocument(document, importStatus);
          Handler_StatusHelper.PercentIncSafe(fullImportStatus, 1);
        }
        // Any exception from the steps above stops the remaining documents and the save, and is
        // passed on to the caller.
        ImporterUtils.SaveProject(WSMProject, true);
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        // Runs on success, on an early return and on an exception, so the overall bar is always
        // ended.
        Handler_StatusHelper.PercentEndSafe(fullImportStatus);
      }
    }
    private void ImportDocument(Document document, IHandler_Status importStatus)
    {
      DocumentImporter documentImporter = CreateDocumentImporter(document);
      documentImporter.Run(importStatus);
      // GetDestFileName is called after Run with no argument, so the log is named after the
      // document's default destination file.
      this.CreateLog(document, documentImporter.GetDestFileName());
    }

    private void CreateLog(Document document, string dstFileName)
    {
      // dstFileName is already a full path inside OutputDir. When it is rooted, Path.Combine
      // returns it unchanged, so the log sits next to the output file with .LOG appended.
      string filePath = Path.Combine(this.OutputDir, dstFileName + ".LOG");
      document.LogReport.WriteToFile(filePath);
      document.LogReport.Clear();
      // Depends on WSMProject, which is set only inside Import; the report is cleared after
      // writing so later writes start empty.
      WSMProject.DM_AddSourceDocument(filePath);
    }

    /// <summary>
    /// Steps run in order: clear the map, read the Zuken layers from the documents, fit them to the
    /// available layers, apply user mappings from options unless default mapping is chosen, and
    /// then copy the result into BoardLayerMapOriginal.
    /// </summary>
    public void BuildBoardLayerMap(RT_PCB.IPCB_LayerSet availableLayers)
    {
      BoardLayerMap.Clear();
      BoardLayerMap.GetBoardZukenLayersFromProject(this);
      AllBoardLayersMapped = BoardLayerMap.AdjustBoardMelnotroLayers(this, availableLayers);
      if (owner.Options.UseDefaultLayerMapping == false)
        PCB.LayerUtilites.ConvertOptionsToLayerMappingDataSource(owner.Options.BoardLayerMap, BoardLayerMap);
      BoardLayerMapOriginal.AddRange(BoardLayerMap);
    }
    public void BuildFootprintLayerMap(RT_PCB.IPCB_LayerSet availableLayers)
    {
      FootprintLayerMap.Clear();
      FootprintLayerMap.GetFootprintZukenLayersFromProject(this);
      AllFootprintLayersMapped = FootprintLayerMap.AdjustFootprintMelnotroLayers(this, availableLayers);
      // Unlike the board map, the footprint options are applied whether or not
      // UseDefaultLayerMapping is set.
      PCB.LayerUtilites.ConvertOptionsToLayerMappingDataSource(owner.Options.FootprintLayerMap, FootprintLayerMap);
      FootprintLayerMapOriginal.AddRange(FootprintLayerMap);
    }

    /// <summary>
    /// Maps a source file path to the key used to decide which libraries belong with a board.
    /// </summary>
    private delegate string PreferenceHandler(string preference);

    private bool FindFootprintPadstack(string padstackName, PCBBoard dstBoard, PreferenceHandler preferenceHandler, out PCBFootprintPadstack padstack, out PCBFootprintLibrary associatedLibrary)
    {
      padstack = null;
      associatedLibrary = null;
      // A library is searched only if its key matches the board's key, and the first library that
      // contains the padstack wins.
      string libUID = preferenceHandler(dstBoard.SrcFileName);
      foreach (var library in Documents.OfType<PCBFootprintLibrary>())
      {
        if (Utils.SameText(libUID, preferenceHandler(library.SrcFileName)))
          if (library.FindPadstackByName(padstackName, out padstack))
          {
            associatedLibrary = library;
            return true;
          }
      }
      return false;
    }
    /// <summary>
    /// Tries four keys from strictest to loosest. For board C:\J\x.pcf, the library C:\J\x.ftf
    /// matches first on the full path without extension, C:\J\y.ftf second on the directory, and
    /// D:\K\x.ftf third on the bare file name. The empty key on the last pass matches every
    /// library.
    /// </summary>
    public PCBFootprintPadstack FindFootprintPadstack(string padstackName, PCBBoard dstBoard, out PCBFootprintLibrary associatedLibrary)
    {
      PCBFootprintPadstack padstack;
      PreferenceHandler preferenceHandler = (string s) =>
      {
        return Path.ChangeExtension(s, string.Empty);
      };
      if (FindFootprintPadstack(padstackName, dstBoard, preferenceHandler, out padstack, out associatedLibrary))
        return padstack;

      preferenceHandler = (string s) =>
      {
        return Path.GetDirectoryName(s);
      };
      if (FindFootprintPadstack(padstackName, dstBoard, preferenceHandler, out padstack, out associatedLibrary))
        return padstack;

      preferenceHandler = (string s) =>
      {
        return Path.GetFileNameWithoutExtension(s);
      };
      if (FindFootprintPadstack(padstackName, dstBoard, preferenceHandler, out padstack, out associatedLibrary))
        return padstack;

      preferenceHandler = (string s) =>
      {
        return string.Empty;
      };
      // The result of the last pass is ignored; if no library has the padstack, both padstack and
      // associatedLibrary stay null.
      FindFootprintPadstack(padstackName, dstBoard, preferenceHandler, out padstack, out associatedLibrary);
      return padstack;
    }

    private bool FindFootprintPad(string padName, PCBBoard dstBoard, PreferenceHandler preferenceHandler, out PCBFootprintPad pad)
    {
      pad = null;
      string libUID = preferenceHandler(dstBoard.SrcFileName);
      foreach (var library in Documents.OfType<PCBFootprintLibrary>())
      {
        if (Utils.SameText(libUID, preferenceHandler(library.SrcFileName)))
          if (library.FindPadByName(padName, out pad))
          {
            return true;
          }
      }
      return false;
    }
    /// <summary>
    /// Uses the same four-step key order as FindFootprintPadstack, returning null when no footprint
    /// library has the pad.
    /// </summary>
    public PCBFootprintPad FindFootprintPad(string padName, PCBBoard dstBoard)
    {
      PCBFootprintPad pad = null;
      PreferenceHandler preferenceHandler = (string s) =>
      {
        return Path.ChangeExtension(s, string.Empty);
      };
      if (FindFootprintPad(padName, dstBoard, preferenceHandler, out pad))
        return pad;

      preferenceHandler = (string s) =>
      {
        return Path.GetDirectoryName(s);
      };
      if (FindFootprintPad(padName, dstBoard, preferenceHandler, out pad))
        return pad;

      preferenceHandler = (string s) =>
      {
        return Path.GetFileNameWithoutExtension(s);
      };
      if (FindFootprintPad(padName, dstBoard, preferenceHandler, out pad))
        return pad;

      preferenceHandler = (string s) =>
      {
        return string.Empty;
      };
      FindFootprintPad(padName, dstBoard, preferenceHandler, out pad);
      return pad;
    }

    /// <summary>
    /// padName here is the footprint name passed to FindFootprintByName.
    /// </summary>
    private bool FindFootprint(string padName, PCBBoard dstBoard, PreferenceHandler preferenceHandler, out PCBFootprint footprint)
    {
      footprint = null;
      string libUID = preferenceHandler(dstBoard.SrcFileName);
      foreach (var library in Documents.OfType<PCBFootprintLibrary>())
      {
        if (Utils.SameText(libUID, preferenceHandler(library.SrcFileName)))
          if (library.FindFootprintByName(padName, out footprint))
          {
            return true;
          }
      }
      return false;
    }
    public PCBFootprint FindFootprint(string padName, PCBBoard dstBoard)
    {
      PCBFootprint footprint = null;
      PreferenceHandler preferenceHandler = (string s) =>
      {
        return Path.ChangeExtension(s, string.Empty);
      };
      if (FindFootprint(padName, dstBoard, preferenceHandler, out footprint))
        return footprint;

      preferenceHandler = (string s) =>
      {
        return Path.GetDirectoryName(s);
      };
      if (FindFootprint(padName, dstBoard, preferenceHandler, out footprint))
        return footprint;

      preferenceHandler = (string s) =>
      {
        return Path.GetFileNameWithoutExtension(s);
      };
      if (FindFootprint(padName, dstBoard, preferenceHandler, out footprint))
        return footprint;

      preferenceHandler = (string s) =>
      {
        return string.Empty;
      };
      // As with pads and padstacks, the null set by the helper is returned when every pass fails.
      FindFootprint(padName, dstBoard, preferenceHandler, out footprint);
      return footprint;
    }
  }
}
