/*
 * Holds release vault paths for component symbols, footprints and simulations, and saves or loads
 * settings for a list of library names, which map to integer indexes.
 */
using System.Collections.Generic;

namespace LibraryMigrator.Contracts.Interfaces;

public interface IVaultSettingsStorage
{
	string ComponentsSymbolReleaseVaultPath { get; }
	string ComponentsFootprintReleaseVaultPath { get; }
	string ComponentsSimulationReleaseVaultPath { get; }

	void Initialize();

	int GetLibraryIndex(string libraryName);
	void RemoveLibraryIndex(string libraryName);
	void SaveSettings(List<string> libraryNameList);
	void LoadSettings(List<string> libraryNameList);
}
