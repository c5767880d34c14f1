/*
 * Reads and writes single string options in the client's option store under one fixed group name.
 * Each call creates a fresh manager plus a reader or writer.
 */
using DXP;
using PDNAnalyzer.Contracts.Services;

namespace PDNAnalyzer.DxpIntegration
{
	public class SettingsService : ISettingsService
	{
		public string ReadSection(string sectionName, string parameterName)
		{
			IOptionsManager optionsManager = GlobalVars.Client.GetOptionsManager();
			IOptionsReader optionsReader = optionsManager.GetOptionsReader("PDNAnalyzerKeysight", null);
			// Both objects are wrapped in ComObjectReleaser instances that are disposed when the
			// method returns, in reverse order of declaration.
			using var _ = new ComObjectReleaser(optionsManager);
			using var reader = new ComObjectReleaser(optionsReader);

			string result = optionsReader.ReadString(sectionName, parameterName, null);
			return result;
		}

		public void WriteSection(string sectionName, string parameterName, string parameterValue)
		{
			IOptionsManager optionsManager = GlobalVars.Client.GetOptionsManager();
			IOptionsWriter optionsWriter = optionsManager.GetOptionsWriter("PDNAnalyzerKeysight");
			using var _ = new ComObjectReleaser(optionsManager);
			using var writer = new ComObjectReleaser(optionsWriter);

			optionsWriter.WriteString(sectionName, parameterName, parameterValue);
		}
	}
}
