/*
 * Runs one publish from start to finish. Publish calls PublishInternal, which runs these steps in
 * order: clear a fixed temp folder, ask the EIS client to export the project, poll until the
 * export is done, download the zip, extract it, run the CLI on the extracted save file, and save
 * the results only if the CLI reports success. Each remote step wraps any failure in an
 * EdaPublishException. Publish passes every outcome, success or failure, to the completion
 * handler. All runs share the same fixed paths under the temp directory.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Threading.Tasks;
using Polly;
using Polly.Contrib.WaitAndRetry;
using Polly.Retry;
using Workflow.Clients;

namespace Workflow.EDA
{
	public class EdaPublishProcess
	{
		private readonly EisClient eisClient;
		private readonly EdaPublishCliRunner edaPublishCliRunner;
		private readonly IPublishCompletedHandler completedHandler;

		/// <summary>
		/// Holds every file of a run; it is deleted and recreated at the start of each publish, so
		/// nothing carries over between runs.
		/// </summary>
		private readonly string tempDir;
		private readonly string workDirectory;
		private readonly string zipFile;
		private readonly string saveFile;
		private readonly string statusFile;
		/// <summary>
		/// Set on each run so that SaveResults sends the same vault user as the export.
		/// </summary>
		private string vaultUserId;

		public EdaPublishProcess(EisClient eisClient, EdaPublishCliRunner edaPublishCliRunner, IPublishCompletedHandler completedHandler)
		{
			this.eisClient = eisClient;
			this.edaPublishCliRunner = edaPublishCliRunner;
			this.completedHandler = completedHandler;

			tempDir = Path.Combine(Path.GetTempPath(), "Melnotro", "TcEda");
			workDirectory = Path.Combine(tempDir, "Project");
			zipFile = Path.Combine(tempDir, "project-export.zip");

			saveFile = Path.Combine(tempDir, "save.xml");
			statusFile = Path.Combine(tempDir, "status.xml");
		}

		public async Task<EdaPublishResult> Publish(string sessionId, string userId, EdaPublishData publishData)
		{
			try
			{
				var publishResult = await PublishInternal(sessionId, userId, publishData);
				completedHandler.Handle(publishData, publishResult);
				return publishResult;
			}
			catch (PublishCompletedHandlerException)
			{
				// A handler failure is passed on as it is, so the handler is not called a second
				// time for its own error.
				throw;
			}
			catch (Exception ex)
			{
				// Any other failure is reported as an Error result with the exception message and
				// then rethrown; if this Handle call throws too, its exception replaces the
				// original one.
				completedHandler.Handle(publishData, new EdaPublishResult {Status = EdaPublishStatus.Error, ErrorMessage = ex.Message});
				throw;
			}
		}

		private async Task<EdaPublishResult> PublishInternal(string sessionId, string userId, EdaPublishData publishData)
		{
			// The steps must run in this order: each one reads files or server state that the step
			// before it produced.
			InitializeWorkDirectory();
			vaultUserId = userId;
			await StartProjectExport(sessionId, userId, publishData);

			await WaitUntilExportIsFinished(sessionId, publishData);
			await DownloadProject(sessionId, publishData);

			UnzipProject();

			var publishResult = await edaPublishCliRunner.RunEda(saveFile, statusFile);
			// A failed or non-success CLI result skips SaveResults and is returned to Publish
			// unchanged.
			if (publishResult.Status == EdaPublishStatus.Success)
				await SaveResults(sessionId, publishData);

			return publishResult;
		}

		private void InitializeWorkDirectory()
		{
			if (Directory.Exists(tempDir))
				Directory.Delete(tempDir, true);
			// Creating workDirectory also recreates tempDir, because CreateDirectory builds any
			// missing parent folders.
			Directory.CreateDirectory(workDirectory);
		}

		private async Task StartProjectExport(string sessionId, string userId, EdaPublishData publishData)
		{
			try
			{
				var exportResult = await eisClient.ExportProjectStructure(new ExportProjectStructureParams
				{
					UserSessionId = sessionId,
					ManagedProjectId = publishData.ProjectId,
					PlmInstanceId = publishData.PlmInstanceId,
					RequestId = publishData.RequestId,
					TaskId = publishData.TaskId,
					VaultItemIds = publishData.Items,
					PublishTemplateId = publishData.TemplateId,
					WorkDirectory = workDirectory,
					VaultSessionId = sessionId,
					VaultUserId = userId
				});

				// Turns a failed result into an exception, so the catch below wraps it the same
				// way as a thrown error.
				if (!exportResult.Success)
					throw new Exception(exportResult.Error);
			}
			catch (Exception ex)
			{
				throw new EdaPublishException("Failed to prepare project data for TC EDA publish", ex);
			}
		}

		private async Task WaitUntilExportIsFinished(string sessionId, EdaPublishData publishData)
		{
			// Gives up to 25 retries, with delays growing linearly: 1 s, 3 s, 5 s … up to 49 s,
			// about 625 s in total.
			var delay = Backoff.LinearBackoff(TimeSpan.FromSeconds(1), 25, 2, false);
			var retryPolicy = Policy
				.Handle<Exception>()
				.OrResult<EisResult<PollStatusResponse>>(r => !r.Data.IsCompleted)
				.WaitAndRetryAsync(delay);

			try
			{
				var result = await retryPolicy.ExecuteAsync(async () =>
				{
					var result = await eisClient.PollStatus(sessionId, publishData.RequestId, publishData.TaskId);
					return result;
				});

				// Once the retries run out, Polly returns the last result, so these checks tell a
				// reported error apart from a timeout.
				if (!result.Success)
					throw new Exception("Error while waiting for project preparation: " + result.Error);

				if (!result.Data.IsCompleted)
					throw new Exception("Timeout while waiting for project preparation");
			}
			catch (Exception ex)
			{
				throw new EdaPublishException("Failed to prepare project data for TC EDA publish", ex);
			}
		}

		private void UnzipProject()
		{
			// ExtractToDirectory throws if a target file already exists; workDirectory starts
			// empty, and the zip sits outside it.
			System.IO.Compression.ZipFile.ExtractToDirectory(zipFile, workDirectory);
			// Moves save.xml from the archive root up to tempDir, where RunEda and SaveResults
			// expect it; the move throws if the archive had no save.xml.
			File.Move(Path.Combine(workDirectory, "save.xml"), saveFile);
		}

		private async Task DownloadProject(string sessionId, EdaPublishData publishData)
		{
			try
			{
				var downloadResult = await eisClient.DownloadProject(sessionId, zipFile, publishData.RequestId, publishData.TaskId);
				if (!downloadResult.Success)
					throw new Exception("Project download returned error: " + downloadResult.Error);
			}
			catch (Exception ex)
			{
				throw new EdaPublishException("Failed to prepare project data for TC EDA publish", ex);
			}
		}

		private async Task SaveResults(string sessionId, EdaPublishData publishData)
		{
			try
			{
				var result = await eisClient.SaveResults(new SaveResultsParams
				{
					UserSessionId = sessionId,
					ManagedProjectId = publishData.ProjectId,
					PlmInstanceId = publishData.PlmInstanceId,
					RequestId = publishData.RequestId,
					TaskId = publishData.TaskId,
					VaultItemIds = publishData.Items,
					PublishTemplateId = publishData.TemplateId,
					VaultSessionId = sessionId,
					VaultUserId = vaultUserId
				}, saveFile, statusFile);

				if (!result.Success)
					throw new Exception(result.Error);
			}
			catch (Exception ex)
			{
				throw new EdaPublishException("Error while reporting TC EDA publish status", ex);
			}
		}
	}

	public class EdaPublishResult
	{
		public EdaPublishStatus Status { get; set; }

		public string ErrorMessage { get; set; }

		public string Message { get; set; }
	}
}
