/*
 * Uploads a list of local files to a web server in chunks as a cancellable background task and
 * reports per-file progress. OnStart walks the files in order and awaits UploadFileAsync for each
 * one. That method first posts the file name and session to the begin-upload URL to get a new file
 * id. It then sends the file in pieces of up to 5 MB as multipart POSTs to the upload URL. The
 * session handle and both URLs are read once in the constructor and shared by every upload, and
 * the resulting id/name pairs are delivered through TaskSource.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using Properties = Plugins.PartRequests.Wpf.Properties;

namespace Plugins.PartRequests.Wpf
{
	public class AttachmentsUploadManager : AttachmentsAbstractManager
	{
		#region Private constants

		private const string ParameterFileId = "fileId";
		private const string ParameterFileName = "fileName";
		private const string ParameterSessionId = "sessionId";
		private const string RequestMethod = "POST";
		private const bool DeepDiagnosticEnabled = true;

		#endregion // Private constants

		#region Private fields

		private string sessionId;
		private string beginUploadUrl;
		private string uploadUrl;

		#endregion // Private fields


		/// <summary>
		/// Reads the session handle and both URLs from the data provider once. An empty value for
		/// any of them makes construction fail, and the session check reports the failure under the
		/// name "sessionId".
		/// </summary>
		public AttachmentsUploadManager(IPartRequestDataProvider dataProvider
			, IList<string> fileNames)
			: base(dataProvider, fileNames)
		{
			sessionId = DataProvider.GetCurrentSessionHandle();
			beginUploadUrl = DataProvider.GetBeginUploadAttachmentURL();
			uploadUrl = DataProvider.GetUploadAttachmentURL();

			ContractsHelper.RequiresNonEmptyArgument(sessionId, ParameterSessionId);
			ContractsHelper.RequiresNonEmptyArgument(beginUploadUrl, nameof(beginUploadUrl));
			ContractsHelper.RequiresNonEmptyArgument(uploadUrl, nameof(uploadUrl));
		}

		#region Protected virtual methods

		/// <summary>
		/// Returns the server-issued id paired with the bare file name. fileNum is used only in the
		/// progress message, next to the total AttachmentIds.Count.
		/// </summary>
		protected virtual async Task<StringItemWithID> UploadFileAsync(int fileNum, string filePath)
		{
			var fileName = Path.GetFileName(filePath);
			Logger.DebugIf(DeepDiagnosticEnabled, $"Uploading of '{filePath}'....");
			
			var parameters = new NameValueCollection();
			parameters.Add(ParameterFileName, fileName);
			parameters.Add(ParameterSessionId, sessionId);
			
			string newFileGuid;
			using (var client = new WebClient())
			{
				client.QueryString = parameters;
				// The same values go both in the query string and in the POST body, and the
				// response text with every double quote removed is taken as the new file id.
				var response = client.UploadValues(beginUploadUrl, RequestMethod, parameters);
				newFileGuid = Encoding.UTF8.GetString(response).Replace("\"", String.Empty);
			}
			var fileSize = new FileInfo(filePath).Length;

			// Progress restarts at 0 for each file, because the bar shows the percentage of the
			// current file.
			ProgressValue = 0;
			ProgressMessage = String.Format(
				Properties.Resources.TextFormat_ProcessedFile_0_num_1_of_2
				, fileName
				, fileNum
				, AttachmentIds.Count);

			// From here on every chunk request also carries the file id along with the file name
			// and session.
			parameters.Add(ParameterFileId, newFileGuid);
			// Worked example: a 12 MB file gives 5 MB chunks, read as 5, 5 and 2 MB. For an empty
			// file chunkSize is 0, so the loop below never runs and only the begin call reaches
			// the server; Math.Max keeps the stream buffer size at least 1.
			var chunkSize = Math.Min(5 * 1024 * 1024, (int)fileSize);
			using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, Math.Max(1, chunkSize), true))
			{
				Logger.DebugIf(DeepDiagnosticEnabled, $"'{filePath}' open for async read (buffer side:{chunkSize})!");
				var buffer = new byte[chunkSize];
				fileStream.Position = 0;
				var offset = (long)0;
				// The loop ends once all bytes are sent or cancellation is flagged, while the
				// token checks inside throw instead of ending quietly.
				while (offset != fileSize && !IsCancelled)
				{
					var bytesRead = await fileStream
						.ReadAsync(buffer, 0, chunkSize, CancellationToken)
						.ConfigureAwait(continueOnCapturedContext: false); // Override the SynchronizationContext
					Logger.DebugIf(DeepDiagnosticEnabled, $"Read {bytesRead} bytes from '{filePath}'.");
					CancellationToken.ThrowIfCancellationRequested();

					// Rebuffer (possible bytesRead less then actually readed).
					if (bytesRead != buffer.Length)
					{
						chunkSize = bytesRead;
						var tempBuffer = new byte[bytesRead];
						Array.Copy(buffer, tempBuffer, bytesRead);
						buffer = tempBuffer;
					}

					// Sent one chunk to web-server.
					{
						// Each request gets a new boundary built from the current tick count in
						// hex.
						var boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");
						var bytesBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

						var httpWebRequest = (HttpWebRequest)WebRequest.Create(uploadUrl);
						httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
						httpWebRequest.Method = RequestMethod;
						httpWebRequest.KeepAlive = true;
						httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
						httpWebRequest.Headers.Add("X-ChunksUpload", "1");

						byte[] requestData;
						using (var memoryStream = new MemoryStream())
						{
							// Each parameter is written as its own form field, followed by a
							// boundary, the file part named by the full path, the chunk bytes and
							// a closing boundary. The whole body is built in memory before the
							// request stream is opened.
							var formdataTemplate = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";
							foreach (var key in parameters.Keys)
							{
								var formitem = string.Format(formdataTemplate, key, parameters[(string)key]);
								var formitembytes = Encoding.UTF8.GetBytes(formitem);
								memoryStream.Write(formitembytes, 0, formitembytes.Length);
							}
							memoryStream.Write(bytesBoundary, 0, bytesBoundary.Length);

							var headerTemplate = $"Content-Disposition: form-data; name=\"{filePath}\"; filename=\"{filePath}\"\r\n Content-Type: application/octet-stream\r\n\r\n";
							var headerbytes = Encoding.UTF8.GetBytes(headerTemplate);
							memoryStream.Write(headerbytes, 0, headerbytes.Length);
							memoryStream.Write(buffer, 0, bytesRead);
							memoryStream.Write(bytesBoundary, 0, bytesBoundary.Length);
							memoryStream.Position = 0;
							requestData = new byte[memoryStream.Length];
							memoryStream.Read(requestData, 0, requestData.Length);
						}
						Logger.DebugIf(DeepDiagnosticEnabled, $"Prepared web-request buffer of {requestData.Length} bytes from file: '{filePath}'.");
						CancellationToken.ThrowIfCancellationRequested();

						using (Stream requestStream = await 
                            Task.Factory.FromAsync(httpWebRequest.BeginGetRequestStream,
                                httpWebRequest.EndGetRequestStream, TaskCreationOptions.None)) 
						{
							await requestStream
								.WriteAsync(requestData, 0, requestData.Length, CancellationToken)
								.ConfigureAwait(continueOnCapturedContext: false); // Override the SynchronizationContext
						}

						Logger.DebugIf(DeepDiagnosticEnabled, $"WriteAsync web-request buffer for file: '{filePath}'.");

						CancellationToken.ThrowIfCancellationRequested();
						// The response body is never read; the response is only disposed. An error
						// status surfaces as an exception from EndGetResponse, which ends the
						// whole task.
						var webResponse = await Task
							.Factory.FromAsync(httpWebRequest.BeginGetResponse, httpWebRequest.EndGetResponse, 
								TaskCreationOptions.None)
							.ConfigureAwait(continueOnCapturedContext: false);  // Override the SynchronizationContext
						using (webResponse)
						{
						}
					}

					offset += bytesRead;
					// This is the percentage of the current file, rounded up. For 12 MB sent as 5,
					// 5 and 2 MB, the values are 42, 84 and 100.
					ProgressValue = (int)Math.Ceiling((offset * 100.0) / fileSize);
					Logger.DebugIf(DeepDiagnosticEnabled, $"Progress: {ProgressValue} -> {offset}/{fileSize}");
				}
			}
			return new StringItemWithID(newFileGuid, fileName);
		}

		#endregion // Protected virtual methods


		#region Overrides of TaskAbstractManager class
		/// <summary>
		/// The maximum is set to 100 because progress is a per-file percentage. Files are uploaded
		/// one after another. The first exception, including a cancellation, stops the loop, is
		/// logged, and is set on TaskSource in place of the result list.
		/// </summary>
		protected override async Task OnStart()
		{
			ProgressMaxValue = 100;
			Logger.DebugIf(DeepDiagnosticEnabled, $"Upload attachments task started (target url: {uploadUrl})");
			try
			{
				var resultItems = new List<StringItemWithID>();
				for (var fileNum = 0; fileNum < AttachmentIds.Count; fileNum++)
				{
					var filePath = AttachmentIds[fileNum];
					CancellationToken.ThrowIfCancellationRequested();
					var resultItem = await UploadFileAsync(fileNum, filePath);
					resultItems.Add(resultItem);
				}
				Logger.DebugIf(DeepDiagnosticEnabled, $"Upload attachments task successfully finished!");
				TaskSource.TrySetResult(resultItems);
			}
			catch (Exception exc)
			{
				Logger.Debug(exc);
				TaskSource.TrySetException(exc);
			}
		}
		#endregion // Overrides of TaskAbstractManager class
	}
}
