/*
 * Publishes an output job's configurations as multimedia files through PublishManager. Generate
 * works on a clone of the settings and restores the original in a finally block, so parameters and
 * dialog edits apply to one run only. After an optional settings dialog, it predicts the output
 * file names and confirms overwriting. It then deletes existing files, creates the target folder
 * and hands everything to PublishOutputJobs.
 */
using Melnotro.Dxp.Classes;
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal class OutputMedium_Multimedia : OutputMedium
{
	public PublishMultimediaSettings PublishMultimediaSettings => (PublishMultimediaSettings)Settings;

	public OutputMedium_Multimedia(Connective aOutputGroup)
		: base(aOutputGroup)
	{
	}

	protected override IAdapter DoCreateAdapter()
	{
		return new OutputMedium_MultimediaAdapter(this);
	}

	public override OutputMedium Clone()
	{
		var clone = new OutputMedium_Multimedia(OutputGroup)
		{
			Name = Name
		};
		// Copies the settings by exporting them to a temporary INI file under index 0, importing
		// that into the clone and deleting the file.
		var tempFileName = System.IO.Path.GetTempFileName();
		var writer = OptionsManager.Instance.GetOptionsWriter_ForIniFile(tempFileName);
		PublishMultimediaSettings.Export_ToFile(0, writer);
		writer.Flush();
		var reader = OptionsManager.Instance.GetOptionsReader_FromIniFile(tempFileName);
		clone.PublishMultimediaSettings.Import_FromFile(0, reader);
		System.IO.File.Delete(tempFileName);
		return clone;
	}

	public override OutputMediumSettings CreateSettings()
	{
		return new PublishMultimediaSettings(Project(), this);
	}

	public override bool Generate(ConnectiveList configurations, string parameters, string outJobFileName, IOutputProgressHandler onBeforeOutput, IOutputProgressHandler onAfterOutput)
	{
		// A null or empty configuration list returns false before the settings are touched.
		if (configurations == null)
		{
			return false;
		}
		if (configurations.Count == 0)
		{
			return false;
		}
		var publishMultimediaSettings = PublishMultimediaSettings;
		Settings = (PublishMultimediaSettings)PublishMultimediaSettings.Clone(new PublishMultimediaSettings(Project(), this));
		try
		{
			PublishMultimediaSettings.InitializeRelativeOutputPath(outJobFileName);
			PublishMultimediaSettings.GetState_FromParameters(ref parameters);
			var outputPath = OutputPath(null);
			var directoryName = DXP.RtUtils.GetDirectoryName(outputPath);
			// The folder of the output path is created up front; if it still does not exist, an
			// error with the last system message is shown and false is returned.
			System.IO.Directory.CreateDirectory(directoryName);
			if (!System.IO.Directory.Exists(directoryName))
			{
				DXP.Utils.ShowError("Can't create " + outputPath + ": " + DXP.Utils.GetLastErrorMessage(), "");
				return false;
			}
			var parameterList = new DXP.ParameterList(parameters);
			string parameterAsString = null;
			// result holds the negation of the dialog's answer, so false means go ahead. That
			// happens either when DisableDialog=True is passed, matched without regard to case, or
			// when the dialog returns true; otherwise the method falls through to return false.
			bool result;
			if (parameterList.GetParameterAsString("DisableDialog", ref parameterAsString) && StringUtils.SameText(parameterAsString, "True"))
			{
				result = false;
			}
			else
			{
				BasicUtils.ObjectSupports<IWSM_PublishMultimediaSettings>(PublishMultimediaSettings, out var settings);
				result = !BasicUtils.TheWorkspace.DialogManager.RunPublishMultimediaSettingsForm(settings, argDisableOutputCheck: false, outputPath, argReadOnly: false);
			}
			if (!result)
			{
				var predictedFileNames = new TStringList();
				try
				{
					PredictOutputFileNames(configurations, outJobFileName, predictedFileNames);
					// The PromptOverwrite setting decides whether existing files are asked about;
					// a refusal returns false.
					if (!OutputUtils.ConfirmOverwriteFiles(predictedFileNames, PublishMultimediaSettings.PromptOverwrite))
					{
						return false;
					}
					var i = 0;
					var count = predictedFileNames.Count;
					// Each predicted file that already exists is deleted before publishing.
					while (i < count)
					{
						if (VFSAPI.VFS_FileExists(predictedFileNames[i]))
						{
							VFSAPI.VFS_DeleteFile(predictedFileNames[i], false);
						}
						i++;
					}
				}
				finally
				{
					predictedFileNames = null;
				}
				// With a separate file per output, the output path itself is created as a folder;
				// otherwise only its parent folder is.
				if (PublishMultimediaSettings.SeparateFileForEachOutput())
				{
					System.IO.Directory.CreateDirectory(outputPath);
				}
				else
				{
					System.IO.Directory.CreateDirectory(DXP.RtUtils.GetDirectoryName(outputPath));
				}
				return PublishManager.PublishOutputJobs(this, PublishMultimediaSettings, Project(), outJobFileName, configurations, OutputGroup, OutputGroup.CurrentConfigurationName, OutputGroup.TargetPrefix);
			}
		}
		finally
		{
			Settings = publishMultimediaSettings;
		}
		return false;
	}

	public override string OutputFileExtension()
	{
		return PublishMultimediaSettings.OutputFileExtension();
	}

	public override bool RunSettingsForm(string outJobFileName, ref string aParams, bool aReadOnly)
	{
		// The dialog gets a suggested name built from the job file name with the output extension,
		// so Board.OutJob becomes Board.pdf when the extension is pdf; output checking is
		// disabled.
		var outputFileName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(outJobFileName), OutputFileExtension());
		PublishMultimediaSettings.InitializeRelativeOutputPath(outJobFileName);
		BasicUtils.ObjectSupports<IWSM_PublishMultimediaSettings>(PublishMultimediaSettings, out var settings);
		return BasicUtils.TheWorkspace.DialogManager.RunPublishMultimediaSettingsForm(settings, argDisableOutputCheck: true, outputFileName, aReadOnly);
	}

	public override string TypeString()
	{
		return "Multimedia";
	}

	public override bool CanBeReleaseManaged()
	{
		return PublishMultimediaSettings.CanBeReleaseManaged();
	}

	public override string MediumClassName()
	{
		return "Multimedia";
	}

	/// <summary>
	/// Unwraps the interface arguments to data-model classes and uses this medium's output group
	/// when no medium is given.
	/// </summary>
	public string PublishMultimediaSettingsOutputPath(string aConfigurationName, string aFileNamePrefix, string aTimeStamp, IOutputer aOutputConfiguration, IOutputMedium aOutputMedium)
	{
		var outputConfiguration = aOutputConfiguration != null ? Adapters.ToClass<OutputConfiguration>((IDMObject)aOutputConfiguration) : null;
		var outputMedium = aOutputMedium != null ? Adapters.ToClass<OutputMedium>((IDMObject)aOutputMedium) : null;
		return PublishMultimediaSettings.GetOutputPath(aConfigurationName, aFileNamePrefix, aTimeStamp, outputConfiguration, (outputMedium ?? this).OutputGroup);
	}

	public bool PublishMultimediaSettingsSeparateFileForEachOutput()
	{
		return PublishMultimediaSettings.SeparateFileForEachOutput();
	}
}
