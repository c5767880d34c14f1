/*
 * Reads and writes single string values in the host client's options store under the fixed
 * category "VariantManager", each call fetching a fresh options manager and a reader or writer
 * from it. Neither method keeps state, so they can be called in any order.
 */
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.DxpIntegration;
using RT_ClientServerInterface;

namespace Melnotro.VariantManager.Services;

internal sealed class SettingsService : ISettingsService
{
    public string ReadSection(string sectionName, string parameterName)
    {
        IOptionsManager optionsManager = DXP.GlobalVars.Client.GetOptionsManager();
        IOptionsReader optionsReader = optionsManager.GetOptionsReader("VariantManager", null);

        using ComObjectReleaser comManager = new ComObjectReleaser(optionsManager);

        using ComObjectReleaser comReader = new ComObjectReleaser(optionsReader);

        // The using declarations dispose the reader wrapper and then the manager wrapper only
        // after ReadString has returned its value, and likewise after WriteString below.
        return optionsReader.ReadString(sectionName, parameterName, null);
    }

    public void WriteSection(string sectionName, string parameterName, string parameterValue)
    {
        IOptionsManager optionsManager = DXP.GlobalVars.Client.GetOptionsManager();
        IOptionsWriter optionsWriter = optionsManager.GetOptionsWriter("VariantManager");

        using ComObjectReleaser comManager = new ComObjectReleaser(optionsManager);

        using ComObjectReleaser comWriter = new ComObjectReleaser(optionsWriter);

        optionsWriter.WriteString(sectionName, parameterName, parameterValue);
    }
}
