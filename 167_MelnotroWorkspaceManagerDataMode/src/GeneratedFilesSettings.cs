/*
 * Holds the generated-files options of an output medium and moves them between an options file, a
 * parameter string and a copy. The constructor sets defaults and, for a project that is not a
 * part, takes the timestamp flag from the project. Import_FromFile and GetState_FromParameters
 * then overwrite only the values they find, and Export_ToFile writes them back under keys suffixed
 * with the index. The CAMtastic flags sit in a five-slot array, and only slots 1 to 4 are saved,
 * loaded or parsed here.
 */
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
  internal class GeneratedFilesSettings : OutputMediumSettings
  {
    private const string CAddToProject = "AddToProject";
    private const string CTimestampFolder = "TimestampFolder";
    private const string CUseOutputName = "UseOutputName";
    private const string CSeparateFolderForEachOutput = "SeparateFolderForEachOutput";
    public bool TimestampFolder { get; set; }

    public bool AddToProject { get; set; }

    public bool UseOutputName { get; set; }

    /// <summary>
    /// Indexed by TFabOutput2CAMtastic values cast to int. The file and parameter keys below tie
    /// slots 1 to 4 to the ODB, Gerber, NC drill and IPC outputs.
    /// </summary>
    public bool[] OpenOutputs2CAMtastic;
    public bool EnableCAMtasticReload;

    public GeneratedFilesSettings(Connective project, Connective aOwnerOutputMedium)
      : base(project, aOwnerOutputMedium)
    {
      this.AddToProject = true;
      this.TimestampFolder = false;
      this.UseOutputName = false;
      this.OpenOutputs2CAMtastic = new bool[5];
      // Clears every slot from eODBOutput through eIPC356DOutput. The array has five slots, so
      // these casts must stay within 0 to 4.
      for (TFabOutput2CAMtastic primaryIdx = TFabOutput2CAMtastic.eODBOutput; primaryIdx <= TFabOutput2CAMtastic.eIPC356DOutput; ++primaryIdx)
        this.OpenOutputs2CAMtastic[(int) primaryIdx] = false;
      this.EnableCAMtasticReload = false;
      // With no project, a non-Project owner, or a part, TimestampFolder keeps its false default
      // instead of the project's TimeStampedOutputFolder.
      if (project == null)
        return;
      Project project1 = project as Project;
      if (project1 == null || project1.ObjectKind == TWorkspaceObjectId.eIdPart)
        return;
      this.TimestampFolder = project1.TimeStampedOutputFolder;
    }

    protected override IAdapter DoCreateAdapter() => new GeneratedFilesSettingsAdapter(this);

    public override OutputMediumSettings Clone(OutputMediumSettings aClone)
    {
      // aClone must be a GeneratedFilesSettings, or the casts below throw. The flag array is
      // copied, so clone and source never share it, and a null array stays null.
      base.Clone(aClone);
      ((GeneratedFilesSettings) aClone).TimestampFolder = this.TimestampFolder;
      ((GeneratedFilesSettings) aClone).AddToProject = this.AddToProject;
      ((GeneratedFilesSettings) aClone).UseOutputName = this.UseOutputName;
      ((GeneratedFilesSettings) aClone).OpenOutputs2CAMtastic = (bool[]) this.OpenOutputs2CAMtastic?.Clone();
      ((GeneratedFilesSettings) aClone).EnableCAMtasticReload = this.EnableCAMtasticReload;
      return aClone;
    }

    public override void Export_ToFile(int index, IOptionsWriter aIniFile)
    {
      base.Export_ToFile(index, aIniFile);
      // The medium's index is appended to each key, so index 3 writes "AddToProject3" and several
      // media can share one section.
      string suffix = index.ToString();
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "AddToProject" + suffix, this.AddToProject);
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "TimestampFolder" + suffix, this.TimestampFolder);
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "UseOutputName" + suffix, this.UseOutputName);
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "OpenODBOutput" + suffix, this.OpenOutputs2CAMtastic[1]);
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "OpenGerberOutput" + suffix, this.OpenOutputs2CAMtastic[2]);
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "OpenNCDrillOutput" + suffix, this.OpenOutputs2CAMtastic[3]);
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "OpenIPCOutput" + suffix, this.OpenOutputs2CAMtastic[4]);
      aIniFile.WriteBoolean(OutputMediumSettings.CGeneratedFilesSection, "EnableReload" + suffix, this.EnableCAMtasticReload);
    }

    public override void Import_FromFile(int index, IOptionsReader aIniFile)
    {
      base.Import_FromFile(index, aIniFile);
      string suffix = index.ToString();
      // The current values are the read defaults, so keys missing from the file leave the settings
      // unchanged.
      this.AddToProject = aIniFile.ReadBoolean(OutputMediumSettings.CGeneratedFilesSection, "AddToProject" + suffix, this.AddToProject);
      this.TimestampFolder = aIniFile.ReadBoolean(OutputMediumSettings.CGeneratedFilesSection, "TimestampFolder" + suffix, this.TimestampFolder);
      this.UseOutputName = aIniFile.ReadBoolean(OutputMediumSettings.CGeneratedFilesSection, "UseOutputName" + suffix, this.UseOutputName);
      this.Import_FromFileCAMtasticOption(ref this.OpenOutputs2CAMtastic[1], "OpenODBOutput", suffix, aIniFile);
      this.Import_FromFileCAMtasticOption(ref this.OpenOutputs2CAMtastic[2], "OpenGerberOutput", suffix, aIniFile);
      this.Import_FromFileCAMtasticOption(ref this.OpenOutputs2CAMtastic[3], "OpenNCDrillOutput", suffix, aIniFile);
      this.Import_FromFileCAMtasticOption(ref this.OpenOutputs2CAMtastic[4], "OpenIPCOutput", suffix, aIniFile);
      this.Import_FromFileCAMtasticOption(ref this.EnableCAMtasticReload, "EnableReload", suffix, aIniFile);
      // A missing SeparateFolderForEachOutput key counts as true. Only an explicit false switches
      // the output folder selector to ofsNone; true leaves the selector as it was.
      if (aIniFile.ReadBoolean(OutputMediumSettings.CGeneratedFilesSection, "SeparateFolderForEachOutput" + suffix, true))
        return;
      this.OutputFolder_OutputerSelector = TOutputFolderSelector.ofsNone;
    }

    public override void GetState_FromParameters(ref string parameters)
    {
      base.GetState_FromParameters(ref parameters);
      // Each parameter that is present overrides its setting: a value that SameText matches to
      // "True" gives true, and any other value gives false. Absent parameters leave the setting
      // alone. The CAMtastic names here end in "2CAMtastic", and the IPC one reads IPC356D, unlike
      // the file keys.
      ParameterList parameterList = new ParameterList(parameters);
      string aValue = null;
      if (parameterList.GetParameterAsString("TimestampFolder", ref aValue))
        this.TimestampFolder = StringUtils.SameText(aValue, "True");
      if (parameterList.GetParameterAsString("AddToProject", ref aValue))
        this.AddToProject = StringUtils.SameText(aValue, "True");
      if (parameterList.GetParameterAsString("UseOutputName", ref aValue))
        this.UseOutputName = StringUtils.SameText(aValue, "True");
      if (parameterList.GetParameterAsString("OpenODBOutput2CAMtastic", ref aValue))
        this.OpenOutputs2CAMtastic[1] = StringUtils.SameText(aValue, "True");
      if (parameterList.GetParameterAsString("OpenGerberOutput2CAMtastic", ref aValue))
        this.OpenOutputs2CAMtastic[2] = StringUtils.SameText(aValue, "True");
      if (parameterList.GetParameterAsString("OpenNCDrillOutput2CAMtastic", ref aValue))
        this.OpenOutputs2CAMtastic[3] = StringUtils.SameText(aValue, "True");
      if (parameterList.GetParameterAsString("OpenIPC356DOutput2CAMtastic", ref aValue))
        this.OpenOutputs2CAMtastic[4] = StringUtils.SameText(aValue, "True");
      if (!parameterList.GetParameterAsString("EnableCAMtasticReload", ref aValue))
        return;
      this.EnableCAMtasticReload = StringUtils.SameText(aValue, "True");
    }

    protected override bool GetState_ReleaseManaged() => this.fReleaseManaged;

    /// <summary>
    /// A release-managed medium never reports a timestamped folder, whatever TimestampFolder holds.
    /// </summary>
    protected override bool GetState_TimeStampFolder() => !this.fReleaseManaged && this.TimestampFolder;

    private void Import_FromFileCAMtasticOption(
      ref bool value,
      string ident,
      string suffix,
      IOptionsReader aIniFile)
    {
      // First tries the suffixed key in the generated-files section, keeping the current value as
      // the default. Otherwise it falls back to the unsuffixed ident in the CAMtasticOutputs
      // section, where a missing entry reads as "False", so the flag ends up false rather than
      // keeping its old value.
      if (aIniFile.ValueExists(OutputMediumSettings.CGeneratedFilesSection, ident + suffix))
      {
        value = aIniFile.ReadBoolean(OutputMediumSettings.CGeneratedFilesSection, ident + suffix, value);
      }
      else
      {
        value = StringUtils.SameText(StringUtils.Unnull(aIniFile.ReadString("CAMtasticOutputs", ident, "False")), "True");
      }
    }
  }
}
