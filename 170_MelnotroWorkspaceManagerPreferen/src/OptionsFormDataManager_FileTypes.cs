/*
 * Keeps file-type associations under the registry classes root in step with an exported INI file,
 * with one entry per record in FileAssocRec.DefaultFileAssociations. Saving reads each
 * association's current state through IsFileAssociationRegistered and stores one boolean per key.
 * Loading compares those booleans with the registry and writes or resets only the associations
 * that differ. When the user is not elevated, the same work is turned into a script made of
 * ScriptStart, one generated line per association and ScriptEnd. That script is written to a temp
 * file, handed to the UAC helper, and the file is deleted afterwards. Open commands go through
 * ResolveMacros, so %app.exe% becomes the cached application file name.
 */
using System;
using System.IO;

namespace Melnotro.WorkspaceManager.Preferences;

internal class OptionsFormDataManager_FileTypes : WSMOptionsFormDataManager, OptionsDataManager.Interfaces.IFileAssociationsProvider
{
    /// <summary>
    /// Callback that DoGenerateScript invokes once per default association, in array order, to
    /// write that association's lines between the fixed start and end blocks.
    /// </summary>
    private delegate void FileAssociationGenerator(StreamWriter writer, FileAssocRec assoc);

    /// <summary>
    /// Receives the temp file path created by RunScriptElevated and must fill that file with a
    /// complete script before it is run elevated.
    /// </summary>
    private delegate void GenerateScriptFunction(string fileName);

    /// <summary>
    /// Used both as the export file name and to pick the matching entry out of the settings list on
    /// load, where it is compared case-insensitively.
    /// </summary>
    private const string FileNameSysPrefFileTypes = "WorkspaceManager_FileTypes.ini";
    private const string SectionSysPrefFileTypes  = "SysPref_FileTypes";

    /// <summary>
    /// Appended to a ProgID to form the icon and open-command subkeys; ScriptStart embeds the same
    /// constants, so the script and the C# methods touch the same keys.
    /// </summary>
    private const string IconSubKey        = @"\DefaultIcon";
    private const string OpenCommandSubKey = @"\shell\open\command";

    /// <summary>
    /// Shown by RunScriptElevated when anything on the elevated path throws.
    /// </summary>
    private const string FileAssociationSettingWasNotApplied =
        "Melnotro Designer requires elevated privileges to update the associated file types. This setting was not applied.";

    #region ScriptStrings

    /// <summary>
    /// Declares script helpers that mirror the C# registry methods. IsFileAssociationSet checks the
    /// four default values in the same order as IsFileAssociationRegistered. SetFileAssociation
    /// writes all four values when turning an association on, but only blanks the extension's
    /// default value when turning it off. UpdateFileAssociationFromPrevDXP rewrites an association
    /// whose open command contains dxp.exe or the given exe name. The script computes InstallDir
    /// itself as the parent of the executable's folder. The main block opens a Try that only
    /// ScriptEnd closes, so generated calls must sit between the two.
    /// </summary>
    private const string ScriptStart =
        "Const\n" +
        "    cIconSubKey        = '" + IconSubKey        + "';\n" +
        "    cOpenCommandSubKey = '" + OpenCommandSubKey + "';\n" +
        "Var\n" +
        "    RegIniFile     : TRegIniFile;\n" +
        "    InstallDir     : String;\n" +
        "Function IsFileAssociationSet(AKey, AValue, ADisplay, AIcon, AOpenCommand : String) : Boolean;\n" +
        "Var\n" +
        "    Str : String;\n" +
        "Begin\n" +
        "    Str    := Trim(RegIniFile.ReadString('.' + AKey, '', ''));\n" +
        "    Result := SameText(Str, AValue);\n" +
        "    If Not Result Then Exit;\n" +
        "    Str    := Trim(RegIniFile.ReadString(AValue, '', ''));\n" +
        "    Result := SameText(Str, ADisplay);\n" +
        "    If Not Result Then Exit;\n" +
        "    Str    := Trim(RegIniFile.ReadString(AValue + cIconSubKey, '', ''));\n" +
        "    Result := SameText(Str, InstallDir + AIcon);\n" +
        "    If Not Result Then Exit;\n" +
        "    Str    := Trim(RegIniFile.ReadString(AValue + cOpenCommandSubKey, '', ''));\n" +
        "    Result := SameText(Str, InstallDir + AOpenCommand);\n" +
        "End;\n" +
        "Procedure WriteFileAssociation(AKey, AValue, ADisplay, AIcon, AOpenCommand : String);\n" +
        "Begin\n" +
        "    RegIniFile.WriteString('.' + AKey                   , '', AValue);\n" +
        "    RegIniFile.WriteString(    AValue                     , '', ADisplay);\n" +
        "    RegIniFile.WriteString(    AValue + cIconSubKey       , '', InstallDir + AIcon);\n" +
        "    RegIniFile.WriteString(    AValue + cOpenCommandSubKey, '', InstallDir + AOpenCommand);\n" +
        "End;\n" +
        "Procedure SetFileAssociation(AKey, AValue, ADisplay, AIcon, AOpenCommand : String; AIsSet : Boolean);\n" +
        "Var\n" +
        "    IsSetAlready : Boolean;\n" +
        "Begin\n" +
        "    IsSetAlready := IsFileAssociationSet(AKey, AValue, ADisplay, AIcon, AOpenCommand);\n" +
        "    If AIsSet = IsSetAlready Then Exit;\n" +
        "    If AIsSet Then\n" +
        "    Begin\n" +
        "        WriteFileAssociation(AKey, AValue, ADisplay, AIcon, AOpenCommand);\n" +
        "    End\n" +
        "    Else\n" +
        "    Begin\n" +
        "        RegIniFile.WriteString('.' + AKey                   , '', '');\n" +
        "    End;\n" +
        "End;\n" +
        "Procedure UpdateFileAssociationFromPrevDXP(AKey, AValue, ADisplay, AIcon, AOpenCommand, AppExe : String);\n" +
        "Var\n" +
        "    Str : String;\n" +
        "Begin\n" +
        "    Str := Trim(RegIniFile.ReadString('.' + AKey, '', ''));\n" +
        "    If Str = '' Then Exit;\n\n" +
        "    Str := Trim(RegIniFile.ReadString(AValue + cOpenCommandSubKey, '', ''));\n" +
        "    If Pos('dxp.exe', LowerCase(Str)) <> 0 Then\n" +
        "        WriteFileAssociation(AKey, AValue, ADisplay, AIcon, AOpenCommand)\n" +
        "    Else If Pos(AppExe, LowerCase(Str)) <> 0 Then\n" +
        "        WriteFileAssociation(AKey, AValue, ADisplay, AIcon, AOpenCommand);\n" +
        "End;\n" +
        "{Start of Main Script}\n" +
        "Begin\n" +
        "    InstallDir := ExpandFileName(ExtractFilePath(Application.ExeName) + '..\\');\n" +
        "    RegIniFile := TRegIniFile.Create('');\n" +
        "    Try\n" +
        // HKEY_CLASSES_ROOT
        "        RegIniFile.RootKey := $80000000;    //HKEY_CLASSES_ROOT\n";

    /// <summary>
    /// Closes the Try opened at the end of ScriptStart, frees RegIniFile and ends the main block.
    /// </summary>
    private const string ScriptEnd =
        "    Finally\n" +
        "        RegIniFile.Free;\n" +
        "    End;\n" +
        "End.\n";

    #endregion

    /// <summary>
    /// Backing field for ApplicationFileName; it stays null until first use.
    /// </summary>
    private string applicationFileName;

    private string GetIniFileName() =>
        Path.Combine(DXP.GlobalVars.ClientAPI.SpecialFolder_ExportPreferences(), FileNameSysPrefFileTypes);

    /// <summary>
    /// Fetched once on first access and reused afterwards by ResolveMacros and
    /// GenerateUpdateScript.
    /// </summary>
    private string ApplicationFileName =>
        applicationFileName ??= Melnotro.Dxp.Classes.SettingsUtils.GetApplicationFileName();

    /// <summary>
    /// Replaces only the %app.exe% token. For example, a hypothetical command "bin\%app.exe% %1"
    /// with the name X.exe becomes "bin\X.exe %1".
    /// </summary>
    private string ResolveMacros(string str) =>
        str.Replace("%app.exe%", ApplicationFileName);

    /// <summary>
    /// Returns the trimmed default value of the subkey, or "" when either the subkey or its value
    /// is missing; the opened key is disposed by the using declaration.
    /// </summary>
    private static string ReadDefaultValue(Microsoft.Win32.RegistryKey parent, string subKey)
    {
        using var key = parent.OpenSubKey(subKey);
        return key?.GetValue(string.Empty)?.ToString().Trim() ?? string.Empty;
    }

    /// <summary>
    /// Writes one boolean per default association under its Key, true only when all four registry
    /// values match. This reads the registry but never changes it.
    /// </summary>
    private void SaveToIniFile(RT_ClientServerInterface.IOptionsWriter aIniFile, string aSection)
    {
        string installDir = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroDesignExplorer();

        // The install folder is fetched once before the loop, and each index is checked in array
        // order.
        for (int i = 0, count = FileAssocRec.DefaultFileAssociations.Length; i < count; i++)
        {
            bool isRegistered = IsFileAssociationRegistered(installDir, i);
            aIniFile.WriteBoolean(aSection, FileAssocRec.DefaultFileAssociations[i].Key, isRegistered);
        }
    }

    /// <summary>
    /// Overwrites the file, because append is false. Each '\n'-separated piece of ScriptStart and
    /// ScriptEnd is written with WriteLine, so the writer's newline ends every line. The trailing
    /// '\n' in each block adds one empty line after it.
    /// </summary>
    private void DoGenerateScript(string fileName, FileAssociationGenerator generator)
    {
        using var writer = new StreamWriter(fileName, false);
        foreach (string str in ScriptStart.Split('\n'))
        {
            writer.WriteLine(str);
        }

        for (int i = 0, count = FileAssocRec.DefaultFileAssociations.Length; i < count; i++)
        {
            FileAssocRec assoc = FileAssocRec.DefaultFileAssociations[i];

            generator(writer, assoc);
        }

        foreach (string str in ScriptEnd.Split('\n'))
        {
            writer.WriteLine(str);
        }
    }

    /// <summary>
    /// Emits a SetFileAssociation call only for keys present in the INI section, so associations
    /// with no entry are left untouched by the script. The C# bool is interpolated as True or
    /// False.
    /// </summary>
    private void GenerateScript(RT_ClientServerInterface.IOptionsReader aIniFile, string aSection, string fileName) =>
        DoGenerateScript(fileName, (writer, assoc) =>
        {
            if (aIniFile.ValueExists(aSection, assoc.Key))
            {
                bool isSet = aIniFile.ReadBoolean(aSection, assoc.Key, true);
                string scriptLine = $"        SetFileAssociation('{assoc.Key}', '{assoc.Value}', '{assoc.Display}', " +
                    $"'{assoc.Icon}', '{ResolveMacros(assoc.OpenCommand)}', {isSet});";

                writer.WriteLine(scriptLine);
            }
        });

    /// <summary>
    /// Emits an update call for every association without checking anything first; the script
    /// decides per key whether to rewrite it.
    /// </summary>
    private void GenerateUpdateScript(string fileName) =>
        DoGenerateScript(fileName, (writer, assoc) =>
        {
            string scriptLine = $"        UpdateFileAssociationFromPrevDXP('{assoc.Key}', '{assoc.Value}', '{assoc.Display}', " +
                $"'{assoc.Icon}', '{ResolveMacros(assoc.OpenCommand)}', '{ApplicationFileName}');";

            writer.WriteLine(scriptLine);
        });

    /// <summary>
    /// Any exception from GetTempFileName, the generator, the elevated run or the delete is caught
    /// and replaced by the error message. The inner finally removes the temp file even when the
    /// elevated run fails.
    /// </summary>
    private void RunScriptElevated(RT_ClientServerInterface.IUACUtils uac, GenerateScriptFunction scriptGenerator)
    {
        try
        {
            string scriptFile = Path.GetTempFileName();

            try
            {
                scriptGenerator(scriptFile);
                uac.RunScriptElevated(scriptFile);
            }
            finally
            {
                if (File.Exists(scriptFile))
                    File.Delete(scriptFile);
            }
        }
        catch
        {
            DXP.Utils.ShowError(FileAssociationSettingWasNotApplied, "");
        }
    }

    /// <summary>
    /// A user who is not elevated gets the whole job done by a generated script, and the method
    /// returns. When elevated, a missing INI value defaults to the current registry state, so that
    /// association is left unchanged. Registered with INI false leads to ResetFileAssociation;
    /// unregistered with INI true leads to WriteFileAssociation.
    /// </summary>
    private void LoadFromIniFile(RT_ClientServerInterface.IOptionsReader aIniFile, string aSection)
    {
        RT_ClientServerInterface.IUACUtils uac = DXP.GlobalVars.ClientAPI.GetUACUtils();

        if (!uac.IsUserElevated())
        {
            RunScriptElevated(uac, file => GenerateScript(aIniFile, aSection, file));
            return;
        }

        string installDir = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroDesignExplorer();

        for (int i = 0, count = FileAssocRec.DefaultFileAssociations.Length; i < count; i++)
        {
            bool isRegistered    = IsFileAssociationRegistered(installDir, i);
            bool shouldRegisterd = aIniFile.ReadBoolean(aSection, FileAssocRec.DefaultFileAssociations[i].Key,
                isRegistered);

            if (isRegistered != shouldRegisterd)
            {
                if (shouldRegisterd)
                    WriteFileAssociation(installDir, i);
                else
                    ResetFileAssociation(i);
            }
        }
    }

    /// <summary>
    /// Opens the classes root with full control and does nothing if that returns null. Each
    /// extension whose ProgID is non-empty is rewritten when its open command contains "dxp.exe" or
    /// appExe.
    /// </summary>
    private void UpdateFileAssociationsFromPrevDXP(string appExe)
    {
        string installDir = DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroDesignExplorer();
        var root          = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(string.Empty,
            System.Security.AccessControl.RegistryRights.FullControl);

        if (root is not null)
        {
            using (root)
            {
                for (int i = 0, count = FileAssocRec.DefaultFileAssociations.Length; i < count; i++)
                {
                    // The association's ProgID is read as the default value of the extension's
                    // subkey. Missing and empty values both become "" and are skipped.
                    string regKey = ReadDefaultValue(root, "." + FileAssocRec.DefaultFileAssociations[i].Key);

                    if (string.IsNullOrEmpty(regKey))
                        continue;

                    string openCommand = ReadDefaultValue(root, regKey + OpenCommandSubKey);

                    // IndexOf(string) is case-sensitive here, so differently cased paths do not
                    // match.
                    if (openCommand.IndexOf("dxp.exe") >= 0 || openCommand.IndexOf(appExe) >= 0)
                        WriteFileAssociation(installDir, i);
                }
            }
        }
    }

    /// <summary>
    /// The writer is flushed before the existence check, so the file is listed only if the flush
    /// actually produced it.
    /// </summary>
    public override void SaveSettingsToFiles(RT_CommonInterfaces.IStrings aSettingsFiles)
    {
        string iniFileName                      = GetIniFileName();
        RT_ClientServerInterface.IOptionsWriter optionsWriter =
            DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(iniFileName);

        SaveToIniFile(optionsWriter, SectionSysPrefFileTypes);

        optionsWriter.Flush();

        if (File.Exists(iniFileName))
            aSettingsFiles.Add(iniFileName);
    }

    /// <summary>
    /// The first list entry whose file name matches ends the scan, whether or not that file exists.
    /// The reader is disposed only when it is a Disposable; otherwise the as-cast yields null and
    /// the using does nothing.
    /// </summary>
    public override void LoadSettingsFromFiles(RT_CommonInterfaces.IStrings aSettingsFiles, string aDocumentsInstallPath)
    {
        for (int i = 0, count = aSettingsFiles.GetCount(); i < count; i++)
        {
            string fileName = aSettingsFiles.GetItem(i);

            if (!string.Equals(Path.GetFileName(fileName), FileNameSysPrefFileTypes, StringComparison.OrdinalIgnoreCase))
                continue;

            if (!File.Exists(fileName))
                break;

            RT_ClientServerInterface.IOptionsReader optionsReader =
                DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(fileName);

            using (optionsReader as Melnotro.Dxp.Classes.Disposable)
            {
                LoadFromIniFile(optionsReader, SectionSysPrefFileTypes);
            }
            break;
        }
    }

    /// <summary>
    /// The version index is not used. Elevation alone decides between editing the registry directly
    /// and running the update script.
    /// </summary>
    public override void LoadSettingsFromPreviousVersion(int aPreviousVersionIndex)
    {
        RT_ClientServerInterface.IUACUtils uac = DXP.GlobalVars.ClientAPI.GetUACUtils();

        if (uac.IsUserElevated())
            UpdateFileAssociationsFromPrevDXP(ApplicationFileName);
        else
            RunScriptElevated(uac, file => GenerateUpdateScript(file));
    }

    /// <summary>
    /// Both arguments are ignored, and the call behaves like a previous-version import with index
    /// 0.
    /// </summary>
    public override void LoadSettingsFromPreR10DXPPrefs(string aRegistryPath, string aExtractedPath) =>
        LoadSettingsFromPreviousVersion(0);

    public int FileAssociationsCount() =>
        FileAssocRec.DefaultFileAssociations.Length;

    /// <summary>
    /// Builds a new FileAssociation wrapper for the index on each call.
    /// </summary>
    public OptionsDataManager.Interfaces.IFileAssociation FileAssociations(int argIndex)
    {
        return new FileAssociation(argIndex);
    }

    /// <summary>
    /// Walks four default values in order: extension to ProgID, ProgID to display name, icon, then
    /// open command. Each value is trimmed and compared case-insensitively, and the first missing
    /// key or mismatch returns false. Icon and command values are argInstallDir concatenated
    /// directly with no separator inserted.
    /// </summary>
    public bool IsFileAssociationRegistered(string argInstallDir, int argIndex)
    {
        FileAssocRec defaultAssoc = FileAssocRec.DefaultFileAssociations[argIndex];

        var key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("." + defaultAssoc.Key);

        if (key is null)
            return false;

        using (key)
        {
            if (!string.Equals(key.GetValue(string.Empty)?.ToString().Trim(), defaultAssoc.Value,
                    StringComparison.OrdinalIgnoreCase))
                return false;
        }

        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(defaultAssoc.Value);

        if (key is null)
            return false;

        using (key)
        {
            if (!string.Equals(key.GetValue(string.Empty)?.ToString().Trim(), defaultAssoc.Display,
                    StringComparison.OrdinalIgnoreCase))
                return false;
        }

        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(defaultAssoc.Value + IconSubKey);

        if (key is null)
            return false;

        using (key)
        {
            if (!string.Equals(key.GetValue(string.Empty)?.ToString().Trim(), argInstallDir + defaultAssoc.Icon,
                    StringComparison.OrdinalIgnoreCase))
                return false;
        }

        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(defaultAssoc.Value + OpenCommandSubKey);

        if (key is null)
            return false;

        using (key)
        {
            return string.Equals(key.GetValue(string.Empty)?.ToString().Trim(),
                argInstallDir + ResolveMacros(defaultAssoc.OpenCommand), StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Creates or opens each of the four keys for writing and sets its default value. A null key
    /// from CreateSubKey is skipped silently, and the remaining keys are still written.
    /// </summary>
    public void WriteFileAssociation(string argInstallDir, int argIndex)
    {
        FileAssocRec defaultAssoc = FileAssocRec.DefaultFileAssociations[argIndex];

        var key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("." + defaultAssoc.Key, true);
        if (key is not null)
        {
            using (key)
            {
                key.SetValue(string.Empty, defaultAssoc.Value);
            }
        }

        key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(defaultAssoc.Value, true);
        if (key is not null)
        {
            using (key)
            {
                key.SetValue(string.Empty, defaultAssoc.Display);
            }
        }

        key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(defaultAssoc.Value + IconSubKey, true);
        if (key is not null)
        {
            using (key)
            {
                key.SetValue(string.Empty, argInstallDir + defaultAssoc.Icon);
            }
        }

        key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(defaultAssoc.Value + OpenCommandSubKey, true);
        if (key is not null)
        {
            using (key)
            {
                key.SetValue(string.Empty, argInstallDir + ResolveMacros(defaultAssoc.OpenCommand));
            }
        }
    }

    /// <summary>
    /// Touches only the extension key. The ProgID, icon and command keys remain, and
    /// IsFileAssociationRegistered then fails at its first check.
    /// </summary>
    public void ResetFileAssociation(int argIndex)
    {
        FileAssocRec defaultAssoc = FileAssocRec.DefaultFileAssociations[argIndex];

        var key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("." + defaultAssoc.Key, true);

        if (key is not null)
        {
            using (key)
            {
                // Clear just the default value, keep the subkey
                key.SetValue(string.Empty, string.Empty);
            }
        }
    }

    /// <summary>
    /// Returns the raw blocks for callers that build their own script; their SetFileAssociation
    /// lines must go between ScriptStart and ScriptEnd.
    /// </summary>
    public string GetScript_Start() => ScriptStart;

    public string GetScript_End() => ScriptEnd;

    /// <summary>
    /// Produces the same line format as GenerateScript, but the register flag comes from the caller
    /// instead of the INI file.
    /// </summary>
    public string GetScript_SetFileAssociation(OptionsDataManager.Interfaces.IFileAssociation argFileAssociation,
        bool argRegister)
    {
        return $"        SetFileAssociation('{argFileAssociation.Key()}', '{argFileAssociation.Value()}', " +
            $"'{argFileAssociation.Display()}', '{argFileAssociation.Icon()}', " +
            $"'{ResolveMacros(argFileAssociation.OpenCommand())}', {argRegister});";
    }
}
