/*
 * Provides the shared base for BOM output generators: it exposes values read from the
 * OutputConfiguration, builds a BOM manager matched to the configured data source, and keeps a
 * snapshot of that manager's options. CreateBomManager picks the PCB document and then the factory
 * method, and it saves the options state right after creation. Dispose later writes that state
 * back, so option changes made while generating output do not outlive the generator. Subclasses
 * supply the actual output generation, file naming and configuration dialog.
 */
using Melnotro.BOM.DataStorage;
using Melnotro.ActiveBOM;
using Melnotro.BOM.Export.Contracts;
using Melnotro.BOM.Options;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Output.OutputJob;
using Melnotro.BOM.Report.OutputConfiguration;
using Melnotro.BOM.Report.Reporting;
using Melnotro.Dxp.Service.Contracts.Generics;
using Melnotro.Dxp.System.ThirdParty;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Melnotro.BOM.Output
{
	internal abstract class BaseOutputGenerator : Disposable, IBaseOutputGenerator
	{
		#region Protected members

		protected OutputConfiguration OutputConfiguration { get; }
		protected IBomManager BomManager { get; set; }

		/// <summary>
		/// Null when the current manager does not implement IActiveBomManager.
		/// </summary>
		protected IActiveBomManager ActiveBomManager => BomManager as IActiveBomManager;

		/// <summary>
		/// Null when the manager was not an active BOM at save time, so restoring then does
		/// nothing.
		/// </summary>
		protected object BomManagerOptionsState { get; set; }

		#endregion

		#region IBaseOutputGenerator members

		public BomDataSource DataSource => OutputConfiguration.DataSource;
		public BomOutputType OutputType => OutputConfiguration.OutputType;
		public string DocumentPath => OutputConfiguration.DocumentPath;

		public IProject Project => OutputConfiguration.Project;
		public IProjectVariant ProjectVariant => Project.DM_CurrentProjectVariant();

		public IDocument Document => OutputConfiguration.Document;
		/// <summary>
		/// Re-resolved on every access from the manager's PCB file name, falling back to the
		/// project's first PCB document.
		/// </summary>
		public IDocument PcbDocument => GetPcbDocumentFirstOrDefault(BomManager.PcbDocumentFileName);

		public abstract IEnumerable<string> GetOutputFileNames();

		public abstract string GetOutputFileExtension();

		public abstract string[] GenerateOutput(string targetFolder, string targetFileName, bool notifyGenerationFinished, bool notifyIssues, bool overwriteTemplatePrintSettings, bool fullMarkupForNoTemplate);

		public abstract bool ShowConfigurationDialog();

		public virtual IBomManager GetBomManager()
		{
			return BomManager;
		}

		#endregion

		protected BaseOutputGenerator(OutputConfiguration outputConfiguration)
		{
			OutputConfiguration = outputConfiguration;
		}

		/// <summary>
		/// Options are restored only on an explicit Dispose, not from a finalizer path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RestoreBomOptionsState(BomManager);
			}
		}

		protected virtual IBomManager CreateBomManager()
		{
			// Null when the project has no PCB document; the null is passed on to the factory as
			// is.
			IDocument pcbDocument = Project.LogicalDocuments("PCB").FirstOrDefault();

			return CreateBomManager(pcbDocument);
		}

		protected IBomManager CreateBomManager(IDocument pcbDocument)
		{
			IBomManager manager;

			switch (DataSource)
			{
				case BomDataSource.Project:
					manager = BomManagerFactory.Instance.GetManagerForProjectPcb(Project, pcbDocument);
					break;

				case BomDataSource.Document:
					manager = BomManagerFactory.Instance.GetManagerForDocumentPcb(Document, pcbDocument);
					break;

				default:
					throw new BomException($"Unknown data source: {DataSource}.");
			}

			// The snapshot is taken before any caller can change the options, so Dispose restores
			// the state they had at creation.
			SaveBomOptionsState(manager);

			return manager;
		}

		#region Helpers

		protected void SaveBomOptionsState(IBomManager manager)
		{
			BomManagerOptionsState = manager.IsActiveBom() ? manager.Options.AsPersistState().GetState() : null;
		}

		protected virtual void RestoreBomOptionsState(IBomManager manager)
		{
			if (BomManagerOptionsState != null)
			{
				manager.Options.AsPersistState().RestoreState(BomManagerOptionsState);
			}
		}

		protected IDocument GetPcbDocumentFirstOrDefault(string fileName)
		{
			List<IDocument> pcbDocuments = Project.LogicalDocuments("PCB").ToList();
			// The match ignores case, so "Board.PcbDoc" matches a stored name of "board.pcbdoc".
			IDocument doc = pcbDocuments.FirstOrDefault(doc => String.Equals(doc.DM_FileName(), fileName, StringComparison.OrdinalIgnoreCase));
			// An unmatched or null name still yields the first PCB document, or null if there is
			// none.
			doc = doc ?? pcbDocuments.FirstOrDefault();

			return doc;
		}
		#endregion
	}
}
