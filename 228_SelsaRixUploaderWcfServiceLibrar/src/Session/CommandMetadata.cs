/*
 * Base for upload commands. It holds the web service client, configuration, save callback and
 * completion state, and turns import status results into document lists for OnEventCompleted.
 * Results arrive either through OnEvent, which receives pushed ImportEvents filtered by
 * TransactionId, or through CheckImportStatus, which polls until the status leaves pending or
 * active. Both paths resolve each returned document by its type: a "BomDocument" goes through
 * GetBOMDocument and any other type through GetInventoryDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SelsaRix.UploaderWcfServiceLibrary.Session.Exceptions;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models;
using SelsaRix.GarmeTia.Models.AsyncImport;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using System.Threading;

namespace SelsaRix.UploaderWcfServiceLibrary.Session
{
	public abstract class CommandMetadata
	{
		/// <summary>
		/// Static, so a single lock is shared by every command instance of every subclass to
		/// serialize status access and saves.
		/// </summary>
		protected static object internalLocker = new object();
		public bool IsCompleted { get; protected set; }
		public string TransactionId { get; protected set; }
		protected System.Action saveDataStatus;

		protected SelsaRixWebService api { get; }
		protected UploadConfiguration configuration { get; }
		protected CancellationTokenSource cancellationTokenSource { get; set; }

		public CommandMetadata(SelsaRixWebService apiParam, UploadConfiguration configurationParam, System.Action saveDataStatusProvider)
		{
			api = apiParam;
			configuration = configurationParam;
			// Adding to a null delegate simply assigns the provider.
			saveDataStatus += saveDataStatusProvider;
		}

		public void OnEvent(ImportEvent eventObject)
		{
			try
			{
				// Events for other transactions are ignored, so one event stream can be fanned out
				// to every command.
				if (TransactionId != eventObject.Txnid)
				{
					return;
				}
				if (eventObject.Status == "pending" || eventObject.Status == "active")
				{
					return;
				}
				if (eventObject.Status == "complete")
				{
					// Uses the default isWebSocket true, which lets a subclass reject this result
					// once it polls.
					OnEventCompleted(new List<SelsaRixDocument>(eventObject.DocumentIdNameList.Select(documentResult =>
						   documentResult.Type.Equals("BomDocument") ? api.GetBOMDocument(documentResult.Id) :
						   api.GetInventoryDocument(documentResult.Id))));
				}
				else
				{
					InternalLogger.Log.Error("CommandMetadata. OnEvent(). ImportEvent error message - " + eventObject.StatusMessage);
					OnEventCompleted(new List<SelsaRixDocument>());
				}
			}
			catch (Exception exception)
			{
				InternalLogger.Log.Error("CommandMetadata. OnEvent(). ImportEvent error message - " + exception.Message);
			}
		}

		public abstract void RunCommand();
		public abstract void DisposeResources();
		protected abstract void OnEventCompleted(List<SelsaRixDocument> documentResults, bool isWebSocket = true);

		/// <summary>
		/// Cancellation ends the wait early; the exception is swallowed so the caller simply
		/// continues.
		/// </summary>
		protected async Task DelayedAction(int delay)
		{
			try
			{
				await Task.Delay(delay, cancellationTokenSource.Token);
			}
			catch
			{
				// nothing to do here
			}
		}

		protected async Task<List<SelsaRixDocument>> CheckImportStatus(string txnid)
		{
			// An error on this first request is not caught here and reaches the caller.
			ImportEvent importEvent = api.GetImportStatus(txnid);
			// There is no time limit; a failed poll is logged and the loop retries with the last
			// known event every 5 seconds.
			while (importEvent.Status == "pending" || importEvent.Status == "active")
			{
				await Task.Delay(5000);
				try
				{
					importEvent = api.GetImportStatus(importEvent.Txnid);
				}
				catch (Exception exception)
				{
					InternalLogger.Log.Error("CommandMetadata. CheckImportStatus(). Check import error message - " + exception.Message);
				}
			}
			if (importEvent.Status == "complete")
			{
				return new List<SelsaRixDocument>(importEvent.DocumentIdNameList.Select(documentResult =>
							documentResult.Type.Equals("BomDocument") ? api.GetBOMDocument(documentResult.Id) :
							api.GetInventoryDocument(documentResult.Id)));
			}
			InternalLogger.Log.Error("CommandMetadata. CheckImportStatus(). ImportEvent error message - " + importEvent.StatusMessage);
			return new List<SelsaRixDocument>();
		}
	}
}
