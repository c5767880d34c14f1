/*
 * Reads and writes string options under a fixed options key through the host's options manager.
 * The manager and the reader or writer COM objects are released when each call returns.
 */
using DXP;
using SIAnalyzer.Contracts.Services;

namespace SIAnalyzer.DxpIntegration
{
    public class SettingsService : ISettingsService
    {
        public string ReadSection(string sectionName, string parameterName)
        {
            var manager = GlobalVars.Client.GetOptionsManager();
            var reader = manager.GetOptionsReader("SIAnalyzerKeysight");

            // The using declarations dispose at the end of the method, after the string has been
            // read. They run in reverse order: the reader is released first, then the manager.
            using var managerReleaseHelper = new ComObjectReleaser(manager);
            using var readerReleaseHelper = new ComObjectReleaser(reader);

            return reader.ReadString(sectionName, parameterName);
        }

        public void WriteSection(string sectionName, string parameterName, string parameterValue)
        {
            var manager = GlobalVars.Client.GetOptionsManager();
            var writer = manager.GetOptionsWriter("SIAnalyzerKeysight");

            using var managerReleaseHelper = new ComObjectReleaser(manager);
            using var readerReleaseHelper = new ComObjectReleaser(writer);

            writer.WriteString(sectionName, parameterName, parameterValue);
        }
    }
}
