/*
 * Converts settings sections between typed objects and the byte DTOs of a storage service.
 * GetSection reads through a cache keyed by section id, so storage data is deserialized at most
 * once until Invalidate. UpdateSection caches the section and queues a serializer under its id.
 * CommitChanges runs the queued serializers and writes their results. Updating one id twice before
 * a commit replaces the queued serializer, so that section is written once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace Melnotro.Infrastructure.Settings
{
    /// <summary>
    /// The settings data source over an <see cref="ISettingsStorageService"/>. Sections are stored
    /// as JSON; a section read once is kept, so later reads give the same object.
    /// </summary>
    public class SettingsDataSource : ISettingsDataSource
    {
        private readonly ISettingsStorageService storage;
        private readonly Dictionary<SettingsSectionId, object> sections = new Dictionary<SettingsSectionId, object>();
        private readonly Dictionary<SettingsSectionId, Func<SettingsSectionDto>> changes = new Dictionary<SettingsSectionId, Func<SettingsSectionDto>>();

        public SettingsDataSource(ISettingsStorageService storage)
        {
            this.storage = storage ?? throw new ArgumentNullException(nameof(storage));
        }

        public bool HasChanges => changes.Count > 0;

        public SettingsSection<T> GetSection<T>(SettingsSectionId sectionId)
        {
            // A section cached as another type gives null, without going back to storage; for
            // example, a cached SettingsSection<A> read as GetSection<B>.
            if (sections.TryGetValue(sectionId, out var known))
                return known as SettingsSection<T>;

            var dto = storage.GetSection(sectionId);
            // Nothing is cached on these null returns, so the next call asks the storage again.
            if (dto?.Data == null || dto.SerializationMethod != SectionDataSerializationMethod.Json
                || dto.DataType != typeof(T).FullName)
                return null;

            var section = new SettingsSection<T>(sectionId)
            {
                Version = dto.Version,
                Data = JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(dto.Data))
            };
            sections[sectionId] = section;
            return section;
        }

        /// <summary>
        /// The section is serialized when the changes are committed, so later changes to its data
        /// are written too.
        /// </summary>
        public void UpdateSection<T>(SettingsSection<T> section)
        {
            sections[section.Id] = section;
            changes[section.Id] = () => new SettingsSectionDto
            {
                Id = section.Id,
                Data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(section.Data)),
                DataType = typeof(T).FullName,
                SerializationMethod = SectionDataSerializationMethod.Json,
                Version = section.Version
            };
        }

        public void CommitChanges()
        {
            foreach (var change in changes.Values)
                storage.UpdateSection(change());
            // Cleared only after every write; if a write throws, all queued changes stay, even
            // those already written.
            changes.Clear();
        }

        public void Invalidate()
        {
            sections.Clear();
            changes.Clear();
        }
    }
}
