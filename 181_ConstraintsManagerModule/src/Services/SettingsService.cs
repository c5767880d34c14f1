/*
 * Reads and writes string settings through the host client's options manager, always in the
 * "ConstraintsManager2" options category, addressed by section and parameter name.
 */
using Melnotro.Edp.Classes.Utils;
using ConstraintsManager.Contracts.Services;
using DXP;
using RT_ClientServerInterface;

namespace ConstraintsManager.Module.Services;

public class SettingsService : ISettingsService
{
    public string ReadSection(string sectionName, string parameterName)
    {
        IOptionsManager optionsManager = GlobalVars.Client.GetOptionsManager();

        IOptionsReader optionsReader = optionsManager.GetOptionsReader("ConstraintsManager2");
        // Both wrappers are disposed at method exit in reverse declaration order, the reader's
        // first and then the manager's, after the read has returned its value.
        using var _ = new ComObjectReleaser(optionsManager);
        using var releaser = new ComObjectReleaser(optionsReader);

        return optionsReader.ReadString(sectionName, parameterName);
    }

    public void WriteSection(string sectionName, string parameterName, string parameterValue)
    {
        IOptionsManager optionsManager = GlobalVars.Client.GetOptionsManager();

        // This follows the same pattern as the read: the write completes before either releaser is
        // disposed.
        IOptionsWriter optionsWriter = optionsManager.GetOptionsWriter("ConstraintsManager2");
        using var _ = new ComObjectReleaser(optionsManager);
        using var releaser = new ComObjectReleaser(optionsWriter);

        optionsWriter.WriteString(sectionName, parameterName, parameterValue);
    }
}
