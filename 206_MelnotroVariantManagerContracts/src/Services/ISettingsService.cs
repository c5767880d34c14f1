/*
 * Reads and writes string settings addressed by section name and parameter name.
 */
namespace Melnotro.VariantManager.Contracts.Services
{
    public interface ISettingsService
    {
        string ReadSection(string sectionName, string parameterName);

        void WriteSection(string sectionName, string parameterName, string parameterValue);
    }
}
