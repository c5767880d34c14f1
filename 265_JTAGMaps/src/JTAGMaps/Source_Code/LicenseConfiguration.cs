using System;

namespace JTAGMaps.Source_Code
{
    /// <summary>
    /// Where the boundary-scan libraries find their licence: a licence server ("port@host") or a
    /// licence file. It is kept in the module's options (section License) and handed to the
    /// libraries through the environment; the libraries check the licence themselves.
    /// </summary>
    public class LicenseConfiguration
    {
        public const string OptionsSection = "License";
        public const string LicenseVariable = "BST_LICENSE_FILE";

        public string LicenseSource { get; set; } = string.Empty;

        /// <summary>Reads the stored licence source; without options the current one stays.</summary>
        public void Load()
        {
            RT_ClientServerInterface.IOptionsReader reader = DXP.Utils.ServerOptionsReader("JTAGMaps");
            if (reader != null && reader.SectionExists(OptionsSection))
            {
                LicenseSource = reader.ReadString(OptionsSection, nameof(LicenseSource), LicenseSource);
            }
        }

        public void Save()
        {
            DXP.Utils.ServerOptionsWriter("JTAGMaps")?.WriteString(OptionsSection, nameof(LicenseSource), LicenseSource);
        }

        /// <summary>Hands the licence source to the libraries; none given clears it.</summary>
        public void SetEnvironmentVariables()
        {
            Environment.SetEnvironmentVariable(LicenseVariable, string.IsNullOrWhiteSpace(LicenseSource) ? null : LicenseSource);
        }
    }
}
