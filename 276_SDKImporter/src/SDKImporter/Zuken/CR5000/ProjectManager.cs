using SDKImporter.Zuken.CR5000.PCB;

namespace SDKImporter.Zuken.CR5000
{
  /// <summary>
  /// Coordinator for the project importing process. Manages one Project object.
  /// </summary>
  internal class ProjectManager
  {
    /// <summary>
    /// Created on first access, so the fields that read the private project field below may be null
    /// until this getter has run.
    /// </summary>
    public Project Project { get { if (project == null) project = new SDKImporter.Zuken.CR5000.Project(this); return project; } }
    public ImporterOptions Options { get; private set; }
    private Project project;
    private SDKImporter.PCB.MelnotroLayerList availableMelnotroLayers;
    public SDKImporter.PCB.MelnotroLayerList AvailableMelnotroLayers
    {
      get
      {
        // Built once per manager and cached; Clear does not reset it.
        if (availableMelnotroLayers == null)
        {
          availableMelnotroLayers = new SDKImporter.PCB.MelnotroLayerList();
          SDKImporter.PCB.LayerUtils.GetAvailableMelnotroLayers(availableMelnotroLayers);
        }
        return availableMelnotroLayers;
      }
    }
    public ProjectManager(ImporterOptions options)
    {
      this.Options = options;
    }
    public void Clear()
    {
      project = null;
    }

    /// <summary>
    /// Never overwrites an existing folder. Example: if "Imported X" and "Imported (1) X" exist,
    /// "Imported (2) X" is returned.
    /// </summary>
    private string GetNextAvailableProjectOutputDir(string outputDir, string projectName)
    {
      projectName = Path.GetFileNameWithoutExtension(projectName);
      string returnPath = Path.Combine(outputDir, "Imported " + projectName);
      int index = 0;
      while (Directory.Exists(returnPath))
      {
        ++index;
        returnPath = Path.Combine(outputDir, "Imported (" + index.ToString() + ") " + projectName);
      }
      return returnPath;
    }

    public void ImportProjects(string outputDir, RT_Importer.IHandler_Status fullImportStatus, RT_Importer.IHandler_Status importStatus)
    {
      if (string.IsNullOrWhiteSpace(outputDir))
        throw new ZukenException("Output Directory not specified.");
      if (global::DXP.GlobalVars.Client.InTestMode()) // In test mode, we fine-tune settings, for example layer mappings OR filter items. This action is not available in real imports!
      {
        // Uses the backing field directly, so Project must have been accessed before this call.
        if (project.AllBoardLayersMapped == false)
          this.BuildLayerMaps();
      }
      // A fresh folder is chosen on every import, replacing the source folder set by AddDocument.
      project.OutputDir = GetNextAvailableProjectOutputDir(outputDir, project.NameWithExtension);
      project.Import(fullImportStatus, importStatus);
    }
    public void BuildLayerMaps()
    {
      // Build layer mapping only for boards AND footprint libraries (there is no need for this for other document kinds ie. schematics etc).
      bool buildLayerMapNeeded = false;
      // The loops only test whether at least one footprint library or board exists.
      foreach (var fplib in project.Documents.OfType<CRLib.PCB.PCBFootprintLibrary>())
      {
        buildLayerMapNeeded = true;
        break;
      }
      foreach (var board in project.Documents.OfType<CRLib.PCB.PCBBoard>())
      {
        buildLayerMapNeeded = true;
        break;
      }
      if (buildLayerMapNeeded)
      {
        RT_PCB.IPCB_LayerSet availableLayers = global::PCB.IPCB_LayerSetUtilsHelper.EmptySet(global::PCB.IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));
        // Collect available layers from Melnotro.
        foreach (SDKImporter.PCB.MelnotroLayerRecord record in this.AvailableMelnotroLayers)
          global::PCB.IPCB_LayerSetHelper.Include(availableLayers, record.LayerV7);
        // Adjust default layer mappings. Take in to account missing layers in this Melnotro instance.
        project.BuildBoardLayerMap(availableLayers);
        // The footprint map is built whenever either a board or a footprint library is present.
        project.BuildFootprintLayerMap(availableLayers);
      }
    }
  }
}
