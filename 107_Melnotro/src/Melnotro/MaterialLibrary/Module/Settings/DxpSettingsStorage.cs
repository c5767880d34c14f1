/*
 * Stores settings sections in host options, either through the module's registry reader and writer
 * or in an ini file at a given path. Reading and writing pick their store separately. Each section
 * becomes four values under Components\<component key>\<section key>: version, serialization
 * method, Base64 data and data type. When the store is an ini file, the data value is split into
 * numbered pieces on writing and joined again on reading. Every operation swallows exceptions, and
 * reading returns null when the data or serialization method is missing or anything fails. Because
 * the read and write types can differ, one instance can copy sections from one store into the
 * other.
 */
using System;
using System.IO;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Infrastructure.Settings;
using RT_ClientServerInterface;

namespace Melnotro.MaterialLibrary.Module.Settings
{
    public class DxpSettingsStorage : ISettingsStorageService
    {
        readonly IOptionsManager optionsManager;
        readonly string serverModuleName;
        readonly string settingsPath;
        /// <summary>
        /// Chooses the source in GetSectionOptionsReader, and whether ReadIniSafeString joins
        /// numbered pieces.
        /// </summary>
        readonly StorageType readStorageType;
        /// <summary>
        /// Chooses the target in GetOptionsWriter, and whether WriteIniSafeString splits the data.
        /// </summary>
        readonly StorageType writeStorageType;

        const string VersionField = "Version";
        const string DataField = "Data";
        const string DataTypeField = "DataType";
        const string SearializationMethodField = "SerializationType";
        /// <summary>
        /// Base64 text is ASCII, so 2000 characters are 2000 bytes, which stays below that limit.
        /// </summary>
        const int DelphiIniFileSafeBlockSize = 2000; // DelphiIniFile has max string size = 2048

        /// <summary>
        /// For example, the key "MaterialLibraryModule" gives "Components\MaterialLibraryModule".
        /// </summary>
        private string GetComponentPath(string componentKey)
        {
            return Path.Combine("Components", componentKey);
        }

        /// <summary>
        /// Turns the section key into a relative path, so "/MaterialLibrary/MainGrid/x" becomes
        /// "MaterialLibrary\MainGrid\x". The leading backslash is removed because Path.Combine
        /// returns a rooted second argument alone, which would drop the component path.
        /// </summary>
        private string GetSectionPath(SettingsSectionId sectionId)
        {
            var componentPath = GetComponentPath(sectionId.ComponentKey);

            var sectionPath = sectionId.SectionKey.Replace("/", "\\");
            if (sectionPath.StartsWith("\\"))
            {
                sectionPath = sectionPath.Remove(0, 1);
            }

            return Path.Combine(componentPath, sectionPath);
        }

        /// <summary>
        /// For reading, Registry uses the module root, RegistryPreviousVersion uses settingsPath
        /// under the module, and PreferencesIniFile uses the ini file at settingsPath. For writing,
        /// only PreferencesIniFile differs; the other two both write to the module.
        /// </summary>
        public enum StorageType
        {
            Registry,
            RegistryPreviousVersion,
            PreferencesIniFile
        }

        public DxpSettingsStorage(IOptionsManager optionsManager, string serverModuleName, string settingsPath, StorageType readStorageType, StorageType writeStorageType)
        {
            this.optionsManager = optionsManager;
            this.serverModuleName = serverModuleName;
            this.settingsPath = settingsPath;
            this.readStorageType = readStorageType;
            this.writeStorageType = writeStorageType;
        }

        IOptionsReader GetSectionOptionsReader()
        {
            if (readStorageType == StorageType.PreferencesIniFile)
            {
                return optionsManager.GetOptionsReader_FromIniFile(settingsPath);
            }
            else if (readStorageType == StorageType.RegistryPreviousVersion)
            {
                return optionsManager.GetOptionsReader(this.serverModuleName, settingsPath);
            }
            else
            {
                // The empty path means settingsPath plays no part in a Registry read.
                return optionsManager.GetOptionsReader(this.serverModuleName, "");
            }
        }

        /// <summary>
        /// RegistryPreviousVersion falls through to the module writer, so writing never targets a
        /// previous version's store.
        /// </summary>
        IOptionsWriter GetOptionsWriter()
        {
            if (writeStorageType == StorageType.PreferencesIniFile)
            {
                return optionsManager.GetOptionsWriter_ForIniFile(settingsPath);
            }
            
            return optionsManager.GetOptionsWriter(this.serverModuleName);
        }

        public void UpdateSection(SettingsSectionDto section)
        {
            try
            {
                IOptionsWriter optionsWriter = GetOptionsWriter();
                // Through the "as" cast, the writer is disposed only if it derives from
                // Disposable. Otherwise the using gets null and does nothing.
                using (optionsWriter as Disposable)
                {
                    //Use base 64 for encoding the section data and fill in all the field for each section
                    string data = Convert.ToBase64String(section.Data);
                    // Version, method, data and type are written in that order. If any step
                    // throws, the rest are skipped and the catch hides the failure.
                    string sectionPath = GetSectionPath(section.Id);

                    optionsWriter.WriteString(sectionPath, VersionField, section.Version.ToString());
                    optionsWriter.WriteString(sectionPath, SearializationMethodField, section.SerializationMethod.ToString());
                    WriteIniSafeString(optionsWriter, sectionPath, DataField, data);
                    optionsWriter.WriteString(sectionPath, DataTypeField, section.DataType);

                }
            }
            catch (Exception)
            {
            }
        }

        SettingsSectionDto ISettingsStorageService.GetSection(SettingsSectionId sectionId)
        {
            try
            {
                IOptionsReader optionsReader = GetSectionOptionsReader();

                string sectionPath = GetSectionPath(sectionId);
                string data = ReadIniSafeString(optionsReader, sectionPath, DataField);
                // A missing data type reads as an empty string, and a missing version as "1.0",
                // which new Version accepts.
                string dataType = optionsReader.ReadString(sectionPath, DataTypeField, "");
                string version = optionsReader.ReadString(sectionPath, VersionField, "1.0");
                string serializationMethodStr = optionsReader.ReadString(sectionPath, SearializationMethodField, "");

                SectionDataSerializationMethod serializationMethod;
                // An empty method string fails TryParse, so a section that has data but no method
                // field still reads as absent.
                if (string.IsNullOrWhiteSpace(data) || !Enum.TryParse(serializationMethodStr, out serializationMethod))
                {
                    //If the data is not present return a null settings section
                    return null;
                }

                //if data is present convert it back from base64 string
                byte[] decodedData = Convert.FromBase64String(data);

                return new SettingsSectionDto
                {
                    Id = sectionId,
                    Data = decodedData,
                    DataType = dataType,
                    SerializationMethod = serializationMethod,
                    Version = new Version(version)
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Erases the section path in the write store. With a Registry write type, this clears the
        /// module's own store even when reading comes from a file.
        /// </summary>
        public void RemoveSection(SettingsSectionId sectionId)
        {
            try
            {
                IOptionsWriter optionsWriter = GetOptionsWriter();
                using (optionsWriter as Disposable)
                {
                    optionsWriter.EraseSection(GetSectionPath(sectionId));
                }
            }
            catch (Exception)
            {
                //we don't need to handle the failure
            }
        }

        // Delphi has buggy IniFile implementation, it writes all strings with a limit of 2048 bytes.
        // As a work around the data is split into several smaller parameters
        void WriteIniSafeString(IOptionsWriter writer, string section, string parameterName, string value)
        {
            // Non-ini stores take the whole string under the plain name, such as "Data".
            if (writeStorageType != StorageType.PreferencesIniFile)
            {
                writer.WriteString(section, parameterName, value);
                return;
            }

            // For example, 4500 characters give 4500/2000+1 = 3 pieces, Data0 to Data2, of 2000,
            // 2000 and 500 characters. An exact multiple such as 4000 also gives 3 pieces, the
            // last one empty, and an empty value gives a single empty Data0.
            var numberOfStrings = value.Length / DelphiIniFileSafeBlockSize + 1;
            for (int index = 0; index < numberOfStrings; index++)
            {
                var startIndex = index * DelphiIniFileSafeBlockSize;
                var actualLength = Math.Min(value.Length - startIndex, DelphiIniFileSafeBlockSize);
                var writeValue = value.Substring(startIndex, actualLength);
                writer.WriteString(section, $"{parameterName}{index}", writeValue);
            }
        }

        string ReadIniSafeString(IOptionsReader reader, string section, string parameterName)
        {
            // Matches the write side: a single value under the plain name, with "" when it is
            // missing.
            if (readStorageType != StorageType.PreferencesIniFile)
            {
                return reader.ReadString(section, parameterName, "");
            }

            var counter = 0;
            StringBuilder readValue = new StringBuilder();
            // Reads Data0, Data1 and so on, and stops at the first piece that is missing or empty.
            // The empty trailing piece written for exact multiples ends the value at the right
            // length.
            while (true)
            {
                var value = reader.ReadString(section, $"{parameterName}{counter}", "");
                if (string.IsNullOrEmpty(value))
                {
                    break;
                }

                readValue.Append(value);
                counter++;
            }

            return readValue.ToString();
        }
    }
}
