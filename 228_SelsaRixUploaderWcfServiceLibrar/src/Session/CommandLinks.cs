/*
 * Links each imported BOM to its catalogs on the server and moves the matching status entries to
 * Completed. RunCommand walks linkPairs, which map a BOM name to catalog names, and finds the
 * matching entries in the shared dataStatus under the static lock. It then fetches the catalogs
 * already linked to the BOM, links the missing ones, and persists after every state change. A BOM
 * becomes Completed once at least one of its catalogs is linked. A final pass then turns every
 * catalog entry still not Completed into an error.
 */
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
	public class CommandLinks : CommandMetadata
	{
		private readonly UploaderLink uploaderLink;
		private readonly UploadDataStatus dataStatus;

		public CommandLinks(SelsaRixWebService api, UploaderLink uploaderLink, UploadDataStatus dataStatus, System.Action saveDataStatusProvider) :
			base(api, null, saveDataStatusProvider)
		{
			this.uploaderLink = uploaderLink;
			this.dataStatus = dataStatus;
		}

		public override void RunCommand()
		{
			try
			{
				// A null link set gives an empty loop, so only the final error pass runs.
				foreach (var bom in uploaderLink?.linkPairs ?? new Dictionary<string, List<string>>())
				{
					// Cancellation returns before the final error pass; the finally block still
					// sets IsCompleted.
					if (MetadataUploader.IsCancelled)
					{
						IsCompleted = true;
						return;
					}
					List<UploadDataInfo> dataStatusCatalogs = new List<UploadDataInfo>();
					UploadDataInfo exactBom;
					lock (internalLocker)
					{
						// Entries are matched by exact name and type, and only the first matching
						// BOM is used.
						exactBom = dataStatus.data.FirstOrDefault(b => b.name.Equals(bom.Key) && b.type == DataType.BOM);
						dataStatusCatalogs.AddRange(dataStatus.data.Where(c => bom.Value.Contains(c.name) && c.type == DataType.Catalog));
					}
					// A BOM without a status entry, or one already Completed, is left untouched,
					// so a repeated run does not link it again.
					if (exactBom == null || exactBom.state == DataStatus.Completed)
					{
						continue;
					}
					string bomGuid = exactBom.id;
					if (string.IsNullOrEmpty(bomGuid))
					{
						InternalLogger.Log.Warn("CommandLinks. RunCommand. bomId is empty.");
						continue;
					}
					List<GraphNode> inventoriesOfBom = GetInventoriesOfBOM(bomGuid);
					// Starts true when the server already links one of these catalogs, so the BOM
					// can complete without any new link.
					bool anySuccess = inventoriesOfBom.Any(alreadyLinkedCatalog =>
						dataStatusCatalogs.Any(dataCatalog => alreadyLinkedCatalog.Id.Equals(dataCatalog.id)));
					bool anyWarning = false;
					foreach (UploadDataInfo catalog in dataStatusCatalogs)
					{
						string catalogGuid = catalog.id;
						if (string.IsNullOrEmpty(catalogGuid))
						{
							anyWarning = true;
							InternalLogger.Log.Warn("CommandLinks. RunCommand. catalogId is empty.");
							continue;
						}
						// A catalog that is already linked is only marked Completed, with no link
						// request.
						if (inventoriesOfBom.Any(alreadyLinkedCatalog => alreadyLinkedCatalog.Id.Equals(catalogGuid)))
						{
							if (catalog.state != DataStatus.Completed)
							{
								catalog.state = DataStatus.Completed;
								catalog.toolTip = CommandMessages.CommandSuccess;
								catalog.dateAdded = DateTime.Now.Ticks;
								lock (internalLocker)
								{
									saveDataStatus?.Invoke();
								}
							}
							continue;
						}
						// A failed link leaves the catalog's state unchanged, so the final pass
						// marks it as an error unless another BOM's pass completes it.
						if (!LinkBomToCatalog(bomGuid, catalogGuid))
						{
							anyWarning = true;
							InternalLogger.Log.Warn("CommandLinks. RunCommand. Linking BOM to Catalog failed. bomId:'" +
								bomGuid + "' catalogId:'" + catalogGuid + "'");
							continue;
						}
						anySuccess = true;
						catalog.state = DataStatus.Completed;
						catalog.toolTip = CommandMessages.CommandSuccess;
						catalog.dateAdded = DateTime.Now.Ticks;
						lock (internalLocker)
						{
							saveDataStatus?.Invoke();
						}
					}
					if (anySuccess)
					{
						exactBom.state = DataStatus.Completed;
						// Example: catalog A links but catalog B has an empty id, so the BOM
						// becomes Completed with the catalog warning text.
						exactBom.toolTip = anyWarning ? CommandMessages.CommandCatalogWarning : CommandMessages.CommandSuccess;
						exactBom.dateAdded = DateTime.Now.Ticks;
						lock (internalLocker)
						{
							saveDataStatus?.Invoke();
						}
					}
				}
				// Covers every catalog entry, including catalogs that appear in no link pair.
				dataStatus.data.Where(c => c.type == DataType.Catalog).ToList().ForEach(catalog =>
				{
					if (catalog.state == DataStatus.Completed)
					{
						return;
					}
					catalog.state = DataStatus.InternalError;
					catalog.toolTip = CommandMessages.CommandCatalogError;
					catalog.dateAdded = DateTime.Now.Ticks;
					lock (internalLocker)
					{
						saveDataStatus?.Invoke();
					}
				});
			}
			finally
			{
				IsCompleted = true;
			}
		}

		/// <summary>
		/// A failed lookup is logged and yields an empty list, which is treated as nothing linked
		/// yet.
		/// </summary>
		private List<GraphNode> GetInventoriesOfBOM(string bomId)
		{
			try
			{
				return api.GetInventoriesOfBOM(bomId);
			}
			catch (Exception exception)
			{
				InternalLogger.Log.Warn(exception, "CommandLinks. GetInventoriesOfBom(). APIException has been catch.");
			}
			return new List<GraphNode>();
		}

		/// <summary>
		/// Returns false both when the service reports failure and when the call throws.
		/// </summary>
		private bool LinkBomToCatalog(string bomId, string catalogId)
		{
			InternalLogger.Log.Trace("CommandLinks. LinkBomToCatalog(). Start.");
			try
			{
				bool result = api.LinkBomToCatalog(bomId, catalogId);
				if (result)
				{
					InternalLogger.Log.Debug("CommandLinks. LinkBomToCatalog(). BOM Document was successfully linked to Inventory.");
				}
				else
				{
					InternalLogger.Log.Debug("CommandLinks. LinkBomToCatalog(). BOM Document was not linked to Inventory.");
				}
				return result;
			}
			catch (Exception exception)
			{
				InternalLogger.Log.Warn(exception, "CommandLinks. LinkBomToCatalog(). APIException has been catch.");
			}
			return false;
		}

		public override void DisposeResources()
		{
			// Later saves go through ?.Invoke, so once the callback is cleared they do nothing.
			saveDataStatus = null;
		}

		protected override void OnEventCompleted(List<SelsaRix.GarmeTia.Models.SelsaRixDocument.SelsaRixDocument> documentResults, bool isWebSocket = true)
		{
		}
	}
}
