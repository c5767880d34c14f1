using System;

namespace Melnotro.Infrastructure.Settings
{
    /// <summary>
    /// A settings section with its data as an object.
    /// </summary>
    public class SettingsSection<T>
    {
        public SettingsSection(SettingsSectionId id)
        {
            Id = id ?? throw new ArgumentNullException(nameof(id));
        }

        public SettingsSectionId Id { get; }

        public Version Version { get; set; }

        public T Data { get; set; }
    }
}
