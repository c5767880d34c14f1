/*
 * Symbol and footprint release target paths in the vault, filled by Initialize.
 */
namespace Melnotro.WSM.Dialogs.LibraryDialog.Interfaces
{
	public interface IVaultSettingsStorage
	{
		string ComponentsSymbolReleaseVaultPath { get; }
		string ComponentsFootprintReleaseVaultPath { get; }

		void Initialize();
	}
}
