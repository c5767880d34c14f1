/*
 * Persists settings sections as one JSON array in a file, reading the whole file on every call and
 * rewriting it on every change. GetSection, UpdateSection and RemoveSection each start from Read;
 * the two that change data then pass the edited list to Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Melnotro.Infrastructure.Settings
{
    /// <summary>
    /// Keeps all sections in one JSON file. A file that is missing or can not be read holds no
    /// sections.
    /// </summary>
    public class FileSettingsStorage : ISettingsStorageService
    {
        /// <summary>
        /// Writes System.Version values as strings, so they read back as versions.
        /// </summary>
        private static readonly JsonConverter[] Converters = { new Newtonsoft.Json.Converters.VersionConverter() };

        private readonly string storageFilePath;

        public FileSettingsStorage(string storageFilePath)
        {
            this.storageFilePath = storageFilePath ?? throw new ArgumentNullException(nameof(storageFilePath));
        }

        public SettingsSectionDto GetSection(SettingsSectionId sectionId) =>
            Read().FirstOrDefault(s => sectionId.Equals(s.Id));

        public void UpdateSection(SettingsSectionDto section)
        {
            // The section with the same id is dropped and the new one appended at the end.
            var all = Read().Where(s => !section.Id.Equals(s.Id)).ToList();
            all.Add(section);
            Write(all);
        }

        public void RemoveSection(SettingsSectionId sectionId)
        {
            Write(Read().Where(s => !sectionId.Equals(s.Id)).ToList());
        }

        private List<SettingsSectionDto> Read()
        {
            try
            {
                if (!File.Exists(storageFilePath))
                    return new List<SettingsSectionDto>();
                // A file whose JSON is null deserializes to null, which counts as no sections.
                return JsonConvert.DeserializeObject<List<SettingsSectionDto>>(File.ReadAllText(storageFilePath), Converters)
                       ?? new List<SettingsSectionDto>();
            }
            catch (Exception e) when (e is IOException || e is JsonException || e is UnauthorizedAccessException)
            {
                // Only I/O, access and JSON failures are absorbed here; any other exception
                // propagates.
                return new List<SettingsSectionDto>();
            }
        }

        private void Write(List<SettingsSectionDto> all)
        {
            // The full path lets a bare file name resolve to a directory. A missing directory is
            // created, and failures while writing are not caught.
            var directory = Path.GetDirectoryName(Path.GetFullPath(storageFilePath));
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);
            File.WriteAllText(storageFilePath, JsonConvert.SerializeObject(all, Formatting.Indented, Converters));
        }
    }
}
