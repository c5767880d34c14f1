/*
 * Builds the pipe-separated "Key=Value" parameter string for a PCAD fabrication output run.
 * Callers fill the base-class properties (incoming Parameters, folders, GeneratedDocuments,
 * FFabOutputKind.PCADFabOutput) and then call Run. Run parses the incoming Parameters with
 * ParameterList, picks the base export path and an optional per-output folder, and then appends
 * file lists. Those lists are gathered from GeneratedDocuments by file extension and merged with
 * any lists already present in Parameters. RunSingle yields an empty string for PCAD.
 */
using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using System;
using System.IO;
using static Melnotro.WorkspaceManager.DataModel.RtCamUtils;

namespace Melnotro.WorkspaceManager.DataModel
{
	/// <summary>
	/// Holds the inputs shared by all builders; every string starts empty and ServerDocument and
	/// GeneratedDocuments start null until the caller assigns them.
	/// </summary>
	internal abstract class ParametersBuilder
    {
        public IServerDocument ServerDocument { get; set; }
        public TStringList GeneratedDocuments { get; set; }
        public string Parameters { get; set; }
        public string ActualFolder { get; set; }
        public string DefaultFolderName { get; set; }
        public bool UseSeparateFolder { get; set; }
        public string PCBFileName { get; set; }
        public string DocumentPath { get; set; }
        public string ExportPath { get; set; }
        public TFabOutputKind FFabOutputKind;

        public ParametersBuilder()
        {
            // Defaults describe a Cylelor board with no output selected; PCADParametersBuilder
            // overrides Server after this constructor runs.
            FFabOutputKind.Server = TPCBServer.eCylelorPCB;
            FFabOutputKind.CylelorFabOutput = RtCamUtils.TCylelorFabOut2CAMtastic.eNoCylelor_Output;
            FFabOutputKind.PCADFabOutput = TPCADFabOut2CAMtastic.eNoPCAD_Output;
            ActualFolder = string.Empty;
            DefaultFolderName = string.Empty;
            UseSeparateFolder = false;
            PCBFileName = string.Empty;
            DocumentPath = string.Empty;
            ServerDocument = null;
            GeneratedDocuments = null;
            Parameters = string.Empty;
            ExportPath = string.Empty;
        }

        public abstract string Run();
        public abstract string RunSingle();
    }

    /// <summary>
    /// Produces parameters for one PCAD output kind per Run call. The NC drill and Gerber fragments
    /// cached from the incoming Parameters let each output kind carry the other's file list.
    /// </summary>
    internal class PCADParametersBuilder : ParametersBuilder
    {
		private string fNCDrillParams;
		private string fGerberParams;

		public PCADParametersBuilder()
		{
			FFabOutputKind.Server = TPCBServer.ePCADPCB;
			fNCDrillParams = string.Empty;
			fGerberParams = string.Empty;
		}

		public override string Run()
		{
			// activeFilePath starts as the incoming parameter text, which ParameterList parses. It
			// is reused later to hold the chosen output folder.
			string activeFilePath = Parameters;
			ParameterList AParameterList = new ParameterList(activeFilePath);

			// With no output selected, Run stops here, before any parameter lookup or file-list
			// work.
			if (FFabOutputKind.PCADFabOutput == TPCADFabOut2CAMtastic.eNoPCAD_Output) return string.Empty;

			// Both fragments are computed on every run, but only one is used: the Gerber branch
			// appends fNCDrillParams and the NC drill branch appends fGerberParams.
			fNCDrillParams = GetNCDrillParams();
			fGerberParams = GetGerberParams();

			// Every later piece starts with "|", so this must stay the first entry.
			string parameters = "IsCylelorPCB=False";

			string folderPath = null;
			// folderPath is a scratch out-value reused by each lookup below. For ODB output, an
			// existing ODB key means the incoming Parameters are returned unchanged.
			if ( (FFabOutputKind.PCADFabOutput == TPCADFabOut2CAMtastic.ePCADODB_Output) &&
				AParameterList.GetParameterAsString("ODB", ref folderPath))
			{
				return Parameters;
			}

			// An explicit BaseExportPath in the incoming parameters takes precedence over
			// ActualFolder.
			if ( AParameterList.GetParameterAsString("BaseExportPath", ref folderPath))
			{
				parameters += "|BaseExportPath=" + folderPath;
			}
			else
			{
				parameters += "|BaseExportPath=" + ActualFolder;
            }

			if ( UseSeparateFolder )
			{
				// A kind-specific path key (ODBPath, GerberPath or NCDrillPath) wins; otherwise
				// DefaultFolderName becomes the output folder.
				if (isSpecificFolderSet(ref folderPath, ref AParameterList))
				{
					activeFilePath = folderPath;
				}
				else
				{
					activeFilePath = DefaultFolderName;
				}

				switch (FFabOutputKind.PCADFabOutput)
				{
					case TPCADFabOut2CAMtastic.ePCADODB_Output:
						parameters = parameters + "|ODBPath=" + activeFilePath;
						break;
					case TPCADFabOut2CAMtastic.ePCADGerber_Output:
						parameters = parameters + "|GerberPath=" + activeFilePath;
						break;
					case TPCADFabOut2CAMtastic.ePCADNCDrill_Output:
						parameters = parameters + "|NCDrillPath=" + activeFilePath;
						break;
				}

				// SeparateFolder=True is added only when the incoming parameters lack a
				// SeparateFolder key; an existing value is not copied into the result.
				if (!AParameterList.GetParameterAsString("SeparateFolder", ref folderPath))
				{
					parameters += "|SeparateFolder=True";
				}
			}

			// Example: Gerber output, BaseExportPath=X, no file keys, GeneratedDocuments
			// "C:\o\top.gbr" and "C:\o\top.apr" gives
			// "IsCylelorPCB=False|BaseExportPath=X|ODB=False|GerberFiles=top.gbr|ApertureFiles=top.apr",
			// followed by any NC drill fragment.
			switch (FFabOutputKind.PCADFabOutput)
			{
				case TPCADFabOut2CAMtastic.ePCADODB_Output:
					parameters = parameters + "|ODB=True";
					break;
				case TPCADFabOut2CAMtastic.ePCADGerber_Output:
					string tmpGerberFiles = "|GerberFiles=";
					// Names already listed under GerberFiles are kept first; generated .GBR files
					// are appended after them.
					if (AParameterList.GetParameterAsString("GerberFiles", ref folderPath))
					{
						tmpGerberFiles += folderPath;
					}
					tmpGerberFiles = GeneratePCADGerberFile(GeneratedDocuments, tmpGerberFiles);

					string tmpApertureFiles = "|ApertureFiles=";
					if (AParameterList.GetParameterAsString("ApertureFiles", ref folderPath))
					{
						tmpApertureFiles += folderPath;
					}
					tmpApertureFiles = GeneratePCADApertureFile(GeneratedDocuments, tmpApertureFiles);

					parameters = parameters + "|ODB=False" + tmpGerberFiles + tmpApertureFiles;
					parameters += fNCDrillParams;
					break;
				case TPCADFabOut2CAMtastic.ePCADNCDrill_Output:
					parameters += fGerberParams;

					string tmpNCDrillFiles = "|NCDrillFiles=";
					if (AParameterList.GetParameterAsString("NCDrillFiles", ref folderPath))
					{
						tmpNCDrillFiles += folderPath;
					}
					tmpNCDrillFiles = GeneratePCADNCDrillFile(GeneratedDocuments, tmpNCDrillFiles);

					parameters = parameters + "|NCDrill=True" + tmpNCDrillFiles + "|LDPFile=False";
					break;
			}
			return parameters;
		}

		/// <summary>
		/// PCAD output has no single-document mode, so RunSingle always returns an empty string.
		/// </summary>
		public override string RunSingle()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns "|NCDrill=True|NCDrillFiles=&lt;list&gt;|LDPFile=False" only when Parameters
		/// holds NCDrillFiles; empty or missing Parameters give an empty string.
		/// </summary>
		private string GetNCDrillParams()
		{
			if (string.IsNullOrEmpty(Parameters))
			{
				return string.Empty;
			}
			else
			{
				string fileName = null;
				ParameterList paramList = new ParameterList(Parameters);
				if (paramList.GetParameterAsString("NCDrillFiles", ref fileName))
				{
					return "|NCDrill=True|NCDrillFiles=" + fileName + "|LDPFile=False";
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns "|ODB=False|GerberFiles=&lt;list&gt;", plus "|ApertureFiles=&lt;list&gt;" when
		/// present. Without a GerberFiles key the aperture list is ignored and the result is empty.
		/// </summary>
		private string GetGerberParams()
		{
			if (string.IsNullOrEmpty(Parameters))
			{
				return string.Empty;
			}
			else
			{
				string fileName = null;
				ParameterList paramList = new ParameterList(Parameters);
				if (paramList.GetParameterAsString("GerberFiles", ref fileName))
				{
					string returnValue = "|ODB=False|GerberFiles=" + fileName;
					if (paramList.GetParameterAsString("ApertureFiles", ref fileName))
					{
						returnValue = returnValue + "|ApertureFiles=" + fileName;
					}

					return returnValue;
				}
			}
			return string.Empty;
		}


		/// <summary>
		/// Appends the bare file name of each generated .GBR document, matched case-insensitively.
		/// A comma separator is used unless the string still ends with "=". Example:
		/// "|GerberFiles=a.gbr" plus "d:\x\b.gbr" gives "|GerberFiles=a.gbr,b.gbr".
		/// </summary>
		private static string GeneratePCADGerberFile(TStringList aGeneratedDocuments, string aGerberFiles)
		{
			string tmpGerberFiles = aGerberFiles;
			for (int i = 0, e = aGeneratedDocuments.Count; i < e; i++)
			{
				string file = Path.GetFileName(aGeneratedDocuments.Strings[i]);
				// The duplicate check is a case-insensitive substring test on the whole
				// accumulated text. So "a.gbr" is skipped if "ba.gbr" is already listed.
				if ( (!tmpGerberFiles.Contains(file, StringComparison.OrdinalIgnoreCase )) &&
					StringUtils.SameText(Path.GetExtension(file), ".GBR"))
				{
					if (tmpGerberFiles.EndsWith("="))
					{
						tmpGerberFiles = tmpGerberFiles + file;
					}
					else
					{
						tmpGerberFiles = tmpGerberFiles + ',' + file;
					}
				}
			}
			return tmpGerberFiles;
		}


		/// <summary>
		/// Same accumulation rules as the Gerber list, but it accepts both .APA and .APR
		/// extensions.
		/// </summary>
		private static string GeneratePCADApertureFile(TStringList aGeneratedDocuments, string aApertureFiles)
		{
			string tmpApertureFiles = aApertureFiles;
			for (int i = 0, e = aGeneratedDocuments.Count; i < e; i++)
			{
				string file = Path.GetFileName(aGeneratedDocuments.Strings[i]);
				if (!tmpApertureFiles.Contains(file, StringComparison.OrdinalIgnoreCase))
				{
					string ext = Path.GetExtension(file);
					if ( StringUtils.SameText(ext, ".APA") ||
						StringUtils.SameText(ext, ".APR"))
					{
						if (tmpApertureFiles.EndsWith("="))
						{
							tmpApertureFiles = tmpApertureFiles + file;
						}
						else
						{
							tmpApertureFiles = tmpApertureFiles + ',' + file;
						}
					}
				}
			}
			return tmpApertureFiles;
		}


		/// <summary>
		/// Same accumulation rules as the Gerber list, restricted to .DRL files.
		/// </summary>
		private static string GeneratePCADNCDrillFile(TStringList aGeneratedDocuments, string aNCDrillFiles)
		{
			string tmpNCDrillFiles = aNCDrillFiles;
			for (int i = 0, e = aGeneratedDocuments.Count; i < e; i++)
			{
				string file = Path.GetFileName(aGeneratedDocuments.Strings[i]);
				if ( (!tmpNCDrillFiles.Contains(file, StringComparison.OrdinalIgnoreCase)) &&
					StringUtils.SameText(Path.GetExtension(file), ".DRL"))
				{
					if (tmpNCDrillFiles.EndsWith("="))
					{
						tmpNCDrillFiles = tmpNCDrillFiles + file;
					}
					else
					{
						tmpNCDrillFiles = tmpNCDrillFiles + ',' + file;
					}
				}
			}
			return tmpNCDrillFiles;
		}

		/// <summary>
		/// Looks up the path key that matches the current output kind. For any other kind it
		/// returns true without touching aFolderPath, so the caller keeps whatever the previous
		/// lookup left there.
		/// </summary>
		private bool isSpecificFolderSet(ref string aFolderPath, ref ParameterList aParameterList)
		{
			switch (FFabOutputKind.PCADFabOutput)
			{
				case TPCADFabOut2CAMtastic.ePCADODB_Output:
					return aParameterList.GetParameterAsString("ODBPath", ref aFolderPath);

				case TPCADFabOut2CAMtastic.ePCADGerber_Output:
					return aParameterList.GetParameterAsString("GerberPath", ref aFolderPath);

				case TPCADFabOut2CAMtastic.ePCADNCDrill_Output:
					return aParameterList.GetParameterAsString("NCDrillPath", ref aFolderPath);

				default:
					return true;
			}
		}
	}

}
