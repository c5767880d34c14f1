using System;
using Melnotro.Dxp.Classes;
using RT_ClientServerInterface;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
	/// <summary>
	/// Output medium that publishes outputs to a web target; the concrete settings class decides
	/// whether that is the file system, FTP, S3 or WebDAV.
	/// </summary>
	class OutputMedium_PublishToWeb : OutputMedium 
	{
		public OutputMedium_PublishToWeb(Connective aOutputGroup) : base(aOutputGroup)
		{
		}

		/// <summary>
		/// Get the corresponding adapter, wrapping this object.
		/// </summary>
		protected override WS_Interfaces.IAdapter DoCreateAdapter()
		{
			return new OutputMedium_PublishToWebAdapter(this);
		}

		public PublishWebSettings PublishSettings
		{
			get
			{
				return (Melnotro.WorkspaceManager.DataModel.PublishWebSettings)Settings;
			}
		}

		/// <summary>
		/// Settings are copied through a temporary INI file, the same way as for PDF output, so the
		/// clone is independent of this medium.
		/// </summary>
		public override OutputMedium Clone()
		{
			OutputMedium_PublishToWeb outputmedium = new OutputMedium_PublishToWeb(this.OutputGroup) { Name = Name };

			String TempIniFilePath = Path.GetTempFileName();
			// Export current settings to temporary INI file
			IOptionsWriter lOptionsWriter = Dxp.Classes.OptionsManager.Instance.GetOptionsWriter_ForIniFile(TempIniFilePath);
			PublishSettings.Export_ToFile(0, lOptionsWriter);
			lOptionsWriter.Flush();
			// Import settings from temporary INI file
			IOptionsReader lOptionsReader = Dxp.Classes.OptionsManager.Instance.GetOptionsReader_FromIniFile(TempIniFilePath);
			outputmedium.PublishSettings.Import_FromFile(0, lOptionsReader);
			File.Delete(TempIniFilePath);

			return outputmedium;
		}

		/// <summary>
		/// create the specific settings for this kind of output medium
		/// </summary>
		public override OutputMediumSettings CreateSettings()
		{
			// Default to File System Publisher, with output directory set to WebOutput in the current project's output path, or on the desktop without a project
			PublishWebSettingsForFileSystem pwsfsTarget = new PublishWebSettingsForFileSystem(Project(), this);
			// Without an open project the default target folder is "WebOutput" on the desktop.
			string outputDirectory;
			if (BasicUtils.TheWorkspace.CurrentProject == null)
				outputDirectory = Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_Desktop(), "WebOutput");
			else
				outputDirectory = Path.Combine(BasicUtils.TheWorkspace.CurrentProject.OutputPath, "WebOutput");
			pwsfsTarget.OutputDirectory = outputDirectory;
			return pwsfsTarget;
		}

		public override bool Generate(ConnectiveList configurations, string parameters, string outJobFileName, WS_Interfaces.IOutputProgressHandler onBeforeOutput, WS_Interfaces.IOutputProgressHandler onAfterOutput)
		{
			if (configurations == null)
				return false;

			if (configurations.Count == 0)
				return false;

			PublishWebSettings _Settings = PublishSettings;
			// Name is the OutJob name without its extension, joined with this medium's name, e.g.
			// "Board.OutJob" and "Web1" give "Board\Web1".
			_Settings.CurrentOutputMediumName = Path.Combine(Path.ChangeExtension(Path.GetFileName(outJobFileName), null), Name);
			try
			{
				bool DialoglessGeneration = false;
				DXP.ParameterList pParams = new DXP.ParameterList(parameters);
				String DialoglessGenerationString = null;
				if (pParams.GetParameterAsString("DisableDialog", ref DialoglessGenerationString))
					DialoglessGeneration = DXP.StringUtils.SameText(DialoglessGenerationString, "True");
				if (!DialoglessGeneration)
				{
					string testParam = string.Empty;
					if (!RunSettingsForm(outJobFileName, ref testParam, false))
						return false;
					// The settings form may have replaced Settings with a new object, so it is
					// read again after the form closes and named again.
					_Settings.CurrentOutputMediumName = string.Empty;
					_Settings = PublishSettings;
					_Settings.CurrentOutputMediumName = Path.Combine(Path.ChangeExtension(Path.GetFileName(outJobFileName), null), Name);
				}
				else
					_Settings.GetState_PublishToWebDialogParameters(ref parameters);

                return PublishManager.PublishOutputJobs(this, _Settings, Project(), outJobFileName, configurations, OutputGroup, OutputGroup.CurrentConfigurationName, OutputGroup.TargetPrefix);
			}
			finally
			{
				// Cleared on every exit, including cancellation. After the settings form, this
				// object is the replacement, which was named again once the form closed.
				_Settings.CurrentOutputMediumName = string.Empty;
			}
		}

		/// <summary>
		/// This output medium doesn't create any output file
		/// </summary>
		public override void PredictOutputFileNames(ConnectiveList configurations, String outJobFileName, DXP.TStrings files)
		{
		}

		/// <summary>
		/// The web index URL stands in as the output path, since no output files are predicted.
		/// </summary>
		public override string OutputPath(Connective aOutputConfiguration)
		{
			return PublishSettings.GetIndexURL();
		}

		public override bool RunSettingsForm(String outJobFileName, ref String aParams, bool aReadOnly)
		{
			WS_Interfaces.IWSM_PublishWebSettings _PublishSettings;
			BasicUtils.ObjectSupports<WS_Interfaces.IWSM_PublishWebSettings>(PublishSettings, out _PublishSettings);
			// The form returns null on cancel, and Settings is replaced only when a result comes
			// back.
			PublishWebSettings lSettings = (PublishWebSettings)BasicUtils.TheWorkspace.DialogManager.RunPublishWebSettingsForm(_PublishSettings, aReadOnly);
			if (lSettings != null)
				Settings = lSettings;
			return lSettings != null;
		}

		public override string TypeString()
		{
			return "Web";
		}

		public override string MediumClassName()
		{
			return "PublishToWeb";
		}

		/// <summary>
		/// Switches the publishing target by creating fresh default settings; values from the
		/// previous target are discarded. Keys are case-sensitive, and an unknown key sets Settings
		/// to null.
		/// </summary>
		public OutputMediumSettings ChangeType(String webOutputMediumType)
		{
			if (string.Equals(webOutputMediumType, "FTP"))
			{
				Settings = new PublishWebSettingsForFTP(Project(), this);
			}
			else if (string.Equals(webOutputMediumType, "S3"))
			{
				Settings = new PublishWebSettingsForS3(Project(), this);
			}
			else if (string.Equals(webOutputMediumType, "FS"))
			{
				Settings = new PublishWebSettingsForFileSystem(Project(), this);
			}
			else if (string.Equals(webOutputMediumType, "WebDAV"))
			{
				Settings = new PublishWebSettingsForWebDAV(Project(), this);
			}
			else
			{
				Settings = null;
			}
			return Settings;
		}
	}
}
