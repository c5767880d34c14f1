/*
 * Holds the document's general settings, which wrap one set of PCB import options, and moves the
 * free-3D-bodies flag between those options and storage. The options dialog drives it through the
 * options-form interface. Saving writes the flag to an ini file in the export-preferences folder.
 * Loading reads it back from a listed or default ini file, and a previous version's value can be
 * read from the current user's registry. Only ImportFree3DBodies is stored and loaded here; the
 * other PCB import options are copied and reset but not persisted by this class.
 * GetState_OptionsFormDataManager returns this same object, so both interfaces share one state.
 */
namespace CSharpPlugin
{
    using System;
    using System.IO;

    using RT_CommonInterfaces;
    using RT_ClientServerInterface;
    using DXP;
    using Microsoft.Win32;
    using CSharpPlugin.Utils;

    public class GeneralConfiguration : RT_MBA.GeneralConfiguration.IMBA_GeneralConfiguration, IOptionsFormDataManager
    {
        private DocumentViewInstance documentViewInstance;
        /// <summary>
        /// The ini file name, section and key are static, so every instance reads and writes the
        /// same file and entry.
        /// </summary>
        private static string fileName = "MultiboardAssembly.ini";

        private static string sectionName = "General";
        private static string optionImportFree3DBodies = "ImportFree3DBodies";

        public PCBImportOptions PCBImportOptions { get; set; }

        public GeneralConfiguration(DocumentViewInstance documentViewInstance)
        {
            this.documentViewInstance = documentViewInstance;
            PCBImportOptions = new PCBImportOptions(documentViewInstance);
        }

        public void CopyFrom(GeneralConfiguration other)
        {
            PCBImportOptions.CopyFrom(other.PCBImportOptions);
        }

        void RT_MBA.GeneralConfiguration.IMBA_GeneralConfiguration.ResetToDefaults()
        {
            PCBImportOptions.ResetToDefaults();
        }

        RT_MBA.GeneralConfiguration.IMBA_PCBImportOptions RT_MBA.GeneralConfiguration.IMBA_GeneralConfiguration.GetState_PCBImportOptions()
        {
            return PCBImportOptions;
        }

        IOptionsFormDataManager RT_MBA.GeneralConfiguration.IMBA_GeneralConfiguration.GetState_OptionsFormDataManager()
        {
            return this;
        }

        void IOptionsFormDataManager.SaveSettingsToFiles(IStrings argSettingsFiles)
        {
            // This local shadows the static file-name field and holds the full path, folder plus
            // file name.
            string fileName = GetIniFileName();
            IOptionsWriter optionsWriter = GlobalVars.Client.GetOptionsManager().GetOptionsWriter_ForIniFile(fileName);
            // With no writer nothing is written, yet the path is still reported below if a file
            // from an earlier save exists.
            if (optionsWriter != null)
            {
                WriteOptions(optionsWriter);
                optionsWriter.Flush();
            }
            // The path is added only when the file exists on disk, so callers receive only paths
            // to existing files.
            if ((argSettingsFiles != null) && File.Exists(fileName))
            {
                argSettingsFiles.Add(fileName);
            }
        }

        void IOptionsFormDataManager.LoadSettingsFromFiles(IStrings argSettingsFiles, string argDocumentsInstallPath)
        {
            string settingsFile = string.Empty;
            if (argSettingsFiles != null)
            {
                for (int i = 0; i < argSettingsFiles.GetCount(); i++)
                {
                    string listedFile = argSettingsFiles.GetItem(i);
                    // Matches the file name only, ignoring the directory; with no match, settingsFile stays
                    // empty and nothing loads.
                    if (Path.GetFileName(listedFile).SameText(fileName))
                    {
                        settingsFile = listedFile;
                        break;
                    }
                }
            }
            else
            {
                // With no list, the default ini path is used, the same one SaveSettingsToFiles
                // writes.
                settingsFile = GetIniFileName();
            }

            if (File.Exists(settingsFile))
            {
                IOptionsReader optionsReader = GlobalVars.Client.GetOptionsManager().GetOptionsReader_FromIniFile(settingsFile);
                if (optionsReader != null)
                {
                    ReadOptions(optionsReader);
                }
            }
        }

        void IOptionsFormDataManager.LoadSettingsFromPreviousVersion(int argPreviousVersionIndex)
        {
            string path = GlobalVars.Client.GetClientAPI().GetPrevSettings_SpecialKey_SoftwareMelnotroAppDXP(argPreviousVersionIndex);

            // On a null or empty path nothing is read and the current value stays.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            path = path + @"\Preferences\MultiBoardAssembly\" + sectionName;

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
            {
                if (key == null)
                {
                    return;
                }

                object registryValue = key.GetValue(optionImportFree3DBodies);
                // A missing or unrecognised value yields true.
                bool value = ReadRegistryValueAsBool(registryValue, true);
                ((RT_MBA.GeneralConfiguration.IMBA_PCBImportOptions)PCBImportOptions).SetState_ImportFree3DBodies(value);
            }
        }

        /// <summary>
        /// Maps a registry value to a bool: a bool passes through, an int is true only when it
        /// equals 1, a string is true for "1" or "true" in any letter case, and null or any other
        /// type gives defaultValue. For example, int 2 gives false and the string "TRUE" gives
        /// true.
        /// </summary>
        private bool ReadRegistryValueAsBool(object registryValue, bool defaultValue)
        {
            if (registryValue == null)
            {
                return defaultValue;
            }

            if (registryValue is bool)
            {
                return (bool)registryValue;
            }

            if (registryValue is int)
            {
                return ((int)registryValue) == 1;
            }

            if (registryValue is string)
            {
                return ((string)registryValue) == "1" || ((string)registryValue).ToLower() == "true";
            }

            return defaultValue;
        }

        void IOptionsFormDataManager.LoadSettingsFromPreR10DXPPrefs(string argRegistryPath, string argExtractedPath)
        {
        }

        public void WriteOptions(IOptionsWriter optionsWriter)
        {
            optionsWriter.WriteBoolean(sectionName, optionImportFree3DBodies, PCBImportOptions.ImportFree3DBodies);
        }

        public void ReadOptions(IOptionsReader optionsReader)
        {
            // When the key is absent the current value is left unchanged rather than reset to the
            // default.
            if (!optionsReader.ValueExists(sectionName, optionImportFree3DBodies))
            {
                return;
            }

            bool value = optionsReader.ReadBoolean(sectionName, optionImportFree3DBodies, true);
            ((RT_MBA.GeneralConfiguration.IMBA_PCBImportOptions)PCBImportOptions).SetState_ImportFree3DBodies(value);
        }

        private string GetIniFileName()
        {
            return Path.Combine(GlobalVars.Client.GetClientAPI().SpecialFolder_ExportPreferences(), fileName);
        }
    }
}
