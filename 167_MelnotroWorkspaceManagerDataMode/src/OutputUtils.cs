/*
 * Static helpers behind output configuration and generation. CreateOutputConfiguration picks a
 * configuration class from the predefined output's module or set name and records the owning
 * output job path on it. The INI readers turn option strings into booleans and capability
 * callbacks, and the category and print-mode lookups map text onto enum values by array position.
 * ConfirmOverwriteFiles checks target paths before files are written, and the document-kind
 * helpers match output document kinds, with a wildcard rule for EDITSCRIPT kinds. The
 * OutputManager property holds one shared instance for the whole process.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
  using System;
  using System.IO;
  using System.Reflection;
  using Melnotro.Dxp.Classes;
  using Melnotro.Dxp.Interfaces;
  using Melnotro.Edp.Classes;
  using Melnotro.Edp.Interfaces;
  using DXP;
  using Microsoft.Win32.SafeHandles;
  using RT_ClientServerInterface;
  using RT_Outputs;
  using RT_Workspace;
  using WS_BasicDeclarations;

  internal static class OutputUtils
  {
    /// <summary>The page options a new exporter starts with: the tree's default page (EDP.PageOptionsRecord).</summary>
    public static RT_Outputs.TPageOptionsRecord DefaultPageOptionsRecord() => new EDP.PageOptionsRecord().Record;

    #region Constants
    public const String SectionOutputGenerator = "OutputGenerator";
    public const String Project = "Project";

    public const String PasteModeMultiMedia = "Multimedia";
    public const String PasteModePDF = "PDF";
    public const String PasteModeFiles = "Files";
    public const String PasteModePrinter = "Printer";
    #endregion

    #region Methods
    static OutputManager outputManager = null;

    /// <summary>
    /// Created on first access and reused by every later caller.
    /// </summary>
    public static OutputManager OutputManager
    {
      get
      {
        return outputManager ?? (outputManager = new OutputManager());
      }
    }

    // CreateOutputConfiguration
    public static OutputConfiguration CreateOutputConfiguration(OutputGroup aOutputGroup, String aViewName, PredefinedOutput aPredefinedOutput, bool aProjectConfiguration, String aOwnerOutputjobFileFullPath)
    {
      OutputConfiguration Result;

      // The module-name test runs first, so a "PCB Print" module gets the PCB print configuration
      // whatever its set name is.
      if (StringUtils.SameText(aPredefinedOutput.OutputModule.Name, "PCB Print"))
      {
        Result = new OutputConfig_PCBPrint(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration);
      }
      else if (StringUtils.SameText(aPredefinedOutput.SetName, "Schematic Print")
              || StringUtils.SameText(aPredefinedOutput.SetName, "Harness Wiring Diagram Print")
              || StringUtils.SameText(aPredefinedOutput.SetName, "Harness Layout Drawing Print")
              || StringUtils.SameText(aPredefinedOutput.SetName, "ESD Document Print"))
      {
        Result = new OutputConfig_SCHPrint(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration);
      }
      else
      {
        Result = new OutputConfiguration(aOutputGroup, aViewName, aPredefinedOutput, aProjectConfiguration);
      }
      // Set on every branch, so each configuration type knows the output job file that owns it.
      Result.SetOwnerOutputjobFileFullPath(aOwnerOutputjobFileFullPath);
      return Result;
    }

    // ReadBoolean
    public static bool ReadBoolean(IOptionsReader iniFile, String section, String ident, bool aDefault = false)
    {
      // The default is passed through as the text "True" or "False", so a missing key gives
      // aDefault back. A stored "1" or "yes" reads as false, because only text matching "True"
      // counts.
      return StringUtils.SameText(StringUtils.Unnull(iniFile.ReadString(section, ident, aDefault.ToString())),  "True");
    }

    public delegate void TCapabilityIniEnabledProc(TOutputCapability aCapability);
    // ReadCapabilityFromIni
    public static void ReadCapabilityFromIni(IOptionsReader aIniFile, String aSectionId, TCapabilityIniEnabledProc aCapabilityIniEnabledProc)
    {
      // Walks the enum by value and indexes CapabilityIniStrings with each one, so the array order
      // must match the TOutputCapability order from GenerateNetlist to PrintFitPageWidth. The
      // callback fires once for each key that reads true.
      for (TOutputCapability c = TOutputCapability.eCapability_GenerateNetlist; c <= TOutputCapability.eCapability_PrintFitPageWidth; c++)
      {
        if (ReadBoolean(aIniFile, aSectionId, CapabilityIniStrings[(int)c], false))
        {
          aCapabilityIniEnabledProc(c);
        }
      }
    }

    /// <summary>
    /// Twelve keys, one for each capability in the loop above, in the same order.
    /// </summary>
    private static readonly String[] CapabilityIniStrings = new String[]
    {
      "CanGenerateNetlist", "CanRun", "CanGenerateReport", "CanGenerateOutputFiles", "CanGenerateMetaPages",
      "CanPreferencesForm", "CanPropertiesForm", "CanPackageDesigns", "CanGenerateWebPages", "CanGenerateFromProject", "CanGenerateFromDocument",
      "CanPrintFitPageWidth"
    };

    /// <summary>
    /// Indexed by (int)TOutputCategory, so entries must stay in enum order.
    /// </summary>
    public static readonly String[] OutputCategoryStrings = new String[]
    {
      "Netlist", "Simulator", "Documentation", "Assembly", "Fabrication", "Report", "Other", "Validation", "Export", "PostProcess"
    };

    // GetOutputCategoryFromString
    public static TOutputCategory GetOutputCategoryFromString(String s)
    {
      // Text that matches no category, including null, falls back to eOutput_Other.
      TOutputCategory Result = TOutputCategory.eOutput_Other;
      for (TOutputCategory i = TOutputCategory.eOutput_Netlist; i <= TOutputCategory.eOutput_PostProcess; i++)
      {
        if (StringUtils.SameText(s, OutputCategoryStrings[(int)i]))
        {
          return i;
        }
      }

      return Result;
    }

    // ExpandRelativeOutputPath
    public static String ExpandRelativeOutputPath(String aProjectFullPath, String aRelativePath)
    {
      String result = aRelativePath;
      // The expansion only happens when the project file exists on disk. Otherwise the relative
      // path comes back unchanged.
      if (File.Exists(aProjectFullPath))
      {
        // "." means the project's own folder. For example, a project at C:\P\a.prj gives C:\P.
        if (String.Equals(aRelativePath, "."))
        {
          result = RtUtils.GetDirectoryName(aProjectFullPath);
        }
        else
        {
          result = VFSAPI.VFS_ExpandRelativePath(aProjectFullPath, aRelativePath);
        }
      }
      else
      {
        result = aRelativePath;
      }

      return result;
    }

    // GetValidFileName
    public static bool GetValidFileName(ref String aFileName)
    {
      // The directory part and the file-name part are cleaned separately, each with '_' passed as
      // the replacement character, and then joined again.
      aFileName = aFileName.Trim();
      String Dir = RtUtils.RemoveBadCharactersFromPath(RtUtils.GetDirectoryName(aFileName), '_');
      aFileName = RtUtils.RemoveBadCharactersFromFileName(Path.GetFileName(aFileName), '_');
      // True only if something is left before the extension. For example, ".pdf" becomes "" once
      // the extension is removed, so it returns false, but the cleaned path is still written back.
      bool Result = !String.IsNullOrEmpty(Path.ChangeExtension(aFileName, null));
      aFileName = Path.Combine(Dir, aFileName);
      return Result;
    }

    // GetValidFileName2
    public static String GetValidFileName2(String aFileName)
    {
      String cleanedPath = aFileName;
      GetValidFileName(ref cleanedPath);
      return cleanedPath;
    }

    // ConfirmOverwriteFiles
    public static bool ConfirmOverwriteFiles(TStrings filePathList, bool promptOverwrite)
    {
      TStringList inUseList = new TStringList();
      TStringList dirList   = new TStringList();
      TStringList fileList  = new TStringList();
      String      path      = null;
      String      msg;

      // Sorts each path into one of three groups: an existing folder, an existing file, or
      // neither. Paths that don't exist yet are skipped and never block the write.
      for (int i = 0, count = filePathList.Count; i < count; i++)
      {
        path = filePathList[i];
        if (Directory.Exists(path))
        {
          dirList.Add(path);
        }
        else if (File.Exists(path))
        {
          fileList.Add(path);
          // Opening for write fails while another application holds the file, so both an invalid
          // handle and any exception mark the file as in use.
          try
          {
            //File opens in shared mode, so only check for write access.
            SafeFileHandle handle = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read, 1, FileOptions.None).SafeFileHandle; // net48: no File.OpenHandle
            if (handle.IsInvalid)
            {
               inUseList.Add(path);
            }
            handle.Close();
          }
          catch
          {
            inUseList.Add(path);
          }
        }
      }

      msg = String.Empty;
      // Folders are reported ahead of in-use files, so when both are present only the folder
      // message is shown.
      if (dirList.Count > 0)
      {
        if (dirList.Count == 1)
        {
          msg = String.Format("{0}\r\nis an existing folder and cannot be overwritten.", dirList[0]);
        }
        else
        {
          msg = "The following are existing folders and cannot be overwritten:\r\n\r\n" + dirList.Text;
        }
      }
      else if (inUseList.Count > 0)
      {
        if (inUseList.Count == 1)
        {
          msg = String.Format("{0}\r\nis in use in another application.  Please close the file and try again.", inUseList[0]);
        }
        else
        {
          msg = "The following files are in use in another application:\r\n\r\n" + inUseList.Text + "\r\nPlease close the files and try again.";
        }
      }

      // Any blocking condition stops here with an error and returns false, before the user is
      // asked about overwriting.
      if (!String.IsNullOrEmpty(msg))
      {
        Utils.ShowError(msg, "");
        return false;
      }

      // Existing writable files only lead to a question when promptOverwrite is set. Otherwise the
      // method returns true and the files are overwritten silently.
      if (promptOverwrite && fileList.Count > 0)
      {
        if (fileList.Count == 1)
        {
          msg = fileList[0] + "\r\nalready exists.  Do you wish to overwrite?";
        }
        else
        {
          msg = "The following files already exist.\r\n\r\n" + fileList.Text + "\r\nDo you wish to overwrite them?";
        }

        return Utils.ConfirmNoYes(msg);
      }

      return true;
    }

    #region GetOutputerExtraInfo_ExporterWrapper
    // GetOutputerExtraInfo_ExporterWrapper
    public static IOutputerExtraInfo_ExporterWrapper GetOutputerExtraInfo_ExporterWrapper(PredefinedOutput aOutput)
    {
      return new OutputerExtraInfo_ExporterWrapper(aOutput);
    }
    #endregion GetOutputerExtraInfo_ExporterWrapper

    #region GetConfiguredSpecialStringsResolverInterface
    // GetConfiguredSpecialStringsResolverInterface
    public static IOutputerExtraInfo_StringResolver GetConfiguredSpecialStringsResolverInterface(OutputConfiguration aOutputConfiguration)
    {
      return new OutputerExtraInfo_StringResolver(aOutputConfiguration);
    }
    #endregion GetConfiguredSpecialStringsResolverInterface

    #region GetOutputerExtraInfo_Outputer
    // GetOutputerExtraInfo_Outputer
    public static IOutputerExtraInfo_Outputer GetOutputerExtraInfo_Outputer(OutputConfiguration aOutputConfiguration)
    {
      return new OutputerExtraInfo_Outputer(aOutputConfiguration);
    }
    #endregion GetOutputerExtraInfo_Outputer

    /// <summary>
    /// True as soon as any entry matches under SameDocumentKind's rules, so EDITSCRIPT wildcards
    /// also apply to list entries. An empty list gives false.
    /// </summary>
    public static bool OneOfDocumentKind(String docKind, TStringList docKinds)
    {
      for (int i = 0, count = docKinds.Count; i < count; i++)
      {
        if (SameDocumentKind(docKind, docKinds[i]))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// The comma-delimited text is loaded into a case-insensitive TStringList, and each entry is
    /// tested with the list overload.
    /// </summary>
    public static bool OneOfDocumentKind(String docKind, String docKinds)
    {
      TStringList lDocKinds = new TStringList();
      try
      {
        lDocKinds.CaseSensitive = false;
        lDocKinds.Delimiter = ',';
        lDocKinds.DelimitedText = docKinds;
        return OneOfDocumentKind(docKind, lDocKinds);
      }
      finally
      {
        lDocKinds = null;
      }
    }

    public static bool SameDocumentKind(String docKind1, String docKind2)
    {
      //Special for ANY pcb output.
      if (StringUtils.SameText(docKind1, "EDITSCRIPT"))
      {
        // The match works in both directions. "EDITSCRIPT" matches "EditScriptX" but not
        // "EditScriptXForm", because kinds ending in Form are excluded.
        return ((docKind2.StartsWith("EDITSCRIPT", StringComparison.OrdinalIgnoreCase)) && (!(docKind2.EndsWith("Form", StringComparison.OrdinalIgnoreCase))));
      }

      if (StringUtils.SameText(docKind2, "EDITSCRIPT"))
      {
        return ((docKind1.StartsWith("EDITSCRIPT", StringComparison.OrdinalIgnoreCase)) && (!(docKind1.EndsWith("Form", StringComparison.OrdinalIgnoreCase))));
      }

      return StringUtils.SameText(docKind1, docKind2);
    }

    public static bool CanPathBeReleaseManaged(String anOutputPath)
    {
      // Only relative output paths qualify. Absolute paths always give false.
      return RtUtils.IsPathRelative(anOutputPath);
    }


    // GetPrintModeFromParameters
    public static TPrintMode GetPrintModeFromParameters(ref String parameters)
    {
      // Without an Action parameter, or with an unrecognised action, the result is PrintDocument.
      TPrintMode Result = TPrintMode.ePrintMode_PrintDocument;

      ParameterList pm = new ParameterList(parameters);
      String s = null;

      if (!pm.GetParameterAsString("Action", ref s))
      {
        return Result;
      }

      // Compares the Action value against PrintModeStrings by enum position. For example,
      // "Preview" returns ePrintMode_Preview.
      for (TPrintMode i = TPrintMode.ePrintMode_PageSetup; i <= TPrintMode.ePrintMode_ToFile; i++)
      {
        if (StringUtils.SameText(PrintModeStrings[(int)i], s))
        {
          return i;
        }
      }

      return Result;
    }

    /// <summary>
    /// Indexed by (int)TPrintMode from PageSetup to ToFile, so the eight entries must follow the
    /// enum order.
    /// </summary>
    public static readonly String[] PrintModeStrings = new String[]
    {
      "PageSetup", "PrintDocument", "PrintVariant", "PrintWithDialog", "PrinterSetup", "PrintSelection", "Preview", "ToFile"
    };
    #endregion
  }
}
