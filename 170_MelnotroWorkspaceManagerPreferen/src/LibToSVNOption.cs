/*
 * Keeps the settings for a library-to-SVN conversion: connection details, target folders and how
 * output files are handled. Values live in auto-properties, and the interface's Get/Set method
 * pairs simply read and write them. SetState_Default fills in defaults, ExportToOptions writes
 * each persisted value under its own key, and ImportFromOptions reads the same keys back. Every
 * import read except OverwriteFile falls back on the value already held, so running
 * SetState_Default before ImportFromOptions decides what a key absent from storage ends up as.
 */
using RT_Workspace;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.Preferences
{
	/// <summary>
	/// Each Get/Set method shares its backing value with the matching auto-property, so callers
	/// using the interface and callers using the properties always see the same state.
	/// </summary>
	internal class LibToSVNOption : ILibToSVNOption
	{
		// Options keys
		private const string CLibToSVNSVNMethod = "LibToSVN_SVNMethod";
		private const string CLibToSVNSVNLocation = "LibToSVN_SVNLocation";
		private const string CLibToSVNSVNServer = "LibToSVN_SVNServer";
		private const string CLibToSVNSVNPortDefault = "LibToSVN_SVNPortDefault";
		private const string CLibToSVNSVNPortNumber = "LibToSVN_SVNPortNumber";
		private const string CLibToSVNSVNBaseRepository = "LibToSVN_SVNBaseRepository";
		private const string CLibToSVNSVNSCHFolder = "LibToSVN_SVNSCHFolder";
		private const string CLibToSVNSVNPCBFolder = "LibToSVN_SVNPCBFolder";

		/// <summary>
		/// As with the SVN keys above, each string is the name stored in the options; if one is
		/// renamed, values saved under the old name are no longer found and import keeps the
		/// in-memory value instead.
		/// </summary>
		private const string CLibToSVNOverwriteFile = "LibToSVN_OverwriteFile";
		private const string CLibToSVNRemoveParameter = "LibToSVN_RemoveParameter";
		private const string CLibToSVNRemoveModel = "LibToSVN_RemoveModel";
		private const string CLibToSVNOutputFilePath = "LibToSVN_OutputFilePath";

		// Option Defaults
		private const bool DefaultConvertDBLib = false;
		/// <summary>
		/// SVNMethod is the only string option with a non-empty default; every other string option
		/// starts as an empty string.
		/// </summary>
		private const string DefaultSVNMethod = "http";
		private const string DefaultSVNLocation = "";
		private const string DefaultSVNServer = "";
		private const bool DefaultSVNPortDefault = true;
		private const string DefaultSVNPortNumber = "";
		private const string DefaultSVNBaseRepository = "";
		private const string DefaultSVNSCHFolder = "";
		private const string DefaultSVNPCBFolder = "";
		private const string DefaultOutputFilePath = "";

		/// <summary>
		/// Before SetState_Default or an import runs, these hold language defaults: null strings,
		/// false flags, and OverwriteFile at the enum's zero value.
		/// </summary>
		public bool ConvertDBLib { get; set; }
		public string SVNMethod { get; set; }
		public string SVNLocation { get; set; }
		public string SVNServer { get; set; }
		public bool SVNPortDefault { get; set; }
		public string SVNPortNumber { get; set; }
		public string SVNBaseRepository { get; set; }
		public string SVNSCHFolder { get; set; }
		public string SVNPCBFolder { get; set; }

		public TOption_OverwriteFile OverwriteFile { get; set; }
		public bool RemoveParameter { get; set; }
		public bool RemoveModel { get; set; }
		public string OutputFilePath { get; set; }


		/// <summary>
		/// Sets nothing, so strings stay null until SetState_Default or ImportFromOptions assigns
		/// them.
		/// </summary>
		public LibToSVNOption()
		{
		}

		/// <summary>
		/// Three defaults are written inline rather than as constants: OverwriteFile uses the
		/// increment mode, and RemoveParameter and RemoveModel start true.
		/// </summary>
		public void SetState_Default()
		{
			ConvertDBLib = DefaultConvertDBLib;
			SVNMethod = DefaultSVNMethod;
			SVNLocation = DefaultSVNLocation;
			SVNServer = DefaultSVNServer;
			SVNPortDefault = DefaultSVNPortDefault;
			SVNPortNumber = DefaultSVNPortNumber;
			SVNBaseRepository = DefaultSVNBaseRepository;
			SVNSCHFolder = DefaultSVNSCHFolder;
			SVNPCBFolder = DefaultSVNPCBFolder;
			OverwriteFile = TOption_OverwriteFile.eOverwriteFile_Increment; ;
			RemoveParameter = true;
			RemoveModel = true;
			OutputFilePath = DefaultOutputFilePath;
		}

		/// <summary>
		/// The getters return the property values unchanged, with no validation or defaulting.
		/// </summary>
		public bool GetConvertDBLib()
		{
			return ConvertDBLib;
		}

		public string GetOutputFilePath()
		{
			return OutputFilePath;
		}

		public TOption_OverwriteFile GetOverwriteFile()
		{
			return OverwriteFile;
		}

		public bool GetRemoveModel()
		{
			return RemoveModel;
		}

		public bool GetRemoveParameter()
		{
			return RemoveParameter;
		}

		public string GetSVNBaseRepository()
		{
			return SVNBaseRepository;
		}

		public string GetSVNLocation()
		{
			return SVNLocation;
		}

		public string GetSVNMethod()
		{
			return SVNMethod;
		}

		public string GetSVNPCBFolder()
		{
			return SVNPCBFolder;
		}

		public bool GetSVNPortDefault()
		{
			return SVNPortDefault;
		}

		public string GetSVNPortNumber()
		{
			return SVNPortNumber;
		}

		public string GetSVNSCHFolder()
		{
			return SVNSCHFolder;
		}

		public string GetSVNServer()
		{
			return SVNServer;
		}

		/// <summary>
		/// The setters store the argument as given, including null strings, with no checks and no
		/// change notification.
		/// </summary>
		public void SetConvertDBLib(bool argValue)
		{
			ConvertDBLib = argValue;
		}

		public void SetOutputFilePath(string argValue)
		{
			OutputFilePath = argValue;
		}

		public void SetOverwriteFile(TOption_OverwriteFile argValue)
		{
			OverwriteFile = argValue;
		}

		public void SetRemoveModel(bool argValue)
		{
			RemoveModel = argValue;
		}

		public void SetRemoveParameter(bool argValue)
		{
			RemoveParameter = argValue;
		}

		public void SetSVNBaseRepository(string argValue)
		{
			SVNBaseRepository = argValue;
		}

		public void SetSVNLocation(string argValue)
		{
			SVNLocation = argValue;
		}

		public void SetSVNMethod(string argValue)
		{
			SVNMethod = argValue;
		}

		public void SetSVNPCBFolder(string argValue)
		{
			SVNPCBFolder = argValue;
		}

		public void SetSVNPortDefault(bool argValue)
		{
			SVNPortDefault = argValue;
		}

		public void SetSVNPortNumber(string argValue)
		{
			SVNPortNumber = argValue;
		}

		public void SetSVNSCHFolder(string argValue)
		{
			SVNSCHFolder = argValue;
		}

		public void SetSVNServer(string argValue)
		{
			SVNServer = argValue;
		}

		/// <summary>
		/// Writes twelve keys, all under WorkspacePreferences.Section_WorkspacePreferences. Three
		/// are booleans (SVNPortDefault, RemoveParameter and RemoveModel), and the rest are
		/// strings.
		/// </summary>
		public void ExportToOptions(IOptionsWriter argWriter, string argSection)
		{
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNMethod, SVNMethod);
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNLocation, SVNLocation);
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNServer, SVNServer);
			argWriter.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNPortDefault, SVNPortDefault);
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNPortNumber, SVNPortNumber);
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNBaseRepository, SVNBaseRepository);
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNSCHFolder, SVNSCHFolder);
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNPCBFolder, SVNPCBFolder);
			// OverwriteFile is saved as text by indexing COptionOverwriteFileStrings with the
			// enum's integer value, so that array needs an entry at every ordinal the property can
			// hold, or the indexing throws IndexOutOfRangeException.
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNOverwriteFile,
								 WorkspacePreferencesUtils.COptionOverwriteFileStrings[(int)OverwriteFile]);
			argWriter.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNRemoveParameter, RemoveParameter);
			argWriter.WriteBoolean(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNRemoveModel, RemoveModel);
			argWriter.WriteString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNOutputFilePath, OutputFilePath);
		}

		/// <summary>
		/// Each read passes the option's current value as its default argument, which is why
		/// SetState_Default beforehand settles what a missing key resolves to. For example, after a
		/// reset, a missing LibToSVN_SVNMethod key leaves SVNMethod at "http".
		/// </summary>
		public void ImportFromOptions(IOptionsReader argReader, string argSection)
		{
			SVNMethod = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNMethod, SVNMethod);
			SVNLocation = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNLocation, SVNLocation);
			SVNServer = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNServer, SVNServer);
			SVNPortDefault = argReader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNPortDefault, SVNPortDefault);
			SVNPortNumber = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNPortNumber, SVNPortNumber);
			SVNBaseRepository = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNBaseRepository, SVNBaseRepository);
			SVNSCHFolder = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNSCHFolder, SVNSCHFolder);
			SVNPCBFolder = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNSVNPCBFolder, SVNPCBFolder);
			// OverwriteFile is the exception: its default argument is string.Empty rather than the
			// current value, so for a missing key the result is whatever
			// GetOptionOverwriteFileFromString returns for empty text.
			OverwriteFile =
			  WorkspacePreferencesUtils.GetOptionOverwriteFileFromString(
				argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNOverwriteFile, string.Empty));
			RemoveParameter = argReader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNRemoveParameter, RemoveParameter);
			RemoveModel = argReader.ReadBoolean(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNRemoveModel, RemoveModel);
			OutputFilePath = argReader.ReadString(WorkspacePreferences.Section_WorkspacePreferences, CLibToSVNOutputFilePath, OutputFilePath);
		}
	}
}
