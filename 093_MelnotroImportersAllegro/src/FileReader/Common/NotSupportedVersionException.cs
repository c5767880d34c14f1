/*
 * Version mismatch exception. Kind records which bound was crossed, either VersionTooLow or
 * VersionTooHigh, and the found and supported version strings are kept alongside it.
 */
using System;

namespace Melnotro.Importers.Allegro.FileReader.Common
{
    public class NotSupportedVersionException : NotSupportedException
    {
        public NotSupportedVersionException(string message, ushort kind, string version, string supportedVersion) : base(message)
        {
            Kind = kind;
            Version = version;
            SupportedVersion = supportedVersion;
        }

        public const ushort VersionTooLow = 1;
        public const ushort VersionTooHigh = 2;

        public ushort Kind { get; set; }
        public string Version { set; get; }
        public string SupportedVersion { set; get; }
    }
}
