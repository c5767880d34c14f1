/*
 * Holds the settings that decide where an output medium writes its generated files, and builds
 * that output path from them. GetOutputPath assembles the path in layers: a base folder
 * (release-managed, configuration-specific or relative to the project), an optional timestamp, a
 * media folder, and then either a per-output folder or a single file name. The settings round-trip
 * through an indexed INI-style store (Export_ToFile / Import_FromFile) and a parameter string, and
 * Clone copies them to another instance. Most setters and loaders recompute the cached
 * fOutputFilePathLegacy through GetOutputPath, so it stays in step with the current settings. The
 * project is never held directly; it is looked up in the workspace by its full path whenever it is
 * needed.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using System;
using System.IO;

using Melnotro;
using Melnotro.Dxp;
using Melnotro.Edp;

using RT_Workspace;
using WS_BasicDeclarations;
using Melnotro.WorkspaceManager.Core;
using WS_Interfaces;
using RT_ClientServerInterface;
using Workspace_Interfaces;

using DXP;


internal class OutputMediumSettings : AbstractObject
{
    /// <summary>
    /// Key names and selector tokens shared by the INI export/import and parameter parsing; each
    /// INI key gets the medium's index appended, so index 3 writes "OutputFilePath3".
    /// </summary>
    public const string CGeneratedFilesSection = "GeneratedFilesSettings";
    public const string CPublishSection = "PublishSettings";
    public const string COutputFilePath = "OutputFilePath";
    public const string CReleaseManaged = "ReleaseManaged";
    public const string COutputBasePath = "OutputBasePath";
    public const string COutputFolderMedia = "OutputPathMedia";
    public const string COutputFolderMediaValue = "OutputPathMediaValue";
    public const string COutputFolderOutputer = "OutputPathOutputer";
    public const string COutputFolderOutputerPrefix = "OutputPathOutputerPrefix";
    public const string COutputFolderOutputerValue = "OutputPathOutputerValue";
    public const string COutputFileName = "OutputFileName";
    public const string COutputFileNameMulti = "OutputFileNameMulti";
    public const string CUseOutputNameForMulti = "UseOutputNameForMulti";
    public const string COutputFileNameSpecialString = "OutputFileNameSpecial";
    public const string COpenOutput = "OpenOutput";
    public const string COpenOutputs = "OpenOutputs";
    public const string CRelativeOutputPath = "RelativeOutputPath";
    /// <summary>
    /// Bracketed tokens stand for the built-in folder selectors in stored text; any other non-empty
    /// text is read back as a custom media value or an outputer prefix.
    /// </summary>
    public const string COutputFolderOptionsMediaName = "[Media Name]";
    public const string COutputFolderOptionsMediaType = "[Media Type]";
    public const string COutputFolderOptionsOutputerName = "[Output Name]";
    public const string COutputFolderOptionsOutputerType = "[Output Type]";
    public const string COutputFolderOptionsOutputerCustom = "[Output Custom]";

    string fOutputBasePath;
    /// <summary>
    /// Stored and cloned, but the ReleaseManaged property reads GetState_ReleaseManaged, which in
    /// this class ignores this field and returns false.
    /// </summary>
    protected bool fReleaseManaged;
    /// <summary>
    /// Set once the base path has been taken from the project or loaded from a file; it makes
    /// InitializeRelativeOutputPath run only once.
    /// </summary>
    bool fInitialised;
    public bool UseOutputNameForMulti { get; set; }
    public string OutputFileNameMulti { get; set; }
    public string OutputFileName { get; set; }
    /// <summary>
    /// When set, this medium's Name takes the place of fCurrentOutputMediumName for
    /// CurrentOutputMediumName.
    /// </summary>
    public Connective OwnerOutputMedium { get; private set; }
    public string OutputFolder_MediaValue { get; set; }
    public WS_BasicDeclarations.TOutputFolderSelector OutputFolder_OutputerSelector { get; set; }
    public WS_BasicDeclarations.TOutputFolderSelector OutputFolder_MediaSelector { get; set; }
    public string OutputFolder_OutputerValue { get; set; }
    public string OutputFolder_OutputerPrefix { get; set; }
    public string OutputFileNameSpecialString { get; set; }
    public bool OpenOutput { get; set; }

    public string OutputBasePath
    {
        get { return GetState_OutputBasePath(); }
        set { SetState_OutputBasePath(value); }
    }

    /// <summary>
    /// Cached full output path computed with no configuration, timestamp or outputer; it is written
    /// out as OutputFilePath and RelativeOutputPath.
    /// </summary>
    string fOutputFilePathLegacy;

    /// <summary>
    /// Empty means the project is unknown, and GetState_Project then returns null instead of
    /// searching the workspace.
    /// </summary>
    string fProjectFullPath;
    string fCurrentOutputMediumName;
    bool fRunningCategories;
    /// <summary>
    /// Parallel lists: an entry in the replacement list belongs to the entry at the same index in
    /// the output list, and TransferReplacementOutputPaths relies on the two having equal length.
    /// </summary>
    DXP.TStringList fGeneratingOutputPaths;
    DXP.TStringList fGeneratingReplacementPaths;

    /// <summary>
    /// The project argument is read only here, for its OpenOutputs default and its full path; any
    /// other Connective, or null, leaves the project path empty.
    /// </summary>
    public OutputMediumSettings(
        Connective project,
        Connective aOwnerOutputMedium)
        : base(
            null)
    {
        OwnerOutputMedium = aOwnerOutputMedium;
        fProjectFullPath = string.Empty;
        fRunningCategories = false;

        OpenOutput = true;

        fReleaseManaged = true;
        // string.Empty is the default but taken from Project and
        // set at initialization per project
        fOutputBasePath = string.Empty;

        OutputFolder_MediaSelector = TOutputFolderSelector.ofsNone;
        OutputFolder_MediaValue = string.Empty;

        OutputFolder_OutputerSelector = TOutputFolderSelector.ofsOutputType;
        OutputFolder_OutputerPrefix = string.Empty;
        OutputFolder_OutputerValue = string.Empty;

        OutputFileName = string.Empty;
        OutputFileNameMulti = string.Empty;
        OutputFileNameSpecialString = string.Empty;
        UseOutputNameForMulti = true;

        fInitialised = false;

        fOutputFilePathLegacy = string.Empty;

        if (project != null)
        {
            if (project is Project p)
            {
                OpenOutput = p.OpenOutputs;
                fProjectFullPath = p.ProjectFullPath();
            }
            else
                fProjectFullPath = string.Empty;
        }
        else
            fProjectFullPath = string.Empty;

        fCurrentOutputMediumName = string.Empty;
        fGeneratingOutputPaths = new DXP.TStringList();
        fGeneratingReplacementPaths = new DXP.TStringList();
    }

    /// <summary>
    /// Supplies the adapter type that exposes these settings through the AbstractObject adapter
    /// mechanism.
    /// </summary>
    protected override IAdapter DoCreateAdapter()
    {
        return new OutputMediumSettingsAdapter(this);
    }

    /// <summary>
    /// Resolves the project again on each read, so the result follows the workspace's current state
    /// for fProjectFullPath.
    /// </summary>
    public Connective Project
    {
        get
        {
            //Returns an interface to the project (IProject) that this outputMedium/outputJob belongs to. 
            //The project is found via the unique path of the project, and the PjWorkspace.

            Connective projectConnective = null;
            if (string.IsNullOrEmpty(fProjectFullPath))
                return projectConnective;

            return BasicUtils.TheWorkspace.GetProjectFromPath
                (fProjectFullPath);
        }
    }

    public bool ReleaseManaged
    {
        get { return GetState_ReleaseManaged(); }
        set { SetState_ReleaseManaged(value); }
    }

    /// <summary>
    /// Virtual so a subclass can report its own release-managed state; in this class it returns
    /// false, so GetOutputPath and GetState_OutputBasePath take their non-release-managed branches.
    /// </summary>
    protected virtual bool GetState_ReleaseManaged()
    {
        return false;
    }

    /// <summary>
    /// Stores the flag and recomputes the cached output path at once, so an export that follows
    /// writes a path that matches the new setting.
    /// </summary>
    protected void SetState_ReleaseManaged(
        bool aValue)
    {
        fReleaseManaged = aValue;
        // refresh
        fOutputFilePathLegacy = GetOutputPath(
            string.Empty,
            string.Empty,
            string.Empty,
            null,
            null);
    }

    public string CurrentOutputMediumName
    {
        get { return GetState_CurrentOutputMediumName(); }
        set { SetState_CurrentOutputMediumName(value); }
    }

    /// <summary>
    /// The owning medium's name takes precedence; the local field is used only when there is no
    /// owner.
    /// </summary>
    protected string GetState_CurrentOutputMediumName()
    {
        if (OwnerOutputMedium != null)
            return ((OutputMedium)OwnerOutputMedium).Name;
        return fCurrentOutputMediumName;
    }

    protected void SetState_CurrentOutputMediumName(
        string aValue)
    {
        if (OwnerOutputMedium != null)
            ((OutputMedium)OwnerOutputMedium).Name = aValue;
        else
            fCurrentOutputMediumName = aValue;
    }

    /// <summary>
    /// Needs a project path that the workspace can resolve, because the result of Project is cast
    /// and dereferenced without a null check. For single-file media the default file name is the
    /// job file's name with its extension swapped, e.g. "Job1.OutJob" with an extension of ".pdf"
    /// gives "Job1.pdf".
    /// </summary>
    public void InitializeRelativeOutputPath(string outJobFileName)
    {
        if (!fInitialised)
        {
            fOutputBasePath = ((Project)Project).RelativeOutputPath;
            fOutputFilePathLegacy = GetOutputPath(
                string.Empty,
                string.Empty,
                string.Empty,
                null,
                null);
            if (!SeparateFileForEachOutput())
                OutputFileName = Path.ChangeExtension(
                    Path.GetFileName(outJobFileName),
                    OutputFileExtension());
            fInitialised = true;
        }
    }

    /// <summary>
    /// True means each output configuration gets its own file or folder; false means all outputs go
    /// into one file named by OutputFileName or OutputFileNameSpecialString.
    /// </summary>
    public virtual bool SeparateFileForEachOutput
        ()
    {
        return true;
    }


    /// <summary>
    /// Builds the path in layers. Only a relative base is combined with the configuration folder
    /// and timestamp and expanded against the project folder; an absolute base is used as it is.
    /// For example, with base "Out", configuration "Debug", media selector ofsOutputType and a
    /// medium whose TypeString is "PDF", the path becomes the expanded Debug\Out followed by \PDF,
    /// and then an outputer folder or file name is added.
    /// </summary>
    public virtual string GetOutputPath(
        string aConfigurationName,
        string aFileNamePrefix,
        string aTimeStamp,
        Connective aOutputConfiguration,
        object aOutputGroup)
    {
        string outputPath = string.Empty;
        // A release-managed medium discards its own base so the project default below fills it in;
        // note that this overwrites the field, not just a local copy.
        if (ReleaseManaged)
            fOutputBasePath = string.Empty;

        if (DXP.RtUtils.IsPathRelative(fOutputBasePath))
        {
            Project projectIface = (Project)GetState_Project();
            // With release management and a configuration name, the base is left empty, so the
            // path starts at the configuration folder.
            if (!ReleaseManaged || string.IsNullOrEmpty(aConfigurationName))
            {
                if (
                    string.IsNullOrEmpty(fOutputBasePath)
                    && projectIface != null)
                    fOutputBasePath = projectIface.RelativeOutputPath_WithDefault;
            }

            if (!string.IsNullOrEmpty(aConfigurationName))
                outputPath = Path.Combine(
                    WorkspaceUtils.ToFolderPath(aConfigurationName),
                    fOutputBasePath);
            else
                outputPath = fOutputBasePath;

            if (GetState_TimeStampFolder())
            {
                // Trailing backslashes are removed first so the timestamp becomes part of the last
                // folder name, e.g. "Out\" with "2x" gives "Out 2x" rather than a new folder.
                outputPath = outputPath.TrimEnd('\\') + " " + aTimeStamp;
            }
            if (projectIface != null)
                outputPath = OutputUtils.ExpandRelativeOutputPath(
                    projectIface.ProjectFullPath(),
                    outputPath);
        }
        else
            outputPath = fOutputBasePath;


        // Each folder name passes through GetValidFileName2 before it is combined, so names and
        // resolved special strings cannot carry characters that would break the path.
        switch (OutputFolder_MediaSelector)
        {
            //No folder for media
            case WS_BasicDeclarations.TOutputFolderSelector.ofsNone:
                break;

            //Media Name
            case WS_BasicDeclarations.TOutputFolderSelector.ofsOutputName:
                outputPath = Path.Combine(outputPath, OutputUtils.GetValidFileName2(CurrentOutputMediumName));
                break;

            //Media Type
            case WS_BasicDeclarations.TOutputFolderSelector.ofsOutputType:
                outputPath = Path.Combine(outputPath, OutputUtils.GetValidFileName2(GetState_MediumType()));
                break;

            //Medium special string value
            case WS_BasicDeclarations.TOutputFolderSelector.ofsOutputCustomName:
                outputPath = Path.Combine(outputPath, OutputUtils.GetValidFileName2(ResolveString(OutputFolder_MediaValue, aOutputConfiguration, aOutputGroup)));
                break;
        }

        if (SeparateFileForEachOutput())
        {
            // The outputer folder is added only for a real OutputConfiguration; when
            // aOutputConfiguration is null, as in the cached-path calls, the path ends at the
            // media folder.
            if (aOutputConfiguration is not null and OutputConfiguration outputConfiguration)
            {
                switch (OutputFolder_OutputerSelector)
                {
                    //Generator Name
                    case WS_BasicDeclarations.TOutputFolderSelector.ofsOutputName:
                        outputPath = Path.Combine(outputPath, OutputUtils.GetValidFileName2(outputConfiguration.ViewName));
                        break;

                    //Generator Type
                    case WS_BasicDeclarations.TOutputFolderSelector.ofsOutputType:
                        outputPath = Path.Combine(outputPath, OutputUtils.GetValidFileName2(outputConfiguration.GeneratorName()));
                        break;

                    //Outputer special string value
                    case WS_BasicDeclarations.TOutputFolderSelector.ofsOutputCustomName:
                        outputPath = Path.Combine(outputPath, OutputUtils.GetValidFileName2(ResolveString(OutputFolder_OutputerValue, aOutputConfiguration, aOutputGroup)));
                        break;

                    //Outputer prefix and Generator Type
                    case WS_BasicDeclarations.TOutputFolderSelector.ofsOutputPrefix:
                        // The prefix and the generator name are joined with an underscore, e.g.
                        // prefix "Fab" and generator "Gerber" give the folder "Fab_Gerber".
                        outputPath = Path.Combine(outputPath, OutputUtils.GetValidFileName2(OutputFolder_OutputerPrefix + "_" + outputConfiguration.GeneratorName()));
                        break;
                }
            }
        }
        else
        {
            // A special string, once resolved, takes priority over the plain OutputFileName as the
            // single output file's name.
            if (!string.IsNullOrEmpty(OutputFileNameSpecialString))
                outputPath = DXP.RtUtils.PathCombine(outputPath, OutputUtils.GetValidFileName2(ResolveString(OutputFileNameSpecialString, aOutputConfiguration, aOutputGroup)));
            else
                outputPath = Path.Combine(outputPath, OutputFileName);
        }
        return outputPath;
    }

    /// <summary>
    /// Extension that InitializeRelativeOutputPath gives the default single-file name; empty in
    /// this class.
    /// </summary>
    public virtual string OutputFileExtension()
    {
        return string.Empty;
    }

    /// <summary>
    /// Returns null while the path is unset rather than asking the workspace, as the comment below
    /// explains.
    /// </summary>
    protected Connective GetState_Project()
    {
        // If ProjectFullPath is not ready, don't attempt to evaluate
        // because might wrongly find the visible project (if PjWorkspace exists)
        if (string.IsNullOrEmpty(fProjectFullPath))
            return null;
        return BasicUtils.TheWorkspace.GetProjectFromPath(fProjectFullPath);
    }

    /// <summary>
    /// Subclasses return true to add aTimeStamp to the base folder name in GetOutputPath.
    /// </summary>
    protected virtual bool GetState_TimeStampFolder()
    {
      return false; 
    }
    
    protected string GetState_MediumType()
    {
        if (OwnerOutputMedium is OutputMedium outputMedium)
            return outputMedium.TypeString();
        else
            return string.Empty;
    }

    /// <summary>
    /// Only a string that starts with '=' is treated as a special string, and only when a project
    /// can be resolved; otherwise the text comes back unchanged apart from passing through Unnull.
    /// The outputer and job found from config and outputGroup give the resolver its context.
    /// </summary>
    protected string ResolveString(string str, object config = null, object outputGroup = null)
    {
        if (!string.IsNullOrEmpty(str) && str[0] == '=')
        {
            Project project = (Project)GetState_Project();
            if (project != null)
            {
                // config and outputGroup are cast directly, so callers must pass an
                // OutputConfiguration and an OutputGroup, or null.
                BasicUtils.ObjectSupports<IOutputer>((OutputConfiguration)config, out IOutputer outputer);
                BasicUtils.ObjectSupports<IOutputJob>((OutputGroup)outputGroup, out IOutputJob outputJob);

                return DXP.StringUtils.Unnull(
                    DelphiServiceConcentrator.Instance.SpecialStringsResolver().ResolveSpecialString(
                        str,
                        outputer,
                        outputJob, project.ProjectAdapter()));
            }
        }
        return DXP.StringUtils.Unnull(str);
    }

    /// <summary>
    /// Copies the settings onto an existing instance the caller supplies and returns it; aClone
    /// keeps its own project path and generating-path lists. The cached path on the clone is
    /// computed from this instance's GetOutputPath, not the clone's.
    /// </summary>
    public virtual OutputMediumSettings Clone(
        OutputMediumSettings aClone)
    {
        aClone.OwnerOutputMedium = this.OwnerOutputMedium;
        aClone.fRunningCategories = fRunningCategories;
        aClone.OpenOutput = OpenOutput;

        aClone.fCurrentOutputMediumName = fCurrentOutputMediumName;
        aClone.fReleaseManaged = fReleaseManaged;
        aClone.fOutputBasePath = fOutputBasePath;
        aClone.OutputFolder_MediaSelector = OutputFolder_MediaSelector;
        aClone.OutputFolder_MediaValue = OutputFolder_MediaValue;
        aClone.OutputFolder_OutputerSelector = OutputFolder_OutputerSelector;
        aClone.OutputFolder_OutputerPrefix = OutputFolder_OutputerPrefix;
        aClone.OutputFolder_OutputerValue = OutputFolder_OutputerValue;
        aClone.OutputFileName = OutputFileName;
        aClone.OutputFileNameMulti = OutputFileNameMulti;
        aClone.UseOutputNameForMulti = UseOutputNameForMulti;
        aClone.OutputFileNameSpecialString = OutputFileNameSpecialString;
        aClone.fInitialised = fInitialised;
        aClone.fOutputFilePathLegacy = GetOutputPath(
            string.Empty,
            string.Empty,
            string.Empty,
            null,
            null);
        return aClone;
    }

    /// <summary>
    /// Writes each setting to PublishSettings, then repeats the path and open flag under
    /// GeneratedFilesSettings, so both loader branches of Import_FromFile can find data. Selectors
    /// are written as tokens, with custom media text or the outputer prefix written in place of the
    /// token.
    /// </summary>
    public virtual void Export_ToFile(int index, IOptionsWriter aIniFile)
    {
        string ind = index.ToString();

        aIniFile.WriteString(CPublishSection,
            COutputFilePath + ind,
            fOutputFilePathLegacy);
        aIniFile.WriteBoolean(CPublishSection,
            CReleaseManaged + ind,
            fReleaseManaged);
        aIniFile.WriteString(CPublishSection,
            COutputBasePath + ind,
            fOutputBasePath);
        aIniFile.WriteString(CPublishSection,
            COutputFolderMedia + ind,
            OutputFolderSelectorToStr(OutputFolder_MediaSelector, true, OutputFolder_MediaValue));
        aIniFile.WriteString(CPublishSection,
            COutputFolderMediaValue + ind,
            OutputFolder_MediaValue);
        aIniFile.WriteString(CPublishSection,
            COutputFolderOutputer + ind,
            OutputFolderSelectorToStr(OutputFolder_OutputerSelector, false, OutputFolder_OutputerPrefix));
        aIniFile.WriteString(CPublishSection,
            COutputFolderOutputerPrefix + ind,
            OutputFolder_OutputerPrefix);
        aIniFile.WriteString(CPublishSection,
            COutputFolderOutputerValue + ind,
            OutputFolder_OutputerValue);
        aIniFile.WriteString(CPublishSection,
            COutputFileName + ind,
            OutputFileName);
        aIniFile.WriteString(CPublishSection,
            COutputFileNameMulti + ind,
            OutputFileNameMulti);
        aIniFile.WriteBoolean(CPublishSection,
            CUseOutputNameForMulti + ind,
            UseOutputNameForMulti);
        aIniFile.WriteString(CPublishSection,
            COutputFileNameSpecialString + ind,
            OutputFileNameSpecialString);
        aIniFile.WriteBoolean(CPublishSection,
            COpenOutput + ind,
            OpenOutput);
        aIniFile.WriteString(CGeneratedFilesSection,
            CRelativeOutputPath + ind,
            fOutputFilePathLegacy);
        aIniFile.WriteBoolean(CGeneratedFilesSection,
            COpenOutputs + ind,
            OpenOutput);
    }

    /// <summary>
    /// Picks one of three layouts by which keys exist: full PublishSettings (marked by
    /// ReleaseManaged), only GeneratedFilesSettings RelativeOutputPath, or just a full
    /// OutputFilePath. Each branch ends with release management turned off or read from the file,
    /// and the open flag is read from whichever section has it.
    /// </summary>
    public virtual void Import_FromFile(int index, IOptionsReader aIniFile)
    {
        string ind = index.ToString();
        if (aIniFile.ValueExists(
            CPublishSection, CReleaseManaged + ind))
        {
            fReleaseManaged = aIniFile.ReadBoolean(
                CPublishSection, CReleaseManaged + ind, fReleaseManaged);
            fOutputBasePath = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputBasePath + ind, fOutputBasePath));

            // The selector string is kept in s because for a custom selector it is itself the
            // custom text; an empty MediaValue is then filled from it, e.g. a stored
            // "=ProjectName" becomes both ofsOutputCustomName and the media value.
            string s = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFolderMedia + ind, OutputFolderSelectorToStr(OutputFolder_MediaSelector, true, OutputFolder_MediaValue)));
            OutputFolder_MediaSelector = StrToOutputFolderSelector(s, true);
            OutputFolder_MediaValue = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFolderMediaValue + ind, OutputFolder_MediaValue));
            if (string.IsNullOrEmpty(OutputFolder_MediaValue)
                && OutputFolder_MediaSelector == TOutputFolderSelector.ofsOutputCustomName)
                OutputFolder_MediaValue = s;

            s = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFolderOutputer + ind, OutputFolderSelectorToStr(OutputFolder_OutputerSelector, false, OutputFolder_OutputerPrefix)));
            OutputFolder_OutputerSelector = StrToOutputFolderSelector(s, false);
            OutputFolder_OutputerPrefix = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFolderOutputerPrefix + ind, OutputFolder_OutputerPrefix));
            // Same recovery for the outputer side: a non-token selector string means
            // ofsOutputPrefix, and that string is the prefix.
            if (string.IsNullOrEmpty(OutputFolder_OutputerPrefix)
                && OutputFolder_OutputerSelector == TOutputFolderSelector.ofsOutputPrefix)
                OutputFolder_OutputerPrefix = s;

            OutputFolder_OutputerValue = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFolderOutputerValue + ind, OutputFolder_OutputerValue));

            OutputFileName = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFileName + ind, OutputFileName));
            OutputFileNameMulti = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFileNameMulti + ind, OutputFileNameMulti));
            UseOutputNameForMulti = aIniFile.ReadBoolean(
                CPublishSection, CUseOutputNameForMulti + ind, UseOutputNameForMulti);
            OutputFileNameSpecialString = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFileNameSpecialString + ind, OutputFileNameSpecialString));
            // When no OutputFilePath is stored, the freshly computed path is used as the default.
            fOutputFilePathLegacy = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFilePath + ind, GetOutputPath(string.Empty, string.Empty, string.Empty, null, null)));
        }
        else if (aIniFile.ValueExists(
            CGeneratedFilesSection, CRelativeOutputPath + ind))
        {
            // Only a relative path is stored here, so every other setting is reset to the
            // constructor defaults and the cached path is rebuilt from the base alone.
            fOutputBasePath = StringUtils.Unnull(aIniFile.ReadString(
                CGeneratedFilesSection, CRelativeOutputPath + ind, fOutputBasePath));
            fReleaseManaged = false;
            OutputFolder_MediaSelector = TOutputFolderSelector.ofsNone;
            OutputFolder_MediaValue = string.Empty;
            OutputFolder_OutputerSelector = TOutputFolderSelector.ofsOutputType;
            OutputFolder_OutputerPrefix = string.Empty;
            OutputFolder_OutputerValue = string.Empty;
            OutputFileName = string.Empty;
            OutputFileNameMulti = string.Empty;
            OutputFileNameSpecialString = string.Empty;
            fOutputFilePathLegacy = GetOutputPath(string.Empty, string.Empty, string.Empty, null, null);
        }
        else
        {
            // Only a full file path is available, so it is split into a folder and a file name,
            // and the folder is made relative to the project folder where possible.
            fOutputFilePathLegacy = StringUtils.Unnull(aIniFile.ReadString(
                CPublishSection, COutputFilePath + ind, fOutputFilePathLegacy));
            string s = DXP.RtUtils.GetDirectoryName(fOutputFilePathLegacy);

            OutputFileName = Path.GetFileName(fOutputFilePathLegacy);
            OutputFileNameMulti = string.Empty;
            OutputFileNameSpecialString = string.Empty;

            string u = DXP.RtUtils.GetDirectoryName(fProjectFullPath);
            // For example, with project folder "C:\P" and output folder "C:\P\Out", the prefix
            // "C:\P\" is removed, leaving "Out"; a folder equal to the project's becomes "."; a
            // folder elsewhere stays absolute.
            if (StringUtils.SameText(u, s))
                fOutputBasePath = ".";
            else if (s.StartsWith(u, StringComparison.OrdinalIgnoreCase))
                fOutputBasePath = s.Substring(DXP.RtUtils.AddSlash(u, '\\').Length, s.Length - DXP.RtUtils.AddSlash(u, '\\').Length);
            else
                fOutputBasePath = s;
            fReleaseManaged = false;
        }

        // Marks the settings as loaded so a later InitializeRelativeOutputPath does not overwrite
        // them with project defaults.
        fInitialised = true;

        if (aIniFile.ValueExists(
            CPublishSection, COpenOutput + ind))
            OpenOutput = aIniFile.ReadBoolean(
                CPublishSection, COpenOutput + ind, OpenOutput);
        else
            OpenOutput = aIniFile.ReadBoolean(
                CGeneratedFilesSection, COpenOutputs + ind, OpenOutput);
    }

    /// <summary>
    /// Applies only the keys present in the parameter string; absent keys leave their settings
    /// unchanged. Booleans are true only for a case-insensitive "True", so any other value sets
    /// false. The parameters string itself is not changed.
    /// </summary>
    public virtual void GetState_FromParameters(ref string parameters)
    {
        ParameterList pl = new ParameterList(parameters);
        string value = null;
        if (pl.GetParameterAsString(CReleaseManaged, ref value))
            ReleaseManaged = StringUtils.SameText(value, "True");
        // The OutputFilePath parameter sets the base path through the setter, which also refreshes
        // the cached path.
        if (pl.GetParameterAsString(COutputFilePath, ref value))
            SetState_OutputBasePath(value);
        if (pl.GetParameterAsString(COutputFileName, ref value))
            OutputFileName = value;
        if (pl.GetParameterAsString(COutputFolderMedia, ref value))
            OutputFolder_MediaSelector = StrToOutputFolderSelector(value, true);
        if (pl.GetParameterAsString(COutputFolderMediaValue, ref value))
            OutputFolder_MediaValue = value;
        if (pl.GetParameterAsString(COutputFolderOutputer, ref value))
            OutputFolder_OutputerSelector = StrToOutputFolderSelector(value, false);
        if (pl.GetParameterAsString(COutputFolderOutputerPrefix, ref value))
            OutputFolder_OutputerPrefix = value;
        if (pl.GetParameterAsString(COutputFolderOutputerValue, ref value))
            OutputFolder_OutputerValue = value;
        if (pl.GetParameterAsString(COutputFileNameSpecialString, ref value))
            OutputFileNameSpecialString = value;
        if (pl.GetParameterAsString(COutputFileNameMulti, ref value))
            OutputFileNameMulti = value;
        if (pl.GetParameterAsString(CUseOutputNameForMulti, ref value))
            UseOutputNameForMulti = StringUtils.SameText(value, "True");
        if (pl.GetParameterAsString(COpenOutput, ref value))
            OpenOutput = StringUtils.SameText(value, "True");
    }

    /// <summary>
    /// Maps a selector to its stored token. Media custom names and outputer prefixes have no token
    /// and return the supplied value instead, and the outputer side also has a token for its custom
    /// selector.
    /// </summary>
    public static string OutputFolderSelectorToStr(TOutputFolderSelector selector, bool isMedia, string value = "")
    {
        if (isMedia)
        {
            switch (selector)
            {
                case TOutputFolderSelector.ofsNone: return string.Empty;
                case TOutputFolderSelector.ofsOutputName: return COutputFolderOptionsMediaName;
                case TOutputFolderSelector.ofsOutputType: return COutputFolderOptionsMediaType;
                default: return value;
            }
        }
        else
        {
            switch (selector)
            {
                case TOutputFolderSelector.ofsNone: return string.Empty;
                case TOutputFolderSelector.ofsOutputName: return COutputFolderOptionsOutputerName;
                case TOutputFolderSelector.ofsOutputType: return COutputFolderOptionsOutputerType;
                case TOutputFolderSelector.ofsOutputCustomName: return COutputFolderOptionsOutputerCustom;
                default: return value;
            }
        }
    }

    /// <summary>
    /// Inverse of OutputFolderSelectorToStr, matched case-insensitively; blank text means ofsNone.
    /// Media and outputer tokens for name and type are both accepted whatever isMedia says, and
    /// unrecognised text becomes a custom media name or an outputer prefix. Calls Trim on s, so s
    /// must not be null.
    /// </summary>
    public static TOutputFolderSelector StrToOutputFolderSelector(string s, bool isMedia)
    {
        if (string.IsNullOrEmpty(s.Trim()))
            return TOutputFolderSelector.ofsNone;
        if (StringUtils.SameText(s, COutputFolderOptionsMediaName)
            || StringUtils.SameText(s, COutputFolderOptionsOutputerName))
            return TOutputFolderSelector.ofsOutputName;
        if (StringUtils.SameText(s, COutputFolderOptionsMediaType)
            || StringUtils.SameText(s, COutputFolderOptionsOutputerType))
            return TOutputFolderSelector.ofsOutputType;
        if (StringUtils.SameText(s, COutputFolderOptionsOutputerCustom))
            return TOutputFolderSelector.ofsOutputCustomName;
        if (isMedia)
            return TOutputFolderSelector.ofsOutputCustomName;
        return TOutputFolderSelector.ofsOutputPrefix;
    }

    /// <summary>
    /// A release-managed medium reports the project's RelativeOutputPath, or null when no project
    /// resolves; otherwise it reports its own stored base.
    /// </summary>
    protected string GetState_OutputBasePath()
    {
        string outputBasePath = null;

        if (ReleaseManaged)
        {
            Project project = (Project)GetState_Project();
            if (project != null)
                outputBasePath = project.RelativeOutputPath;
        }
        else
            outputBasePath = fOutputBasePath;

        return outputBasePath;
    }

    /// <summary>
    /// Any base path change refreshes the cached path so exports stay consistent.
    /// </summary>
    protected void SetState_OutputBasePath(string aValue)
    {
        fOutputBasePath = aValue;
        // refresh
        fOutputFilePathLegacy = GetOutputPath(string.Empty, string.Empty, string.Empty, null, null);
    }

    /// <summary>
    /// True whenever outputs get their own subfolder, as any outputer selector other than ofsNone
    /// adds one in GetOutputPath.
    /// </summary>
    public bool SeparateFolderForEachOutput()
    {
        return OutputFolder_OutputerSelector != TOutputFolderSelector.ofsNone;
    }

    /// <summary>
    /// Replaces the target's parallel path lists with copies of this instance's entries, keeping
    /// each output path paired with its replacement at the same index.
    /// </summary>
    public void TransferReplacementOutputPaths(OutputMediumSettings aOutputMedium)
    {
        aOutputMedium.fGeneratingOutputPaths.Clear();
        aOutputMedium.fGeneratingReplacementPaths.Clear();

        for (int i = 0, n = fGeneratingOutputPaths.Count; i < n; i++)
        {
            aOutputMedium.fGeneratingOutputPaths.Add(fGeneratingOutputPaths[i]);
            aOutputMedium.fGeneratingReplacementPaths.Add(fGeneratingReplacementPaths[i]);
        }
    }

    /// <summary>
    /// Judged on the stored base path, not on the effective one that a release-managed setting
    /// would use.
    /// </summary>
    public bool CanBeReleaseManaged()
    {
        return OutputUtils.CanPathBeReleaseManaged(fOutputBasePath);
    }

    public string MediumType
    {
        get { return GetState_MediumType(); }
    }

    /// <summary>
    /// Starts a run with empty path lists; EndRunCategories clears them again, so pairs collected
    /// during a run do not last beyond it.
    /// </summary>
    public void BeginRunCategories()
    {
        fRunningCategories = true;
        fGeneratingOutputPaths.Clear();
        fGeneratingReplacementPaths.Clear();
    }

    public void EndRunCategories()
    {
        fRunningCategories = false;
        fGeneratingOutputPaths.Clear();
        fGeneratingReplacementPaths.Clear();
    }
}
