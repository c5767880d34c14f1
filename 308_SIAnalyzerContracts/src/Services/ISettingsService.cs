namespace SIAnalyzer.Contracts.Services;

/// <summary>
/// Serves for a storing user settings.
/// </summary>
public interface ISettingsService
{
    /// <summary>
    /// Reads the parameter value from the section.
    /// </summary>
    string ReadSection(string sectionName, string parameterName);

    /// <summary>
    /// Writes the parameter value to the section in the storage.
    /// </summary>
    void WriteSection(string sectionName, string parameterName, string parameterValue);
}
