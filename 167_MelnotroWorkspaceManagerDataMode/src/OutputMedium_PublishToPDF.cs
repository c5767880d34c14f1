/*
 * Publishes output as PDF through the virtual printer from the service concentrator, keeping its
 * options in a PublishPDFSettings object held in the inherited Settings. Generate swaps Settings
 * for a clone during one run, applies the output job path and parameters to that clone, then
 * either confirms overwrites or shows the settings dialog before handing off to PublishManager. A
 * finally block puts the original settings back. Clone copies settings by writing them to a
 * temporary INI file and reading them into the new medium's settings.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
	class OutputMedium_PublishToPDF : OutputMedium_Printable
	{
		public OutputMedium_PublishToPDF(Connective aOutputGroup) : base(aOutputGroup)
		{
		}

		/// <summary>
		/// Get the corresponding adapter, wrapping this object.
		/// </summary>
		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new OutputMedium_PublishToPDFAdapter(this);
		}

		protected override WS_Interfaces.IWSM_EnhancedPrinterInfo GetTargetPrinter()
		{
			return Core.DelphiServiceConcentrator.Instance.PrinterSet().VirtualPrinter();
		}

		public PublishPDFSettings PublishSettings
		{
			get
			{
				// Throws InvalidCastException if Settings holds any other settings type, and
				// yields null when Settings is null.
				return (PublishPDFSettings)Settings;
			}
		}

		public override OutputMedium Clone()
		{
			OutputMedium_PublishToPDF outputmedium = new OutputMedium_PublishToPDF(this.OutputGroup) { Name = Name };

			// GetTempFileName creates an empty file on disk, which is deleted once the import has
			// read it.
			String TempIniFilePath = System.IO.Path.GetTempFileName();
			// Export current settings to temporary INI file
			RT_ClientServerInterface.IOptionsWriter lOptionsWriter = Dxp.Classes.OptionsManager.Instance.GetOptionsWriter_ForIniFile(TempIniFilePath);
			// The export and import round trip gives the new medium its own settings object filled
			// with equal values, not a shared reference.
			PublishSettings.Export_ToFile(0, lOptionsWriter);
			// Flushing before the reader opens the file ensures the reader sees everything just
			// written.
			lOptionsWriter.Flush();
			// Import settings from temporary INI file
			RT_ClientServerInterface.IOptionsReader lOptionsReader = Dxp.Classes.OptionsManager.Instance.GetOptionsReader_FromIniFile(TempIniFilePath);
			outputmedium.PublishSettings.Import_FromFile(0, lOptionsReader);
			System.IO.File.Delete(TempIniFilePath);

			return outputmedium;
		}

		/// <summary>
		/// create the specific settings for this kind of output medium
		/// </summary>
		public override OutputMediumSettings CreateSettings()
		{
			return new PublishPDFSettings(Project(), this);
		}


		public override bool Generate(ConnectiveList configurations, string parameters, string outJobFileName, WS_Interfaces.IOutputProgressHandler onBeforeOutput, WS_Interfaces.IOutputProgressHandler onAfterOutput)
		{
			// A null or empty configuration list ends the run without publishing.
			if (configurations == null)
				return false;

			if (configurations.Count == 0)
				return false;

			bool result;
			PublishPDFSettings OriginalSettings = PublishSettings;
			// The clone absorbs the output path and parameter changes below, so the stored
			// settings stay unchanged.
			Settings = PublishSettings.Clone(new PublishPDFSettings(Project(), this));
			try
			{
				PublishSettings.InitializeRelativeOutputPath(outJobFileName);
				PublishSettings.GetState_FromParameters(ref parameters);

				String lFilePath = OutputPath(null);
				String lDestDir = DXP.RtUtils.GetDirectoryName(lFilePath);
				System.IO.Directory.CreateDirectory(lDestDir);

				// Covers the case where CreateDirectory returns but the directory still does not
				// exist.
				if (!System.IO.Directory.Exists(lDestDir))
				{
					DXP.Utils.ShowError("Can't create " + lFilePath + ": " + DXP.Utils.GetLastErrorMessage(), "");
					return false;
				}

				String lDefaultOutputName = System.IO.Path.GetFileName(lFilePath);

				String DialoglessGeneration = null;
				// Dialogless mode applies only when DisableDialog is present and matches "True"
				// under SameText.
				if ((new DXP.ParameterList(parameters).GetParameterAsString("DisableDialog", ref DialoglessGeneration)) && DXP.StringUtils.SameText(DialoglessGeneration, "True"))
				{
					DXP.TStringList lFiles = new DXP.TStringList();
					PredictOutputFileNames(configurations, outJobFileName, lFiles);
					// The result is inverted, so true here means stop. For example,
					// ConfirmOverwriteFiles returning true gives false, which leads to publishing
					// below.
					result = !OutputUtils.ConfirmOverwriteFiles(lFiles, PublishSettings.PromptOverwrite);
				}
				else
				{
					WS_Interfaces.IWSM_PublishPDFSettings _PublishSettings;
					BasicUtils.ObjectSupports<WS_Interfaces.IWSM_PublishPDFSettings>(PublishSettings, out _PublishSettings);
					// Inverted in the same way: a true return from the form becomes false, which
					// allows publishing.
					result = !BasicUtils.TheWorkspace.DialogManager.RunPublishSettingsForm(_PublishSettings, false, lDefaultOutputName, false);
				}

				if (!result)
				{
					// With a separate file for each output, the computed path itself is created as
					// a folder. Otherwise only its parent is created.
					if (PublishSettings.SeparateFileForEachOutput())
						System.IO.Directory.CreateDirectory(lFilePath);
					else
						System.IO.Directory.CreateDirectory(DXP.RtUtils.GetDirectoryName(lFilePath));
					return PublishManager.PublishOutputJobs(this, PublishSettings, Project(), outJobFileName, configurations, OutputGroup, OutputGroup.CurrentConfigurationName, OutputGroup.TargetPrefix);
				}
			}
			finally
			{
				// Runs on every exit, including the early returns, so the temporary clone never
				// outlives the call.
				Settings = OriginalSettings;
			}
			// Reached only when the overwrite check or the dialog stopped the run.
			return false;
		}

		/// <summary>
		/// the extension for files of this type
		/// </summary>
		public override string OutputFileExtension()
		{
			return ".PDF";
		}

		/// <summary>
		/// show the forms and options to customize the settings
		/// </summary>
		public override bool RunSettingsForm(String outJobFileName, ref String aParams, bool aReadOnly)
		{
			// For example, an output job named "Board.OutJob" gives the default name "Board.PDF".
			String lDefaultOutputName = System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(outJobFileName), OutputFileExtension());

			// Unlike Generate, this edits the live settings rather than a clone.
			PublishSettings.InitializeRelativeOutputPath(outJobFileName);

			WS_Interfaces.IWSM_PublishPDFSettings _PublishSettings;
			BasicUtils.ObjectSupports<WS_Interfaces.IWSM_PublishPDFSettings>(PublishSettings, out _PublishSettings);
			return BasicUtils.TheWorkspace.DialogManager.RunPublishSettingsForm(_PublishSettings, true, lDefaultOutputName, aReadOnly);
		}

		public override void SetOutputPath(String aOutputPath)
		{
			// For example, a path ending in "out\a.pdf" sets the base path to the folder and the
			// file name to "a.pdf".
			PublishSettings.OutputBasePath = DXP.RtUtils.GetDirectoryName(aOutputPath);
			PublishSettings.OutputFileName = System.IO.Path.GetFileName(aOutputPath);
		}

		public override string TypeString()
		{
			return "PDF";
		}

		public override bool CanBeReleaseManaged()
		{
			return PublishSettings.CanBeReleaseManaged();
		}

		public override string MediumClassName()
		{
			return "PublishToPDF";
		}
		
		public String PublishSettingsOutputPath(String aConfigurationName, String aFileNamePrefix, String aTimeStamp, RT_Workspace.IOutputer aOutputConfiguration, RT_Workspace.IOutputMedium aOutputMedium)
		{
			OutputConfiguration _outputConfiguration;
			// Each adapter interface is converted back to its data model class, and stays null
			// when none was passed.
			if (aOutputConfiguration != null)
				_outputConfiguration = (aOutputConfiguration != null) ? Adapters.ToClass<OutputConfiguration>((RT_Workspace.IDMObject)aOutputConfiguration) : null;
			else
				_outputConfiguration = null;

			OutputMedium _outputMedium;
			if (aOutputMedium != null)
				_outputMedium = (aOutputMedium != null) ? Adapters.ToClass<OutputMedium>((RT_Workspace.IDMObject)aOutputMedium) : null;
			else
				_outputMedium = null;

			// _outputMedium is null when aOutputMedium is null, and this medium's own output group
			// is then used.
			return PublishSettings.GetOutputPath(aConfigurationName, aFileNamePrefix, aTimeStamp, _outputConfiguration, (OutputGroup)(_outputMedium ?? this).OutputGroup);
		}

		public bool PublishSettingsSeparateFileForEachOutput()
		{
			return PublishSettings.SeparateFileForEachOutput();
		}
	}
}
