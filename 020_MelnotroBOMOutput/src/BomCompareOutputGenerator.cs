/*
 * Compares the project's Active BOM with a System BOM file cached for a released vault revision.
 * GetCompareManager runs checks in a fixed order: server connection, license feature, BOM
 * document, release item, cached file and variant. It keeps only the first failure in
 * InternalErrorMessage and still builds the compare manager afterwards. The revision GUID and
 * variant used for a build are remembered, so RecreateBomCondition can tell when the configuration
 * or the repository's current variant has changed. The release item and its revision list are
 * loaded lazily and reused.
 */
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Config;
using Melnotro.BOM.DataStorage;
using Melnotro.BOM.DataStorage.Documents;
using Melnotro.BOM.Export.Contracts;
using Melnotro.BOM.Options;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Output.OutputJob;
using Melnotro.BOM.Report.OutputConfiguration;
using Melnotro.BOM.Report.Reporting;
using Melnotro.BOM.Schema;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.Interfaces.Edms;
using Melnotro.Edp.Interfaces.Exports;
using RT_Workspace;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Melnotro.BOM.Output
{
	internal partial class BomCompareOutputGenerator : BomOutputGenerator
	{
		/// <summary>
		/// Project variant description at the last build, or "" when there is no current variant.
		/// </summary>
		private string currentVariant;
		/// <summary>
		/// Configured revision GUID at the last build; empty means the first revision in the list
		/// is used.
		/// </summary>
		private string compareRevisionGuid;
		private const string SystemBomFileNamePattern = "SystemBOM.xml";
		private const string BomRepositoryName = "Bom";
		private const string ConfigurationName = "Sources";
		/// <summary>
		/// The document-side manager inside the comparison; restoring options targets this one, not
		/// the compare manager.
		/// </summary>
		private IBomManager bomManager;

		public BomCompareOutputGenerator(OutputConfiguration outputConfiguration, IBomOutputConfiguration configuration) :
			 base(outputConfiguration, configuration)
		{
		}

		/// <summary>
		/// Loaded on first use and then reused; a null result is fetched again on the next access,
		/// and a missing release item passes a null GUID.
		/// </summary>
		private List<IULB_ItemRevision> RevisionList => revisionList ?? (revisionList = GetRevisionList(ReleaseItem?.GetGUID()));

		private IULB_Item ReleaseItem => releaseItem ?? (releaseItem = GetReleaseItem());

		private List<IULB_ItemRevision> revisionList;
		private IULB_Item releaseItem;

		public override string ReportTitle
		{
			// With an output name, a variant and a BOM document, the result has the form
			// "{OutputName} for Variant [{description}] of {kind} [{file name}]".
			get
			{
				string sourceName = "";
				var bomDoc = GetBomDoc();
				if (bomDoc != null)
				{
					sourceName = $"{GetDescriptionForDocumentKind(bomDoc.DM_DocumentKind())} [{bomDoc.DM_FileName()}]";
				}
				if (ProjectVariant != null)
				{
					sourceName = $"Variant [{ProjectVariant.DM_Description()}] of {sourceName}";
				}
				sourceName = $"{OutputConfiguration.OutputName} for {sourceName}";
				return sourceName;
			}
		}

		protected override IBomManager CreateBomManager()
		{
			// Uses the configured PCB file name rather than simply the first PCB document.
			IDocument pcbDocument = GetPcbDocumentFirstOrDefault(Configuration.PcbDocumentFileName);
			return GetCompareManager(pcbDocument);
		}

		protected override bool RecreateBomCondition()
		{
			// For example, changing the selected revision or switching the variant after a build
			// makes this true.
			return !String.Equals(Configuration.CompareRevisionGuid, compareRevisionGuid)
				|| !String.Equals(BomManager.Repository.CurrentVariant, currentVariant);
		}
		public IBomManager GetCompareManager(IDocument pcbDocument)
		{
			// Each later check runs only while no earlier one has failed, so the message keeps the
			// first failure.
			InternalErrorMessage = null;
			IBomManager systemBomManager = null;
			compareRevisionGuid = Configuration.CompareRevisionGuid;
			currentVariant = ProjectVariant?.DM_Description() ?? "";
			if (!VaultUtils.IsConnectedToEnterpriseVault())
			{
				InternalErrorMessage = "Server connection required.";
			}
			IEDMS_DXPServerUserInfo userInfo = EDP.Utils.GetDXPServerManager()?.GetUserInfo();
			if (string.IsNullOrEmpty(InternalErrorMessage))
			{
				if (userInfo is null || !userInfo.StrictFeatureAllowed("Melnotro_AFS_CompareBOM"))
				{
					InternalErrorMessage = "Bom Compare feature is not available by server license.";
				}
			}
			IDocument bomDoc = GetBomDoc();
			if (string.IsNullOrEmpty(InternalErrorMessage) && (bomDoc == null))
			{
				InternalErrorMessage = "Can't find the Active BOM document. Comparison is impossible.";
			}
			if (string.IsNullOrEmpty(InternalErrorMessage) && ReleaseItem == null)
			{
				InternalErrorMessage = "Probably you have no release for compare.";
			}
			if (string.IsNullOrEmpty(InternalErrorMessage))
			{
				// An empty configured GUID falls back to the first revision of the release item.
				string filePath = GetSystemBomCacheFile(GetCompareRevisionGuid(Configuration.CompareRevisionGuid));
				if (string.IsNullOrEmpty(filePath))
				{
					InternalErrorMessage = "Can't get the System Bom file for compare. Comparison is impossible.";
				}
				else
				{
					systemBomManager = BomManagerFactory.Instance.GetManagerForSystemBomDocument(filePath, bomDoc);
					systemBomManager.Options.IncludeAlternatives = true;
					// Checked only when the project has a current variant.
					if (!String.IsNullOrEmpty(currentVariant) && !systemBomManager.Repository.Variants.Contains(currentVariant))
					{
						InternalErrorMessage = $"Variant '{currentVariant}' is absent in released BOM";
					}
				}
			}
			// Built even when a check failed; systemBomManager is then null and is passed to the
			// compare factory as null.
			bomManager = BomManagerFactory.Instance.GetManagerForDocumentPcb(bomDoc, pcbDocument);
			SetManagerOptionsForCompare(bomManager);

			var compareParameters = GetCompareParameters(bomManager, systemBomManager);
			IBomManager manager = BomManagerFactory.Instance.GetManagerForCompare(bomManager, systemBomManager, compareParameters);
			manager.Update(false, true);

			return manager;
		}

		protected override void SetExportParameters(IParameterList exportParams)
		{
			base.SetExportParameters(exportParams);
			// Null when no revision in the list has the resolved GUID.
			string compareRevision = RevisionList.FirstOrDefault(f => f.GetGUID() == GetCompareRevisionGuid(Configuration.CompareRevisionGuid))?.GetRevisionId();
			exportParams.Set("CompareRevision", compareRevision);
		}

		protected override void RestoreBomOptionsState(IBomManager manager)
		{
			// Restores onto the stored document manager, ignoring the argument, and only when it
			// is an active BOM.
			if (BomManagerOptionsState != null && bomManager != null && bomManager.IsActiveBom())
			{
				bomManager.AsActiveBom().Options.AsPersistState().RestoreState(BomManagerOptionsState);
			}
		}

		private IEnumerable<string> GetCompareParameters(IBomManager manager, IBomManager systemBomManager)
		{
			// These defaults stay at zero or null for a manager that is not an active BOM.
			int solutionsPerItem = 0;
			int suppliersPerItem = 0;
			IEnumerable<Tuple<string, int>> customColumns = null;
			IActiveBomManager activeBomManager = manager as IActiveBomManager;
			if (activeBomManager != null)
			{
				solutionsPerItem = activeBomManager.Options.SolutionsPerItem;
				suppliersPerItem = activeBomManager.Options.SuppliersPerSolution;
				customColumns = activeBomManager.Options.CustomColumns;
			}
			IList<IBomParameterDefinition> systemBomDefinitions = new List<IBomParameterDefinition>();

			if (systemBomManager != null)
			{
				systemBomDefinitions = systemBomManager.Schema.ParameterDefinitions;

			}

			// Definitions from both sides are merged, expanded by custom columns and per-item
			// counts, and then the ignore list is removed; the result is what the compare manager
			// receives.
			IEnumerable<string> excludeParameters = manager.Schema.ParameterDefinitions.Union(systemBomDefinitions)
				.GetCompareParameters(customColumns, solutionsPerItem, suppliersPerItem).Except(CompareParametersHelper.GetIgnoreParameters());
			return excludeParameters;
		}

		private void SetManagerOptionsForCompare(IBomManager manager)
		{
			if (manager is IActiveBomManager activeBomManager)
			{
				// Saved only once, so a rebuild does not replace the original snapshot with
				// options already changed below.
				if (BomManagerOptionsState == null)
				{
					SaveBomOptionsState(manager);
				}
				activeBomManager.Options.ViewMode = ActiveBomViewMode.BomViewWithAllocation;
				activeBomManager.Options.Filters.Clear();
			}
		}

		private IULB_Item GetReleaseItem()
		{
			if (Project == null)
			{
				return null;
			}

			// Only a vault configuration named "Sources" supplies the release item; otherwise the
			// result is null.
			for (int i = 0; i < Project.DM_ConfigurationCount(); i++)
			{
				if (Project.DM_Configurations(i) is IVaultConfiguration configuration && configuration.DM_Name() == ConfigurationName)
				{
					return configuration.DM_ReleaseItem();
				}
			}

			return null;
		}

		private string GetCompareRevisionGuid(string revisionGuid)
		{
			if (!String.IsNullOrEmpty(revisionGuid))
			{
				return revisionGuid;
			}
			return RevisionList.FirstOrDefault()?.GetGUID();
		}

		private string GetSystemBomCacheFile(string revisionGuid)
		{
			IEDMS_Vault vault = Project.DM_Vault();

			if (vault == null)
			{
				return null;
			}
			if (String.IsNullOrEmpty(revisionGuid))
			{
				return null;
			}
			if (EDP.Utils.GetEDMS_VaultFileCache() == null)
			{
				return null;
			}
			// Each failed step returns null, and the caller then reports that the System BOM file
			// is missing.
			var result = EDP.Utils.GetEDMS_VaultFileCache().GetCachedFilesForItemRevision(vault, revisionGuid,
				new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);
			if (!result.GetResult().GetSuccess())
			{
				return null;
			}
			string dir = result.GetResult().GetFilePath();
			if (dir == null)
			{
				return null;
			}
			if (!Directory.Exists(Path.Combine(dir, BomRepositoryName)))
			{
				return null;
			}
			// Only files directly inside the "Bom" folder are searched; the first match is
			// returned.
			return Directory.GetFiles(Path.Combine(dir, BomRepositoryName), SystemBomFileNamePattern).FirstOrDefault();
		}
		private IDocument GetBomDoc()
		{
			IDocument doc = Project.LogicalDocuments("BOM").FirstOrDefault();

			return doc;
		}

	}
}
