namespace Melnotro.ConstraintsManager.Abstractions.Integrations
{
    /// <summary>
    /// Service that abstracts the reading and writing the setting file section.
    /// Must be implemented by user.
    /// </summary>
    public interface ISettingsService
    {
        /// <summary>
        /// Values are stored and read as strings keyed by section and parameter name, so callers
        /// parse and format them.
        /// </summary>
        string ReadSection(string sectionName, string parameterName);

        void WriteSection(string sectionName, string parameterName, string parameterValue);
    }
}
