/*
 * Produces output files for an output job's configurations and, when outputs ask for it, feeds
 * them into a CAMtastic import afterwards. Generate checks overwrite risks in GUI mode, opens a
 * batch on the output group and runs RunGenerator for each configuration in order. Along the way
 * it gathers CAMtastic parameters, and in its finally block it starts one import, restores the
 * settings snapshot and closes the batch. RunGenerator brackets each output with PreProcess and
 * PostProcess and then either archives the design, or generates files and runs an optional
 * follow-up command. PredictOutputFileNames walks the same configurations to list the expected
 * files without writing them.
 */
using Melnotro.Dxp.Classes;
using Melnotro.WorkspaceManager.Core;
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_Outputs;
using RT_PCB;
using RT_ProductFeatures.Types;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal partial class OutputMedium_GeneratedFiles : OutputMedium
{
	/// <summary>
	/// Casts the base Settings, so it works only while Settings holds a GeneratedFilesSettings,
	/// which is what CreateSettings produces.
	/// </summary>
	public GeneratedFilesSettings GeneratedFilesSettings => (GeneratedFilesSettings)Settings;

	public OutputMedium_GeneratedFiles(Connective aOutputGroup)
		: base(aOutputGroup)
	{
	}

	protected override IAdapter DoCreateAdapter()
	{
		return new OutputMedium_GeneratedFilesAdapter(this);
	}

	public override OutputMediumSettings CreateSettings()
	{
		return new GeneratedFilesSettings(Project(), this);
	}

	public override OutputMedium Clone()
	{
		var clone = new OutputMedium_GeneratedFiles(OutputGroup)
		{
			Name = Name
		};
		// Copies the settings by exporting them to a temporary INI file under index 0, importing
		// that into the clone's settings and deleting the file.
		var tempFilePath = System.IO.Path.GetTempFileName();
		var writer = OptionsManager.Instance.GetOptionsWriter_ForIniFile(tempFilePath);
		GeneratedFilesSettings.Export_ToFile(0, writer);
		writer.Flush();
		var reader = OptionsManager.Instance.GetOptionsReader_FromIniFile(tempFilePath);
		clone.GeneratedFilesSettings.Import_FromFile(0, reader);
		System.IO.File.Delete(tempFilePath);
		return clone;
	}

	public override bool Generate(ConnectiveList configurations, string parameters, string outJobFileName, IOutputProgressHandler onBeforeOutput, IOutputProgressHandler onAfterOutput)
	{
		var succeeded = false;
		// Overwrite prediction and confirmation run only with a GUI; in no-GUI mode generation
		// goes ahead without any check.
		if (!DXP.ProductFeatures.IsNoGUIMode)
		{
			var predictedFiles = new TStringList();
			bool cancelled;
			try
			{
				PredictOutputFileNames(configurations, outJobFileName, predictedFiles);
				// Existing files are not asked about (promptOverwrite false): only folders and files in use block.
				cancelled = !OutputUtils.ConfirmOverwriteFiles(predictedFiles, promptOverwrite: false);
			}
			finally
			{
				predictedFiles = null;
			}
			// A declined confirmation returns false before BatchBegin, so no batch or time stamp
			// is left open.
			if (cancelled)
			{
				return succeeded;
			}
		}
		OutputGroup.Project = Project();
		OutputGroup.RegisterTimeStamp();
		OutputGroup.BatchBegin(outJobFileName, aReportStatus: true);
		var TOutput2CAMtastic = OutputTypes.TConfirmedModifiedPolygons.eNone;
		var camtasticParameters = string.Empty;
		var openInCamtastic = false;
		OutputConfiguration outputConfiguration = null;
		// This snapshot is taken before InitializeRelativeOutputPath and GetState_FromParameters
		// change the live settings. The finally block makes it the current Settings again, so
		// those changes last for this run only, apart from the replacement output paths that
		// TransferReplacementOutputPaths carries over.
		var generatedFilesSettings = new GeneratedFilesSettings(Project(), this);
		GeneratedFilesSettings.Clone(generatedFilesSettings);
		try
		{
			GeneratedFilesSettings.InitializeRelativeOutputPath(outJobFileName);
			GeneratedFilesSettings.GetState_FromParameters(ref parameters);
			var configurationIndex = 0;
			var count = configurations.Count;
			// succeeded is overwritten on each pass, so the method returns the result of the last
			// configuration.
			while (configurationIndex < count)
			{
				outputConfiguration = (OutputConfiguration)configurations[configurationIndex];
				BasicUtils.ObjectSupports<IWSM_Outputer>(outputConfiguration, out var wsmOutputer);
				// The comparison is ordinal and case-sensitive; only a BOM compare output is
				// reported to the analytics monitor.
				if (string.Equals(outputConfiguration.PredefinedOutput.SetName, "BOM_ReportCompare"))
				{
					DXP.GlobalVars.ClientAPI.GetAnalyticsMonitor().TrackFeature("Compare.BOM", "Outjob");
				}
				onBeforeOutput?.Invoke(wsmOutputer);
				var aSkipGenerator = false;
				// RunGenerator can set aSkipGenerator for qualifying Gerber or ODB outputs; such
				// an output still counts as succeeded but is left out of the CAMtastic import.
				succeeded = RunGenerator(outputConfiguration, outJobFileName, ref aSkipGenerator, ref TOutput2CAMtastic);
				if (succeeded)
				{
					if (!aSkipGenerator)
					{
						TFabOutput2CAMtastic aFabOutput2CAMtastic = default;
						// The CAMtastic parameter string is built up across configurations in
						// camtasticParameters, so one import at the end covers every output that asked for it.
						if (OpenOutputsIntoCAMtastic(outputConfiguration, ref aFabOutput2CAMtastic))
						{
							var docPath = "";
							if (outputConfiguration.Project.ServerDocument() != null)
							{
								docPath = outputConfiguration.Project.ServerDocument().GetFileName();
							}
							string aOutputBasePath = null;
							string aOutputerFolder = null;
							if (GeneratedFilesSettings.SeparateFolderForEachOutput())
							{
								// With a folder per output, ActualOutputFolder is split into its
								// parent and its last segment: for C:\Out\Gerber\ the base is
								// C:\Out\ and the outputer folder is Gerber. Otherwise the whole
								// folder is the base and the outputer folder is empty.
								aOutputBasePath = DXP.RtUtils.AddSlash(DXP.RtUtils.GetDirectoryName(outputConfiguration.OutputGroup.ActualOutputFolder.TrimEnd('\\')), '\\');
								aOutputerFolder = System.IO.Path.GetFileName(outputConfiguration.OutputGroup.ActualOutputFolder.TrimEnd('\\'));
							}
							else
							{
								aOutputBasePath = outputConfiguration.OutputGroup.ActualOutputFolder;
								aOutputerFolder = string.Empty;
							}
							// The previous camtasticParameters is passed as the last argument, so
							// each qualifying output adds to one string.
							camtasticParameters = RtCamUtils.BuildParameters((int)outputConfiguration.PredefinedOutput.SetCategory, outputConfiguration.PredefinedOutput.SetName, aOutputBasePath, aOutputerFolder, GeneratedFilesSettings.SeparateFolderForEachOutput(), docPath, outputConfiguration.DocumentPath, outputConfiguration.Project.ServerDocument(), outputConfiguration.OutputGroup.GeneratedDocuments, camtasticParameters);
							openInCamtastic = true;
							if (GeneratedFilesSettings.EnableCAMtasticReload)
							{
								// With reload enabled, the entry for this fab output kind in
								// OpenOutputs2CAMtastic is cleared once the output has been
								// queued.
								GeneratedFilesSettings.OpenOutputs2CAMtastic[(int)aFabOutput2CAMtastic] = false;
							}
						}
					}
				}
				onAfterOutput?.Invoke(wsmOutputer);
				configurationIndex++;
			}
		}
		finally
		{
			// The import runs in finally, after all configurations and even if one of them threw;
			// the output handler is looked up through the last configuration processed.
			if (openInCamtastic)
			{
				if (!BasicUtils.TheWorkspace.GetOutputHandler(outputConfiguration.PredefinedOutput.SetName, out var aDocKind, out var aServerName, out var aCommand))
				{
					// Without a registered handler for that output set, a CAMTASTIC document is
					// created and sent the FileImportDirectory command.
					aDocKind = "CAMTASTIC";
					aServerName = "CAMTASTIC";
					aCommand = "FileImportDirectory";
				}
				SetupCamtastic(aDocKind, aServerName, aCommand, camtasticParameters);
			}
			GeneratedFilesSettings.TransferReplacementOutputPaths(generatedFilesSettings);
			Settings = generatedFilesSettings;
			OutputGroup.BatchEnd(aReportStatus: true);
			OutputGroup.ClearTimeStamp();
		}
		return succeeded;
	}

	/// <summary>
	/// Fills files with the names each configuration would write, without generating anything;
	/// Generate uses the list for its overwrite check.
	/// </summary>
	public override void PredictOutputFileNames(ConnectiveList configurations, string outJobFileName, TStrings files)
	{
		GeneratedFilesSettings.InitializeRelativeOutputPath(outJobFileName);
		var i = 0;
		for (var count = configurations.Count; i < count; i++)
		{
			var outputConfiguration = (OutputConfiguration)configurations[i];
			TDataSourceKind OutSourceKind = TDataSourceKind.eDataSourceKind_Project;
			SourceDocument DocServer = null;
			// A configuration that fails PreProcess is skipped, and PostProcess is not called for
			// it.
			if (!outputConfiguration.PreProcess(string.Empty, ref DocServer, ref OutSourceKind, processingBatch: false, aReportStatus: false))
			{
				continue;
			}
			var aInstancedPrimitives = false;
			outputConfiguration.BeginOutputGeneration(out aInstancedPrimitives);
			try
			{
				// The continue inside try still runs finally, so FinishOutputGeneration and
				// PostProcess stay paired with the calls above even for package-design outputs,
				// which predict no files.
				if (outputConfiguration.Supports(TOutputCapability.eCapability_PackageDesigns))
				{
					continue;
				}
				if (outputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles) || outputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles) || outputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles))
				{
					// Base output folders are created here already, before any file is generated.
					OutputGroup.MakeBaseOutputFolders(outJobFileName, outputConfiguration);
					outputConfiguration.PredictOutputFileNames(this, files, default(TOutputFlags));
				}
			}
			finally
			{
				outputConfiguration.FinishOutputGeneration(aInstancedPrimitives);
				outputConfiguration.PostProcess(processingBatch: false, aReportStatus: false);
			}
		}
	}

	public override bool RunSettingsForm(string outJobFileName, ref string aParams, bool aReadOnly)
	{
		// An empty base path is replaced by the project's relative output path before the dialog
		// opens, and that default stays in the settings even if the dialog is cancelled.
		if (string.IsNullOrEmpty(GeneratedFilesSettings.OutputBasePath))
		{
			GeneratedFilesSettings.OutputBasePath = Project().RelativeOutputPath;
		}
		BasicUtils.ObjectSupports<IWSM_GeneratedFilesSettings>(GeneratedFilesSettings, out var settings);
		return BasicUtils.TheWorkspace.DialogManager.RunGeneratedFilesSettingsForm(settings, outJobFileName, aReadOnly);
	}

	public override void SetOutputPath(string aOutputPath)
	{
		// Splits a full path into its folder part and file name, so C:\Out\Board.txt gives the
		// folder of C:\Out and the file name Board.txt.
		GeneratedFilesSettings.OutputBasePath = DXP.RtUtils.GetDirectoryName(aOutputPath);
		GeneratedFilesSettings.OutputFileName = System.IO.Path.GetFileName(aOutputPath);
	}

	public override string TypeString()
	{
		return "Generate Files";
	}

	public override bool CanBeReleaseManaged()
	{
		return GeneratedFilesSettings.CanBeReleaseManaged();
	}

	public override string MediumClassName()
	{
		return "GeneratedFiles";
	}

	/// <summary>
	/// Generates one configuration and returns true only when the archiver or file generation
	/// reports success; every early return yields false.
	/// </summary>
	private bool RunGenerator(Connective outputConfig, string outputJobFileName, ref bool aSkipGenerator, ref OutputTypes.TConfirmedModifiedPolygons aConfirmedModifiedPolygons)
	{
		var result = false;
		var outputConfiguration = (OutputConfiguration)outputConfig;
		if (outputConfiguration == null)
		{
			return result;
		}
		if (outputConfiguration.IsMissingFiles())
		{
			// A missing source file is logged as an error in the output window, and nothing is
			// generated.
			RtOutputsUtils.Log_OutputerWarning_ToOutputWindow("[Error]", "Missing file: " + outputConfiguration.DocumentPath, outputConfiguration.ViewName, outputJobFileName, "", "", 74);
			return result;
		}
		SourceDocument DocServer = null;
		TDataSourceKind OutSourceKind = TDataSourceKind.eDataSourceKind_Project;
		if (!outputConfiguration.PreProcess(outputJobFileName, ref DocServer, ref OutSourceKind, processingBatch: false, aReportStatus: false))
		{
			return result;
		}
		if (outputConfiguration.PredefinedOutput != null)
		{
			var setCategory = outputConfiguration.PredefinedOutput.SetCategory;
			// Categories up to and including documentation need the Schematic_Editor technology
			// set; without it the output is dropped.
			if (setCategory <= TOutputCategory.eOutput_Documentation && !DXP.RtUtils.IsTechnologySetSupported("Schematic_Editor"))
			{
				return result;
			}
		}
		var outputGroup = outputConfiguration.OutputGroup;
		try
		{
			// An active health check monitor bypasses the skip test, and its confirmation replaces
			// the shelved or modified polygon check below.
			if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().HealthCheckMonitor() != 0)
			{
				aSkipGenerator = false;
			}
			else
			{
				aSkipGenerator = DoSkipGenerator(outputConfiguration);
			}
			outputGroup.StatusReport_OutputSectionBegin(outputConfiguration);
			if (outputConfiguration.PredefinedOutput.RequiresCompile)
			{
				// For project-sourced outputs the document is cleared, so no single document is
				// passed to CompileIfNeededExt.
				if (OutSourceKind == TDataSourceKind.eDataSourceKind_Project)
				{
					DocServer = null;
				}
				BasicUtils.ObjectSupports<IDocument>(DocServer, out var document);
				ProjectUtils.CompileIfNeededExt(Project().ProjectAdapter(), document);
			}
			BasicUtils.ObjectSupports<IOutputer>(outputConfig, out var outputer);
			// Either check returning false aborts this output. The polygon check can also update
			// aConfirmedModifiedPolygons, which Generate passes by ref to every configuration, so
			// the answer carries across outputs.
			if (EDP.GlobalVars.ProductFeatures.GetPCBFeatures().HealthCheckMonitor() != 0)
			{
				if (!PcbUtils.HealthCheckConfirmation(outputer))
				{
					return result;
				}
			}
			else if (!PcbUtils.CheckForShelvedOrModifiedPolygons(outputer, outputJobFileName, ref aConfirmedModifiedPolygons))
			{
				return result;
			}
			if (outputConfiguration.Supports(TOutputCapability.eCapability_PackageDesigns))
			{
				BasicUtils.ObjectSupports<IOutputer>(outputConfiguration, out var packageOutputer);
				result = DMObjectHelper.RunDesignArchiver(Project().ProjectAdapter(), packageOutputer);
			}
			else if (outputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles) || outputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles) || outputConfiguration.Supports(TOutputCapability.eCapability_GenerateOutputFiles))
			{
				outputGroup.MakeBaseOutputFolders(outputJobFileName, outputConfiguration);
				result = outputConfiguration.Generate_OutputFiles(outputGroup.ActualOutputFolder, default(TOutputFlags), "");
				// A documentation output with a ProcessForRun command gets a follow-up run action
				// over the group's generated documents. The generator's GetOpenOutputs decides
				// whether OpenOutputs=False is added.
				if (outputConfiguration.PredefinedOutput.SetCategory == TOutputCategory.eOutput_Documentation && !string.IsNullOrEmpty(outputConfiguration.PredefinedOutput.ProcessForRun) && outputConfiguration.GetCurrentOutputGenerator() != null)
				{
					PerformOutputRunAction(outputConfiguration.PredefinedOutput, null, outputConfiguration.OutputGroup.GeneratedDocuments, outputConfiguration.GetCurrentOutputGenerator().GetOpenOutputs());
				}
			}
		}
		finally
		{
			// Once PreProcess has succeeded and the try is reached, the section end and
			// PostProcess run whatever the outcome.
			outputGroup.StatusReport_OutputSectionEnd(outputConfiguration);
			outputConfiguration.PostProcess(processingBatch: false, aReportStatus: false);
		}
		return result;
	}

	/// <summary>
	/// Creates and shows a new document of docKind and adds it to the current project. Only if
	/// creation succeeded does it route serverName:command with the parameters to the current view.
	/// </summary>
	private void SetupCamtastic(string docKind, string serverName, string command, string parameters)
	{
		var project = BasicUtils.TheWorkspace.CurrentProject;
		var serverDocument = DelphiServiceConcentrator.Instance.LoadSaveManager().CreateNewDocumentFromDocumentKind(docKind, aOpen: true, aShow: true);
		if (serverDocument != null)
		{
			DelphiServiceConcentrator.Instance.LoadSaveManager().AddDocumentToProject(serverDocument, project.ProjectAdapter());
			DXP.Utils.MessageRouterSendCommandToModule(serverName + ":" + command, ref parameters, DXP.GlobalVars.Client.GetCurrentView());
		}
	}

	/// <summary>
	/// Returns true only for a PCB-capable netlist-category output whose set name and output module
	/// name are each Gerber or ODB. The board at the document path must also be found as a board
	/// object, and ReportStackupCompatibilityForEmbeddedBoards, called without running its report,
	/// must return true; every other case returns false.
	/// </summary>
	private bool DoSkipGenerator(Connective outputConfig)
	{
		var outputConfiguration = (OutputConfiguration)outputConfig;
		PredefinedOutput predefinedOutput = null;
		if (outputConfiguration != null)
		{
			predefinedOutput = outputConfiguration.PredefinedOutput;
		}
		if (outputConfiguration == null || predefinedOutput == null || !predefinedOutput.IsSupportedDocumentKind("PCB"))
		{
			return false;
		}
		if (predefinedOutput.SetCategory != TOutputCategory.eOutput_Netlist)
		{
			return false;
		}
		if (!string.Equals(predefinedOutput.SetName, "Gerber") && !string.Equals(predefinedOutput.SetName, "ODB"))
		{
			return false;
		}
		if (predefinedOutput.OutputModule == null)
		{
			return false;
		}
		if (!string.Equals(predefinedOutput.OutputModule.Name, "Gerber") && !string.Equals(predefinedOutput.OutputModule.Name, "ODB"))
		{
			return false;
		}
		var IDoc = PCB.GlobalVars.PCBServer.GetPCBBoardByPath(outputConfiguration.DocumentPath);
		if (IDoc == null)
		{
			return false;
		}
		if (IDoc.GetState_ObjectID() != TObjectId.eBoardObject)
		{
			return false;
		}
		return IDoc.ReportStackupCompatibilityForEmbeddedBoards(argRunReport: false);
	}

	private void PerformOutputRunAction(AbstractObject aPredefinedOutput, IServerDocumentView view, TStringList generatedDocuments, bool openOutputs)
	{
		if (aPredefinedOutput is not PredefinedOutput predefinedOutput || string.IsNullOrEmpty(predefinedOutput.ProcessForRun))
		{
			return;
		}
		var command = string.Empty;
		var commandParameters = string.Empty;
		var processForRun = predefinedOutput.ProcessForRun;
		// ProcessForRun is split at its first pipe, so Mod:Run|Mode=1 gives the command Mod:Run
		// and the parameters Mode=1; with no pipe the whole string is the command.
		var pipeIndex = processForRun.IndexOf("|");
		if (pipeIndex >= 0)
		{
			command = processForRun.Substring(0, pipeIndex);
			var startIndex = pipeIndex + 1;
			commandParameters = processForRun.Substring(startIndex, processForRun.Length - startIndex);
		}
		else
		{
			command = processForRun;
			commandParameters = string.Empty;
		}
		var parameterList = new DXP.ParameterList(commandParameters);
		parameterList.AddOrReplaceParameter("ProjectFullPath", Project().ProjectFullPath());
		if (!openOutputs)
		{
			parameterList.AddOrReplaceParameter("OpenOutputs", "False");
		}
		var i = 0;
		var count = generatedDocuments.Count;
		while (i < count)
		{
			// Generated documents are numbered from one, so three documents become File1, File2
			// and File3, replacing any same-named parameters from ProcessForRun.
			parameterList.AddOrReplaceParameter("File" + (i + 1), generatedDocuments[i]);
			i++;
		}
		var parametersText = parameterList.ToString();
		DXP.Utils.MessageRouterSendCommandToModule(command, ref parametersText, view);
	}

	/// <summary>
	/// Unwraps the interface arguments to their data-model classes and asks the settings for the
	/// path. A null configuration is passed on as null, and this medium's output group is used when
	/// no medium is given.
	/// </summary>
	public string GeneratedFilesSettingsOutputPath(string aConfigurationName, string aFileNamePrefix, string aTimeStamp, IOutputer aOutputConfiguration, IOutputMedium aOutputMedium)
	{
		var outputConfiguration = aOutputConfiguration != null ? Adapters.ToClass<OutputConfiguration>((IDMObject)aOutputConfiguration) : null;
		var outputMedium = aOutputMedium != null ? Adapters.ToClass<OutputMedium>((IDMObject)aOutputMedium) : null;
		return GeneratedFilesSettings.GetOutputPath(aConfigurationName, aFileNamePrefix, aTimeStamp, outputConfiguration, (outputMedium ?? this).OutputGroup);
	}
}
