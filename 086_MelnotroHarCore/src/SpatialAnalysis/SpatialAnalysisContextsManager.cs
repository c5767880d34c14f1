/*
 * Keeps one shared manager per process that forwards spatial analysis context requests, keyed by
 * document path, to a harness changes watcher.
 */
using Melnotro.Sch.Interfaces.Compilation;
using SCHInterfaces;

namespace Melnotro.Har.Core.SpatialAnalysis
{
	/// <summary>
	/// Singelton container for <see cref="ISpatialAnalysisContext"/> instances.
	/// </summary>
	public class SpatialAnalysisContextsManager : ISpatialAnalysisContextsManager
	{
		#region Properties

		private static SpatialAnalysisContextsManager Instance { get; set; }
		private IHarnessChangesWatcher HarnessChangesWatcher { get; }

		#endregion

		#region Initialization

		private SpatialAnalysisContextsManager(IHarnessChangesWatcher harnessChangesWatcher)
		{
			HarnessChangesWatcher = harnessChangesWatcher;
		}
		#endregion

		#region Context Manager

		/// <summary>
		/// Only the first call's watcher is stored. Later calls return the existing instance and
		/// ignore their argument.
		/// </summary>
		public static SpatialAnalysisContextsManager GetOrCreate(IHarnessChangesWatcher harnessChangesWatcher)
		{
			var instance = Instance;
			if (instance is null)
			{
				instance = new SpatialAnalysisContextsManager(harnessChangesWatcher);
				Instance = instance;
			}
			return instance;
		}

		/// <summary>
		/// The context is created by the watcher, and this manager keeps no reference to it.
		/// </summary>
		public ISpatialAnalysisContext CreateContext(string documentFilePath)
		{
			var context = HarnessChangesWatcher.CreateSpatialAnalysisContext(documentFilePath);

			return context;
		}

		/// <summary>
		/// The document path is passed to the watcher unchanged, and the watcher does the check.
		/// </summary>
		public void CheckForOptimizedWires(string documentFilePath)
		{
			HarnessChangesWatcher.CheckForOptimizedWiresToBeSpatiallyAnalyzed(documentFilePath);
		}

		/// <summary>
		/// Removal happens through the watcher, which matches the path passed to CreateContext.
		/// </summary>
		public void DestroyContext(string documentFilePath)
		{
			HarnessChangesWatcher.DestroySpatialAnalysisContext(documentFilePath);
		}

		#endregion
	}
}
