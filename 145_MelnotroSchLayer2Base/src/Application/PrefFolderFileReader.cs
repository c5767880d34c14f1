/*
 * Loads an INI-style preferences file from the system folder path once, at construction, and
 * answers lookups by section and key. GetPreference walks the lines in order. A line starting with
 * "[" changes the current section. Any other line in the requested section is split at its first
 * '='. The text after that '=' is returned when the key matches case-insensitively; if nothing
 * matches, an empty string is returned.
 */
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Layer2Base.Application;

public enum PrefFolderFileSection
{
    ePreviousLocations,
    ePreferenceLocation,
    eUnknown
}

public class PrefFolderFileReader
{
    private const string PrefFolderFileName = "PrefFolder.ini";
    private readonly string[] fileLines;

    /// <summary>
    /// Order matters because First takes the first prefix that matches. The bare "[" entry is last,
    /// so any other header maps to eUnknown and First never throws on a header line.
    /// </summary>
    private readonly List<Tuple<string, PrefFolderFileSection>> prefFolderFileSections =
        new()
        {
            Tuple.Create("[Previous Locations]", PrefFolderFileSection.ePreviousLocations),
            Tuple.Create("[Preference Location]", PrefFolderFileSection.ePreferenceLocation),
            Tuple.Create("[", PrefFolderFileSection.eUnknown)
        };

    public PrefFolderFileReader()
    {
        var melnotroSystemFolderPath = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings
            .GetMelnotroSystemFolderPath();
        var filePath = Path.Combine(melnotroSystemFolderPath, PrefFolderFileName);

        fileLines = FileHelper.ReadFileSafe(filePath);
    }

    public string GetPreference(PrefFolderFileSection prefSection, string prefIdentHeader)
    {
        // Lines before any header count as eUnknown, so asking for eUnknown also searches them.
        var fileSection = PrefFolderFileSection.eUnknown;
        foreach (var currFileLine in fileLines)
        {
            if (currFileLine.StartsWith("[", StringComparison.OrdinalIgnoreCase))
            {
                fileSection = prefFolderFileSections
                    .First(section => currFileLine.StartsWith(section.Item1, StringComparison.OrdinalIgnoreCase))
                    .Item2;
            }
            else if (fileSection == prefSection)
            {
                var equalSignIndex = currFileLine.IndexOf('=');
                // Nothing is trimmed: "Dir = abc" has the key "Dir " and the value " abc". With
                // "dir=abc" and the key "DIR", the call returns "abc".
                if (equalSignIndex != -1 &&
                    currFileLine.Substring(0, equalSignIndex)
                        .Equals(prefIdentHeader, StringComparison.OrdinalIgnoreCase))
                    return currFileLine.Substring(equalSignIndex + 1);
            }
        }

        return string.Empty;
    }
}
