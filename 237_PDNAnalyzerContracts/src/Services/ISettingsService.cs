/*
 * A contract for string settings stored as named parameters grouped under named sections.
 */
namespace PDNAnalyzer.Contracts.Services
{
    public interface ISettingsService
    {
        string ReadSection(string sectionName, string parameterName);
        void WriteSection(string sectionName, string parameterName, string parameterValue);
    }
}
