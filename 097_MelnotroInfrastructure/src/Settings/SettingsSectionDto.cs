using System;

namespace Melnotro.Infrastructure.Settings
{
    /// <summary>
    /// How a section's data is turned into bytes.
    /// </summary>
    public enum SectionDataSerializationMethod
    {
        /// <summary>UTF-8 JSON.</summary>
        Json
    }

    /// <summary>
    /// A settings section as a storage keeps it: the serialized data, the name of its type, how it
    /// was serialized, and the version of its layout.
    /// </summary>
    public class SettingsSectionDto
    {
        public SettingsSectionId Id { get; set; }

        public byte[] Data { get; set; }

        public string DataType { get; set; }

        public SectionDataSerializationMethod SerializationMethod { get; set; }

        public Version Version { get; set; }
    }
}
