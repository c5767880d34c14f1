/*
 * Imports a BOM or part catalog file from disk and records progress on the shared UploadDataInfo
 * status entry. RunCommand marks the entry in progress, reads the whole file and starts an
 * asynchronous import that returns a transaction id. Its result arrives either as a pushed event
 * through the base OnEvent or, if none has arrived after a 60-second wait, by polling
 * CheckImportStatus. OnEventCompleted writes the resulting state and document id, persists through
 * saveDataStatus and sets IsCompleted, so any result arriving later is ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SelsaRix.GarmeTia.SelsaRixWebService;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using System.Threading.Tasks;
using System.Threading;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
	public abstract class CommandInstance : CommandMetadata
	{
		protected readonly UploadDataInfo source;
		/// <summary>
		/// Set once polling has started; from then on, completions that come through the web-socket
		/// path are dropped.
		/// </summary>
		private bool isProtected;
		/// <summary>
		/// Accumulates documents across OnEventCompleted calls, although the IsCompleted guard
		/// normally allows only one call to get past it.
		/// </summary>
		protected List<SelsaRixDocument> importedInstances = new List<SelsaRixDocument>();

		public CommandInstance(SelsaRixWebService api, UploadConfiguration configuration, UploadDataInfo source,
								System.Action saveDataStatusProvider) : base(api, configuration, saveDataStatusProvider)
		{
			this.source = source;
		}

		public override void RunCommand()
		{
			// A missing file completes the command without changing or saving the entry's state.
			if (!File.Exists(source.name))
			{
				IsCompleted = true;
				return;
			}
			InternalLogger.Log.Trace("CommandInstance. RunCommand(). Start.");
			try
			{
				source.state = DataStatus.InProgress;
				source.dateAdded = DateTime.Now.Ticks;
				saveDataStatus();
				string fileBody = string.Empty;
				using (var stream = new FileStream(source.name, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					using (var reader = new StreamReader(stream))
					{
						fileBody = reader.ReadToEnd();
					}
				}
				// The same bomType parameter is sent to both the BOM import and the catalog
				// import.
				string parameters = string.Format("bomType={0}", configuration.bomType);
				// For any other type nothing is assigned here, so an empty transaction id sends
				// the file through the synchronous ImportCustomObject branch below.
				switch (source.type)
				{
					case DataType.BOM:
						{
							TransactionId = api.ImportBOMAsync(fileBody, parameters).Txnid;
						}
						break;
					case DataType.Catalog:
						{
							TransactionId = api.ImportPartCatalogAsync(fileBody, parameters).Txnid;
						}
						break;
				}
				if (!string.IsNullOrEmpty(TransactionId))
				{
					// The background wait is cut short when OnEventCompleted cancels the token; if
					// a pushed event already completed the command, polling is skipped.
					Task.Run(async () =>
					{
						cancellationTokenSource = new CancellationTokenSource();
						await DelayedAction(60000);
						if (IsCompleted)
						{
							return;
						}
						// Set before polling, so a web-socket result arriving meanwhile cannot
						// compete with the polled result.
						isProtected = true;
						OnEventCompleted(await CheckImportStatus(TransactionId), false);
					});
				}
				else
				{
					OnEventCompleted(api.ImportCustomObject(fileBody), false);
				}
			}
			catch (APIException apiException)
			{
				InternalLogger.Log.Debug(apiException, "CommandInstance. RunCommand(). APIException has been catch.");
				source.state = DataStatus.InternalError;
				source.toolTip = CommandMessages.CommandFailedWithMessage(apiException.Message);
				source.dateAdded = DateTime.Now.Ticks;
				saveDataStatus();
				IsCompleted = true;
				return;
			}
		}

		protected override void OnEventCompleted(List<SelsaRixDocument> documentResults, bool isWebSocket = true)
		{
			if (IsCompleted)
			{
				return;
			}
			// Calls from OnEvent use the default isWebSocket true, so they are rejected once
			// polling owns the result.
			if (isProtected && isWebSocket)
			{
				return;
			}
			Dictionary<string, string> instanceIds = new Dictionary<string, string>();
			importedInstances.AddRange(documentResults);
			// Keyed by document Name; when several documents share a name, the first id seen is
			// kept.
			importedInstances.ForEach((SelsaRixDocument importedInstance) =>
			 {
				 if (!instanceIds.ContainsKey(importedInstance.Name))
				 {
					 instanceIds.Add(importedInstance.Name, importedInstance.Id);
				 }
			 });
			if (importedInstances.Count > 0)
			{
				InternalLogger.Log.Debug("CommandInstance. OnEventCompleted(). " + (source.type == DataType.BOM ? "BOM" :
					(source.type == DataType.Project ? "Project" : "PartCatalog")) + " import Finished. JSON was send");
				// Projects finish here. BOMs and catalogs stop at Created and are completed later
				// by linking.
				source.state = source.type != DataType.Project ? DataStatus.Created : DataStatus.Completed;
				source.toolTip = source.type != DataType.Project ? CommandMessages.CommandImported : CommandMessages.CommandSuccess;
				source.dateAdded = DateTime.Now.Ticks;
				string instanceName = Path.GetFileNameWithoutExtension(source.name);
				// Example: source "C:\in\PumpBom.csv" gives "PumpBom"; that document's id is used
				// if present, otherwise the id under the first key the dictionary enumerates.
				source.id = instanceIds.ContainsKey(instanceName) ? instanceIds[instanceName] :
					instanceIds[instanceIds.Keys.FirstOrDefault()];
			}
			if (importedInstances.Count == 0)
			{
				InternalLogger.Log.Warn("CommandInstance. OnEventCompleted(). " +
					Path.GetFileNameWithoutExtension(source.name) + " import wasn't finished successfully.");
				source.state = DataStatus.InternalError;
				source.toolTip = CommandMessages.CommandFailed;
				source.dateAdded = DateTime.Now.Ticks;
			}
			saveDataStatus();
			IsCompleted = true;
			// Ends the 60-second wait early so the background task exits without polling.
			cancellationTokenSource?.Cancel();
		}
	}
}
