using IniParser.Model.Configuration;

namespace Melnotro.Dxp.Classes
{
    public static partial class OptionsManagerUtils
    {
        /// <summary>
        /// Sets an INI parser (or the data it writes) to the conventions of the options files and
        /// project files: section and key names in any case, ';' comments, keys written as
        /// Name=Value without blanks, a repeated key or section taken (the last value wins), keys
        /// before the first section kept and lines that are no key skipped.
        /// </summary>
        public static void ConfigureIniParser(IniParserConfiguration aConfiguration)
        {
            aConfiguration.CaseInsensitive = true;
            aConfiguration.CommentString = ";";
            aConfiguration.AssigmentSpacer = string.Empty;
            aConfiguration.AllowDuplicateKeys = true;
            aConfiguration.OverrideDuplicateKeys = true;
            aConfiguration.AllowDuplicateSections = true;
            aConfiguration.AllowKeysWithoutSection = true;
            aConfiguration.SkipInvalidLines = true;
        }
    }
}
