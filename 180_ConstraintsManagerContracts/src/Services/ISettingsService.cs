/*
 * String settings access: a value is read and written as a string under a section name and a
 * parameter name.
 */
namespace ConstraintsManager.Contracts.Services
{
    public interface ISettingsService
    {
        string ReadSection(string sectionName, string parameterName);

        void WriteSection(string sectionName, string parameterName, string parameterValue);
    }
}
