/*
 * Decides whether the simulation model directory should be offered as a search source, and hands
 * out one lazily created source for it.
 */
using System.IO;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Rt_AdvSim;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
	/// <summary>
	/// Provides the simulation directory search source if it is enabled in preferences and has valid directory path.
	/// </summary>
	internal sealed class SimulationDirectorySearchSourceProvider : ISimulationDirectorySearchSourceProvider
	{
		#region API Members

		public bool IsEnabledAndExists
		{
			get
			{
				var pref = Utils.SimulationHelper.GetSimPreferences();
				// Missing preferences count as disabled, so in that case the path is never read.
				if (pref == null  || !pref.GetShowModelsInComponentsPanel())
				{
					return false;
				}

				var simulationDirPath = Utils.SimulationHelper.GetSimPreferencesModelPath();
				// The invalid-character check runs first, so a malformed configured path gives
				// false through the short-circuit and never reaches Directory.Exists.
				return simulationDirPath.IndexOfAny(Path.GetInvalidPathChars()) == -1 && Directory.Exists(simulationDirPath);
			}
		}

		public ISearchSource GetSearchSource()
		{
			// The source is created on the first call and reused afterwards; creating it does not
			// check IsEnabledAndExists.
			return searchSource ?? (searchSource = new SearchSource.SimulationDirectorySearchSource(localLibraryManager));
		}

		#endregion

		#region Fields

		private readonly LocalLibraryManager localLibraryManager;
		private ISearchSource searchSource;

		#endregion

		#region Constructors

		public SimulationDirectorySearchSourceProvider(LocalLibraryManager localLibraryManager)
		{
			this.localLibraryManager = localLibraryManager;
		}

		#endregion
	}
}
